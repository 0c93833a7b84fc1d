/*
 * Controls the in-level overlays for the GameScript on this same object. Each frame it polls that
 * script's flags and swaps the "GUI" object for the clear, crashed or out-of-time canvas.
 * isnextGame latches so clearGame runs once, while the failure canvases are re-applied every frame
 * their flag is set. pauseButton and closeMenu pause and resume through Time.timeScale. nextGame
 * opens one of the NextLevelObject panels, chosen by the level's block of ten.
 */
using UnityEngine;

public class UIFunction : MonoBehaviour {
	public GameObject gui;
	public GameObject pauseCanvasObject;
	public GameObject clearCanvasObject;
	public GameObject crashedCanvasObject;
	public GameObject timeCanvasObject;
	public GameObject[] NextLevelObject;
	GameScript gameScript;
	bool isnextGame;
	void Awake()
	{
		gameScript=gameObject.GetComponent<GameScript>();
		Time.timeScale=1f;
		// When gui is not assigned in the inspector, it is looked up by the name "GUI".
		if(gui==null)
		gui=GameObject.Find("GUI");
	}
	void Start()
	{
		if(gameScript==null)
		gameScript=gameObject.GetComponent<GameScript>();
	}
	void Update()
	{
		// A level counts as cleared only when the car is parked and the level is clear, with
		// neither failure flag set.
		if(gameScript.carParked && gameScript.isClear && !gameScript.isCrashed && !gameScript.isOutOfTime){
		if(!isnextGame)
		clearGame();
		}
		if(gameScript.isOutOfTime)
			outOfTime();
		if(gameScript.isCrashed)
			crashedGame();

	}
	public void closeMenu(GameObject obj)
	{
		if(gui!=null && obj!=null)
		{
			Time.timeScale=1f;

			obj.SetActive(false);
			gui.SetActive(true);
		}

	
	}
	public void restartLevel()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	public void setMenuLevel()
	{
		Application.LoadLevel(0);
	}

	public void pauseButton()
	{
		if(gui!=null)
		{
			gui.SetActive(false);
			pauseCanvasObject.SetActive(true);
			// closeMenu sets the scale back to 1 when the pause canvas is closed.
			Time.timeScale=0.000001f;
		}

	}
	public void outOfTime()
	{
		if(gui!=null)
		{
			gui.SetActive(false);
			clearCanvasObject.SetActive(false);
			crashedCanvasObject.SetActive(false);
			timeCanvasObject.SetActive(true);
		}

	}
	public void clearGame()
	{
		if(gui!=null)
		{
			isnextGame=true;
			gui.SetActive(false);
			clearCanvasObject.SetActive(true);
		}
		
	}
	public void crashedGame()
	{
		if(gui!=null)
		{
			gui.SetActive(false);
			clearCanvasObject.SetActive(false);
			crashedCanvasObject.SetActive(true);
		}
		
	}
	public void nextGame()
	{
		gui.SetActive(false);
		// The panel index is the level count divided by 10: 13 gives panel 1. Indices past the
		// array fall back to the last panel.
		int panel=gameObject.GetComponent<GameScript>()._levelCount/10;
		Debug.LogError ("***---*** setLevel:"+panel+"-"+gameObject.GetComponent<GameScript>()._levelCount);
		clearCanvasObject.SetActive(false);
		if(panel<NextLevelObject.Length)
		{
			NextLevelObject [panel].SetActive (true);
		}
		else
		{
			NextLevelObject [NextLevelObject.Length-1].SetActive (true);
		}
	}


}
