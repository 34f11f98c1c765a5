using UnityEngine;

public class TruckRotate : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns one degree about the Y axis per frame, so the spin speed follows the frame rate.
		transform.Rotate(0.0f,1.0f,0.0f);
	}
}
