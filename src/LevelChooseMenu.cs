/*
 * Level selection menu: marks the first entry of "levelBlock" unlocked on Awake, loads scene
 * "game_N" only for unlocked entries, and switches between menu panels.
 */
using UnityEngine;

public class LevelChooseMenu : MonoBehaviour {


	public UnityEngine.UI.Text LoadingText;
	public GameObject changeMenu;
	public GameObject[] otherMenu;
	
	private bool[] array;
	
	void Awake () {
		array = PlayerPrefsX.GetBoolArray("levelBlock",false,20);
		if(array.Length > 0){
			if(!array[0] ){
				array[0] = true;	
				PlayerPrefsX.SetBoolArray("levelBlock",array);
			}
		}else{
			array[0] = true;	
			PlayerPrefsX.SetBoolArray("levelBlock",array);		
		}	
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// _lvlCount is zero-based, so 0 loads "game_1"; a locked entry only shows a message, and an
	/// index past the array changes no text.
	/// </summary>
	public void LevelClickButton(int _lvlCount){
		if(array.Length > _lvlCount){
			if( array[_lvlCount]){
				LoadingText.text = "LOADING ...";
				Application.LoadLevel("game_"+ (_lvlCount+1));	
			}else{
			 	LoadingText.text = (_lvlCount+1) +". level locked !!";		
			}
		}
		PlayerPrefsX.SetBoolArray("levelBlock",array);
	}
	
	public void MenuChange(){
		
		// Null entries in otherMenu are skipped.
		for(int i= 0; i< otherMenu.Length; i++ ){
			if(otherMenu[i])
				otherMenu[i].active = false;
		}
		changeMenu.active = true;
		
	}
	
	public void MenuButtonClick(){
		
	}
}
