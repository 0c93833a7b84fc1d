/*
 * Switches the main menu between the main and level panels and keeps sound in step with the saved
 * "isSoundPlay" setting.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIFonctionMenu : MonoBehaviour {
	public GameObject AnaMenu;
	public GameObject LevelMenu;
	public static bool isSoundPlay=true;
	public Button soundPlay;
	public Sprite[] soundImage;

	void Start ()
	{
		// Time.timeScale persists across scene loads, and the in-level scripts set it to 0 or near
		// 0 when paused, so the menu resets it here.
		Time.timeScale=1f;
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		StartApp.StartAppWrapper.loadAd();
	}
	void Update()
	{
		// The setting is re-read every frame, so SoundButton only saves the flipped value and the
		// next frame applies the sprite and AudioListener.pause.
		isSoundPlay=PlayerPrefsX.GetBool("isSoundPlay",true);
		if(isSoundPlay)
		{
			soundPlay.GetComponent<Image>().sprite=soundImage[0];
			AudioListener.pause=false;
		}
		else
		{
			soundPlay.GetComponent<Image>().sprite=soundImage[1];
			AudioListener.pause=true;
		}
	}
	public void PlayButton ()
	{
		AnaMenu.SetActive(false);
		LevelMenu.SetActive(true);
	}
	public void SoundButton ()
	{
		isSoundPlay=!isSoundPlay;
		PlayerPrefsX.SetBool("isSoundPlay",isSoundPlay);
	}
	public void MenuButton()
	{
		AnaMenu.SetActive(true);
		LevelMenu.SetActive(false);	
	}
	public void VoteButton ()
	{
		Application.OpenURL("market://details?id=com.example.game");
	}
	public void QuitButton()
	{
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
		
		Application.Quit();
	}
}
