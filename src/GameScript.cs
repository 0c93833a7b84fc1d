/*
 * Runs one level: counts the timer down, shows it as mm:ss, and ends the level once isCrashed,
 * isOutOfTime or carParked becomes set, mostly by other scripts. Each ending shows a canvas, hides
 * UI and slows time to 0.3. Crash and time-out also show an ad once, guarded by adShow. Clearing
 * unlocks the next entry of the "levelBlock" bool array that the menu scripts read.
 */
using UnityEngine;
using StartApp;

public class GameScript : MonoBehaviour {
	
	public int _levelCount = 1;
	
	public float _levelTimeLeft = 120.0f;
	public bool LevelCountName = false;
	
	public bool isCrashed = false;
	public bool isClear = false;
	public bool isOutOfTime = false;
	public bool carParked = false;
	
	public UnityEngine.UI.Text timeText;
	
	public bool adShow = false;
	
	public GameObject clearCanvas;
	public GameObject finishCanvas;
	public GameObject UI;
	void Awake () {
		Time.timeScale = 1;
	}
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Makes _levelCount zero-based: scene "game_3" gives 2; otherwise the inspector value is
		// taken as one-based and decremented.
		if(LevelCountName){
			string[] strArray = Application.loadedLevelName.Split('_');
			_levelCount = int.Parse(strArray[1]) -1;	
			
		}else{
			_levelCount--;
		}
		StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
		// Splits whole seconds, so 125.7 gives min 2 and sec 5, shown as 02:05.
		min = (int)_levelTimeLeft / 60;
		sec = (int)_levelTimeLeft % 60;
		if(!isClear && !isCrashed){
			if(_levelTimeLeft > 0){
				_levelTimeLeft -= Time.deltaTime;	
			}else{
				_levelTimeLeft = 0;
				GameOutOfTime();
			}	
		}
		timeText.text = FormatTime();
		// Crash is checked before time-out and parking, and these checks repeat every frame; the
		// canvas test inside each ending keeps whichever canvas was shown first.
		if(isCrashed){
			GameCrashed();
		}else if(isOutOfTime){
			GameOutOfTime();
		}else if(carParked){
			GameClear();
		}
	}
	
	int min;
	int sec;
	
	public void UpdateText(){
		
	}
	public void GameCrashed(){
		isCrashed = true;
		isClear = false;
		isOutOfTime = false;
		if(!adShow){
			adShow = true;
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
		}
		
		if(!clearCanvas.active){
			finishCanvas.active = true;
			UI.active = false;
			Time.timeScale = 0.3f;	
		}
	}
	
	public void GameOutOfTime(){
		isOutOfTime = true;
		isClear = false;
		isCrashed = false;
		if(!adShow){
			adShow = true;
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
		}
		if(!clearCanvas.active){
			finishCanvas.active = true;
			UI.active = false;
			Time.timeScale = 0.3f;	
		}
	}
	public void GameClear(){
		isOutOfTime = false;
		isClear = true;
		isCrashed = false;
		if(!finishCanvas.active){
			bool[] array = PlayerPrefsX.GetBoolArray("levelBlock",false,20);
			Debug.LogError("array.Length"+array.Length + "*-* _levelCount: "+ _levelCount+ "array["+(_levelCount+1)+"] :" + (array.Length > _levelCount+1 ? array[_levelCount+1].ToString() : "-"));
			// Index _levelCount+1 is the next level: clearing "game_3" sets entry 3, which
			// LevelClickButton(3) accepts to load "game_4".
			if(array.Length > _levelCount+1){
				if(!array[_levelCount+1]){
					array[_levelCount+1]= true;	
					PlayerPrefsX.SetBoolArray("levelBlock",array);
				}
			}	
				
			clearCanvas.active = true;	
			UI.active = false;
			Time.timeScale = 0.3f;
		}
	}
	
	public string FormatTime(){
		string timeToDispl = string.Empty; 
		 if(min < 10){
			timeToDispl = "0"+min.ToString() + ":"; 
		}else{
			timeToDispl = min.ToString() + ":"; 
		}
		
		if(sec < 10){
			timeToDispl = timeToDispl +"0"+sec.ToString(); 
		}else{
			timeToDispl += sec.ToString(); 
		}
		return timeToDispl;
	}
}
