using UnityEngine;
using System.Collections;

public class LoadSplash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine ("LoadMainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator LoadMainMenu()
	{

			
			// Holds the splash for four scaled seconds, then loads MainMenu asynchronously.
			yield return new WaitForSeconds(4);
			
			Application.LoadLevelAsync ("MainMenu");
		
	}
}
