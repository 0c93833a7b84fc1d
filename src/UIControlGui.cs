using UnityEngine;

public class UIControlGui : MonoBehaviour {

	public bool isActive;
	public GameObject gui;
	// Use this for initialization
	void Start () 
	{
		// Hides the object named "GUI" if one exists.
		gui=GameObject.Find("GUI");
		if(gui)
		{
			gui.active=false;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{



		// Runs every frame while gui is set.
		if(gui)
		{
			Debug.LogError("gameObject - "+gui.name+"--> active :"+gui.active);
		}
	}
}
