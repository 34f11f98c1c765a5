using UnityEngine;

public class taxigameover : MonoBehaviour {

	public GameObject over;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only objects tagged "terrain" end the game. The object in over must carry a GameMaster
	/// component.
	/// </summary>
	public void OnCollisionEnter(Collision obj){
		if (obj.gameObject.tag == "terrain") {
			Debug.Log ("gameover");
			over.GetComponent<GameMaster> ().PanelName = "GameOverPanel";
				}
}
}
