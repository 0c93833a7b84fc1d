/*
 * Preloads an ad at start, passes Escape to StartAppWrapper.onBackPressed, and quits the app when
 * that call returns false.
 */
using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {

	void Start () 
	{
		StartApp.StartAppWrapper.loadAd();
	}
	
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			if (!StartAppWrapper.onBackPressed(gameObject.name))
			{
				exit();
			}
		} 
	}
	void exit()
	{
		Application.Quit();
	}
}
