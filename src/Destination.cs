/*
 * Ends a level when the Player-tagged object enters this trigger. After a delay it swaps to the
 * second camera and tells GameMaster to show the completion panel. It then saves the unlock flag
 * for the next level, which LockingManagement reads in the menu.
 */
using UnityEngine;
using System.Collections;

public class Destination : MonoBehaviour {

	public GameObject CameraOne;
	public GameObject CameraTwo;
	public GameObject CamTwoPos;
	public GameObject Afx;
	public GameObject Master;





	void Start () {
		CameraTwo.gameObject.SetActive(false);

	
		// Looked up by name, replacing any Inspector value; GameObject.Find returns null when no
		// active object has that name.
		CamTwoPos = GameObject.Find("CamTwoPos");

		}
	void Update () {
		// Once the second camera is on, the Afx object is destroyed 0.4 seconds later.
		if (CameraTwo.activeSelf && Afx)
		{
			Destroy(Afx.gameObject, 0.4f);
		
		}

		}

	void OnTriggerEnter(Collider coll)
		{
				
				
				if(coll.gameObject.tag == "Player")
				StartCoroutine("Complet");
				
		}

	IEnumerator Complet()
	{
		
		// WaitForSeconds uses scaled time, and GameMaster keeps timeScale at 1 during play, so
		// this is one real second.
		yield return new WaitForSeconds(1.0f);
		
		CameraOne.GetComponent<Camera> ().enabled = false;
		CameraTwo.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		// Only the string is handed over; GameMaster's next Update shows the completion panel and
		// its one-time ad.
		Master.GetComponent<GameMaster >().PanelName = "LevelCompletPanel";
		// Level N writes key L(N+1) as 1; for example, finishing level 3 sets L4.
		if(LockingManagement.LevelNumber == 1)
		{

					PlayerPrefs.SetInt("L2",1);

		}
		else if(LockingManagement.LevelNumber == 2)
		{
			
			PlayerPrefs.SetInt("L3",1);
			
		}
		else if(LockingManagement.LevelNumber == 3)
		{
			
			PlayerPrefs.SetInt("L4",1);
			
		}
		else if(LockingManagement.LevelNumber == 4)
		{
			
			PlayerPrefs.SetInt("L5",1);
			
		}
		else if(LockingManagement.LevelNumber == 5)
		{
			
			PlayerPrefs.SetInt("L6",1);
			
		}
		else if(LockingManagement.LevelNumber == 6)
		{
			
			PlayerPrefs.SetInt("L7",1);
			
		}
		else if(LockingManagement.LevelNumber == 7)
		{
			
			PlayerPrefs.SetInt("L8",1);
			
		}
		else if(LockingManagement.LevelNumber == 8)
		{
			
			PlayerPrefs.SetInt("L9",1);
			
		}
		else if(LockingManagement.LevelNumber == 9)
		{
			
			PlayerPrefs.SetInt("L10",1);
			
		}
		else if(LockingManagement.LevelNumber == 10)
		{
			
			PlayerPrefs.SetInt("L11",1);
			
		}




		
			Debug.Log("hit");
	}
	

}
