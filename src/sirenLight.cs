/*
 * Lights one entry of lights at a time and moves through them in turn. _sofar grows by speedLight
 * per second and is wrapped by the array length.
 */
using UnityEngine;

public class sirenLight : MonoBehaviour {

	public GameObject[] lights;
	public float _sofar;
	public float speedLight=2f;
	public int i;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		_sofar += speedLight * Time.deltaTime;
		// The cast binds before %, so _sofar is truncated first: with speedLight 2 and 4 lights,
		// _sofar 3.2 gives i=3 and _sofar 4.2 gives i=0.
		i =  (int) _sofar %lights.Length;

		LightOpen ();
	}
	void LightOpen()
	{
		for(int count=0;count<lights.Length;count++)
		{
			if(count!=i)
			{
				lights [count].SetActive (false);
			}
			else
			{
				lights [count].SetActive (true);
			}
		}
	}
}
