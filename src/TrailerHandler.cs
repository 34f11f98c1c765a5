/*
 * Spawns the taxi chosen in the menu at Spawnpoint when the scene starts. It loads four prefabs
 * named Taxi1 to Taxi4 from Resources and picks one by the static TrailerManager.TrailerSelected
 * string, with FreeDrive using the fourth prefab.
 */
using UnityEngine;

public class TrailerHandler : MonoBehaviour {

	public GameObject Spawnpoint;

	public GameObject[] taxi;

	void Start()
	{
		taxi = new GameObject[4];
		
		for(int i = 0 ; i < taxi.Length ; i++)
		{
			// Index i loads Taxi(i+1), so taxi[0] is Taxi1 and taxi[3] is Taxi4.
			taxi[i] =(GameObject) Resources.Load("Taxi"+(i+1));
		}

		if(TrailerManager.TrailerSelected == "FreeDrive")
		{

			Instantiate(taxi[3],Spawnpoint.transform.position,Spawnpoint.transform.rotation);

		}

		
		if(TrailerManager.TrailerSelected == "Taxi1")
		{
			
			Instantiate(taxi[0],Spawnpoint.transform.position,Spawnpoint.transform.rotation);
			
		}
		
		else if(TrailerManager.TrailerSelected == "Taxi2")
		{
			
			Instantiate(taxi[1],Spawnpoint.transform.position,Spawnpoint.transform.rotation);
			
		}
		
		else if(TrailerManager.TrailerSelected == "Taxi3")
		{
			
			Instantiate(taxi[2],Spawnpoint.transform.position,Spawnpoint.transform.rotation);
			
		}
		
		else if(TrailerManager.TrailerSelected == "Taxi4")
		{
			
			Instantiate(taxi[3],Spawnpoint.transform.position,Spawnpoint.transform.rotation);
			
		}
		else
		{
			Debug.Log("no found");
		}



	}

	void Update () {
	
	}
}
