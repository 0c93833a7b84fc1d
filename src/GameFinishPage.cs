/*
 * Fills the end-of-level label from the flags of the GameScript on the object tagged "game".
 * Update keeps searching for that object each frame until it exists. Its buttons reload the
 * current scene, go to scene 0, or swap this panel for NextGameObject.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameFinishPage : MonoBehaviour {

	public GameObject NextGameObject;
	public Text txt;
	GameObject[] uiItem;
	GameScript gameScript;
	void Start () 
	{
		uiItem=GameObject.FindGameObjectsWithTag("uiItem");
		GameObject game=GameObject.FindGameObjectWithTag("game");
		if(game)
		{
			gameScript=game.GetComponent<GameScript>();
		}


	}
	void Update()
	{
		if(uiItem==null)
		{
			uiItem=GameObject.FindGameObjectsWithTag("uiItem");
		}
		if(!gameScript)
		{
			GameObject game=GameObject.FindGameObjectWithTag("game");
			if(game)
			{
				gameScript=game.GetComponent<GameScript>();
			}
		}
		else
		{
			// Crashed is checked first, so it wins when both flags are set.
			if(gameScript.isCrashed)
			{
				txt.text="CRASHED";
			}
			else if(gameScript.isOutOfTime)
			{
				txt.text="OUT OF Time";
			}
		}
	}
	public void RestartMenu ()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	public void LevelsButton ()
	{
		if(NextGameObject)
		{
			NextGameObject.active=true;
			gameObject.active=false;
		}
		
	}
	
	public void MainMenuButton ()
	{
		Application.LoadLevel(0);
	}
}
