/*
 * Runs a paged level-select screen of ten buttons per page, backed by a saved bool array under
 * "levelBlock" in which index n means level n+1 is unlocked. checkLevelCount loads that array,
 * fits it to LevelCount, forces the first level open and saves any change. Start and setMenu both
 * call it. Start opens the page of the last unlocked level, the arrow buttons move ListCount, and
 * Update shows or hides the arrows. buttonClick turns a button slot into a level number and loads
 * scene "game_N" if that level is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseLevelList : MonoBehaviour {
	public GameObject[] Levelbutton;
	public Sprite[] LevelSprite;
	public Text[] Leveltxt;
	int totalListCount;
	int ListCount;
	public int LevelCount=20;
	public GameObject[] leftRightButton;
	bool adShow;
	// Use this for initialization
	void Start () {
		// totalListCount is the last page index: LevelCount 20 gives 20/10=2, then minus 1 gives 1
		// (pages 0 and 1), while 25 gives 2 (pages 0 to 2).
		totalListCount=LevelCount/10;

		if(LevelCount%10==0)
		{
			totalListCount--;
		}
		bool[] levelControl=checkLevelCount();
		// The first locked index i means index i-1 is the last unlocked one, so its page is
		// (i-1)/10: with levels 1 to 12 open, i=12 gives page 1. If every level is open, ListCount
		// stays 0.
		for(int i=1;i<levelControl.Length;i++)
		{
			if(!levelControl[i])
			{
				ListCount=(i-1)/10;
				break;
			}
		}
		StartApp.StartAppWrapper.loadAd();
		setMenu ();
	}
	void Update()
	{
		// leftRightButton[1] goes back a page and leftRightButton[0] goes forward, matching the
		// two bounds checked here.
		if(ListCount>0)
		{
			leftRightButton[1].SetActive(true);
		}
		else
		{
			leftRightButton[1].SetActive(false);
		}
		if( ListCount<totalListCount)
		{
			leftRightButton[0].SetActive(true);
		}
		else
		{
			leftRightButton[0].SetActive(false);
		}
	}
	public void rightButton()
	{
		if(ListCount<=totalListCount)
		{
			ListCount++;
			Debug.LogError("Level Count: "+LevelCount+"---ListCount: "+ListCount);
			setMenu();

		}
	}
	public void leftButton()
	{
		if(ListCount>0)
		{
			ListCount--;
			setMenu();
		}
	}
	public void buttonClick(int buttonCount)
	{
		// Slots are taken as 1-based, because checkLevel reads index levelNumber-1: slot 3 on page
		// 1 gives level 13, which is index 12.
		int LevelSayisi=ListCount*10+buttonCount;
		
		Debug.LogError("tıklanılan LevelSAyısı: "+LevelSayisi+"Bölüm açıkmı "+checkLevel(LevelSayisi));

		if(checkLevel(LevelSayisi))
		{
			// adShow lives on this component, so the ad shows only on the first unlocked-level
			// click while it exists.
			if(!adShow)
			{
				adShow=true;
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
			}
			Application.LoadLevel("game_"+LevelSayisi);

		}



	}
	public void setMenu()
	{
		bool[] levelControl=checkLevelCount();
		if(!levelControl[0])
		{
			levelControl[0]=true;
			PlayerPrefsX.SetBoolArray("levelBlock",levelControl);
		}
		PlayerPrefsX.SetBoolArray("levelBlock",levelControl);

		int buttonCount=0;
		// A page covers indices ListCount*10 to ListCount*10+9. Slots past the end of the array
		// are hidden, and locked levels get LevelSprite[1] with no number.
		for(int i=ListCount*10;i<(ListCount+1)*10;i++)
		{
			if(i<levelControl.Length)
			{
			if(!Levelbutton[buttonCount].active)
			{
				Levelbutton[buttonCount].active=true;
			}
			if(levelControl[i])
				{
					Levelbutton[buttonCount].GetComponent<Image>().sprite=LevelSprite[0];
					Leveltxt[buttonCount].text=string.Empty+(i+1);
				}
				else
				{
					Levelbutton[buttonCount].GetComponent<Image>().sprite=LevelSprite[1];
					Leveltxt[buttonCount].text=string.Empty;

				}
			}
			else
			{
				if(Levelbutton[buttonCount].active)
				{
					Levelbutton[buttonCount].active=false;
				}
			}
			buttonCount++;
		}
	}
	bool checkLevel(int levelNumber)
	{
		bool[] levelControl=PlayerPrefsX.GetBoolArray("levelBlock",false,LevelCount);

		if(levelNumber<=levelControl.Length)
		{
			if(levelControl[levelNumber-1])
				return true;
			else
				return false;
		}
		else
		{
			return false;
		}
	}
	bool[] checkLevelCount()
	{
		bool[] levelControl=PlayerPrefsX.GetBoolArray("levelBlock",false,LevelCount);

		// On a size change, index 0 is forced true and indices 1 to keepCount-1 are copied over: a
		// saved array of 20 read with LevelCount 30 keeps indices 1 to 19 and leaves 20 to 29
		// locked.
		if(levelControl.Length!=LevelCount)
		{
			if(levelControl.Length >0)
			{
				bool[] resized=new bool[LevelCount];
				if(resized.Length>0)
				{
					resized[0]=true;
					
				}
				int keepCount=0;
				if(resized.Length>levelControl.Length)
				{
					keepCount=levelControl.Length;
					
				}
				else
				{
					keepCount=resized.Length;
				}
				for(int i=1;i<keepCount;i++)
				{
					resized[i]=levelControl[i];
					
				}
				levelControl=resized;
				PlayerPrefsX.SetBoolArray("levelBlock",levelControl);
			}
			else
			{
				// With nothing saved, a fresh array is made with only the first level open.
				levelControl=new bool[LevelCount];
				levelControl[0]=true;
				PlayerPrefsX.SetBoolArray("levelBlock",levelControl);
			}

		}
		else
		{
			if(!levelControl[0])
			{
				levelControl[0]=true;
				PlayerPrefsX.SetBoolArray("levelBlock",levelControl);
			}
		}
		return levelControl;
	}
}
