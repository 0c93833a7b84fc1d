using UnityEngine;

public class CarCrashedScript : MonoBehaviour {
	
	private GameScript gameScript;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision col){
		Debug.LogError(col.gameObject.tag);
		if(col.gameObject.tag == "crashedItem"){
			gameScript =  GameObject.FindGameObjectWithTag("game").GetComponent<GameScript>();
			if(gameScript){
				gameScript.isCrashed = true;
			}
		}
	}
}
