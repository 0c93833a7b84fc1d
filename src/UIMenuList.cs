/*
 * Handles pausing and sound inside a level. Each frame it re-applies the saved "isSoundPlay"
 * setting to the sound sprite, to AudioListener.pause and to the siren object. Escape and the
 * pause and resume buttons set isPause, which Update turns into a timeScale of 0 or 1. Update also
 * uses isPause to swap the play buttons (0 and 1) for the pause buttons (2 to 4) and to show or
 * hide the objects tagged "uiItem".
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMenuList : MonoBehaviour {
	public GameObject[] buttons;
	bool isPause;
	bool isSound=true;
	public Text _txt;
	GameObject[] uiItem;
	public static bool isSoundPlay=true;
	public Button soundPlay;
	public Sprite[] soundImage;
	public GameObject siren;
	// Use this for initialization
	void Start () 
	{
		isPause=false;

		// The label starts from the saved "isSoundPlay" setting, which Update also applies to
		// AudioListener.pause every frame.
		isSound=PlayerPrefsX.GetBool("isSoundPlay",true);
		if(isSound)
		{
		
			AudioListener.pause=false;
			_txt.text="SOUND ON";	
		}
		else
		{
		
			AudioListener.pause=true;	
			_txt.text="SOUND OFF";	
		}
		// This replaces any siren assigned in the inspector with the object tagged "siren".
		siren=GameObject.FindWithTag("siren");
		// The items are captured while they are still active, because FindGameObjectsWithTag
		// returns only active objects. Keeping the references lets Update show them again after
		// hiding them.
		uiItem=GameObject.FindGameObjectsWithTag("uiItem");
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(uiItem==null)
		{
			uiItem=GameObject.FindGameObjectsWithTag("uiItem");
		}

		isSoundPlay=PlayerPrefsX.GetBool("isSoundPlay",true);
		if(isSoundPlay)
		{
			soundPlay.GetComponent<Image>().sprite=soundImage[0];
			AudioListener.pause=false;
			siren.SetActive(true);
		}
		else
		{
			soundPlay.GetComponent<Image>().sprite=soundImage[1];
			AudioListener.pause=true;
			siren.SetActive(false);
		}

	


		if(Input.GetKeyUp(KeyCode.Escape))
		{
			isPause=!isPause;
		}

		if(isPause)
		{
			Time.timeScale=0f;
			// The buttons are swapped only when some pause button is not yet in the pause state,
			// so this work is not repeated every frame.
			if(!buttons[2].active||!buttons[3].active||!buttons[4].active)
			{
				buttons[2].SetActive(true);
				buttons[3].SetActive(true);
				buttons[4].SetActive(true);

				buttons[0].SetActive(false);
				buttons[1].SetActive(false);

			}

			
			for(int i=0;i<uiItem.Length;i++)
			{
				uiItem[i].SetActive(false);
			}
			

		}
		else
		{
			Time.timeScale=1f;
			if(buttons[2].active||buttons[3].active||buttons[4].active)
			{
				buttons[2].SetActive(false);
				buttons[3].SetActive(false);
				buttons[4].SetActive(false);

				buttons[0].SetActive(true);
				buttons[1].SetActive(true);
				
			}
			
			for(int i=0;i<uiItem.Length;i++)
			{
				uiItem[i].SetActive(true);
			}

			
		}

	}
	public void RestartButton()
	{
		
		Application.LoadLevel(Application.loadedLevel);
	}
	public void SoundButton()
	{
		isSoundPlay=!isSoundPlay;
		PlayerPrefsX.SetBool("isSoundPlay",isSoundPlay);
	}
	public void pauseButton()
	{
		isPause=true;
	}
	public void ResumeButton()
	{
		isPause=false;
	}


	/// <summary>
	/// This overload flips the saved value itself and sets its own label text. The other overload
	/// flips the static flag, which Update reloads from the saved setting every frame.
	/// </summary>
	public void SoundButton(Text txt)
	{
		isSound=PlayerPrefsX.GetBool("isSoundPlay",true);
		isSound=!isSound;
		if(!isSound)
		{
		
			AudioListener.pause=true;

			txt.text="Sound OFF";
			PlayerPrefsX.SetBool("isSoundPlay",isSound);
		}
		else
		{
			
			AudioListener.pause=false;

			txt.text="Sound ON";
			PlayerPrefsX.SetBool("isSoundPlay",isSound);
		}




	}
	public void MainMenuButton()
	{

		Application.LoadLevel(0);
	}

}
