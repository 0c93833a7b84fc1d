/*
 * Destroys its own object once the "levelBlock" entry at levelCountHold is true, checking on Awake
 * and again every frame so a later unlock is caught.
 */
using UnityEngine;

public class LevelButtonControl : MonoBehaviour {
	
	public int levelCountHold;
	private bool[] array;
	
	void Awake () {
		
		array = PlayerPrefsX.GetBoolArray("levelBlock");
		if(array.Length > levelCountHold){
			if(array[levelCountHold]){
				Destroy(gameObject);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		array = PlayerPrefsX.GetBoolArray("levelBlock");
		if(array.Length > levelCountHold){
			if(array[levelCountHold]){
				Destroy(gameObject);
			}
		}
		
	}
}
