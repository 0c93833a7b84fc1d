/*
 * Each frame, decides whether the car sits in this spot and reports it through
 * GameScript.carParked, which GameScript checks in its own Update to clear the level.
 */
using UnityEngine;

public class CarParkingSpot : MonoBehaviour {

	public bool parked = false;
	private GameScript gameScript;
	public float carSpeed;
	public GameObject car;
	public int inBound = 0;
	
	void Start () {
		gameScript =  GameObject.FindGameObjectWithTag("game").GetComponent<GameScript>();
	}
	
	// Update is called once per frame
	void Update () {
		inBound = 0;
		car = GameObject.FindGameObjectWithTag("Car");
		if(car){
			Bounds spotBounds = this.gameObject.collider.bounds;
			GameObject[] sensors =  GameObject.FindGameObjectsWithTag("carSensor");
			foreach (GameObject sensor in sensors) {
				if(spotBounds.Contains(sensor.transform.position)){
					inBound ++;
				}
			}
			// Parking needs four or more carSensor objects inside this collider's bounds and a
			// speed under 5 km/h (m/s times 3.6): 1.2 m/s gives 4.32 km/h and counts.
			if(inBound >= 4){
				carSpeed = car.rigidbody.velocity.magnitude * 3.6f;
				if(carSpeed < 5.0f){
					gameScript.carParked = true;	
				}else{
					gameScript.carParked = false;	
				}
			}else{
					gameScript.carParked = false;	
			}
		}
	}

}
