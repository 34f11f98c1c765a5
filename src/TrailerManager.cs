/*
 * Lets the player page through four taxi models with Next and Prev and publishes the choice in the
 * static TrailerSelected, which survives the scene load and is read by TrailerHandler. Update maps
 * the private TrailerNo to the visible model, the label text and the selection string every frame.
 * FreeDrive bypasses the picker and loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;



public class TrailerManager : MonoBehaviour 
{
	public GameObject Trailer;
	public GameObject Tanker;
	public GameObject Semi;
	public GameObject Logger;
	public GameObject image1;
	public GameObject TrailerSettingPanel;
	
	public Text TrailerName;
	
	private int TrailerNo;
	
	public static string TrailerSelected;

	public GameObject LoadingSplash;
	
	void Start () 
	{
		TrailerNo = 1;
	
	}
	
	void Update ()
	{
		if(TrailerSettingPanel)
		{
			if(TrailerNo == 1)
			{
				Trailer.gameObject.SetActive(true);
				
				Tanker.gameObject.SetActive(false);
				Semi.gameObject.SetActive(false);
				Logger.gameObject.SetActive(false);
				image1.gameObject.SetActive(false);
				
				
				TrailerName.text = "Taxi 1";
				
				TrailerSelected = "Taxi1";
				
				
			}
			else if(TrailerNo == 2)
			{
				Trailer.gameObject.SetActive(false);
				image1.gameObject.SetActive(true);
				
				Tanker.gameObject.SetActive(true);
				Semi.gameObject.SetActive(false);
				Logger.gameObject.SetActive(false);
				
				TrailerName.text = "Taxi 2";
				
				TrailerSelected = "Taxi2";
				
				
			}
			else if(TrailerNo == 3)
			{
				Trailer.gameObject.SetActive(false);
				Tanker.gameObject.SetActive(false);
				Semi.gameObject.SetActive(true);
				Logger.gameObject.SetActive(false);
				
				TrailerName.text = "Taxi 3";
				
				TrailerSelected = "Taxi3";
				
			}
			else if(TrailerNo == 4)
			{
				Trailer.gameObject.SetActive(false);
				Tanker.gameObject.SetActive(false);
				Semi.gameObject.SetActive(false);
				Logger.gameObject.SetActive(true);
				
				TrailerName.text = "Taxi 4";
				
				TrailerSelected = "Taxi4";
			}
			
			}
		
	}
	
	public void Next()
	{
		// Keeps TrailerNo within 1 to 4. At 4, Next does nothing, and at 1, Prev does nothing.
		if(TrailerNo < 4)
		{
			TrailerNo++;
		}
	}
	
	public void Prev()
	{
		if(TrailerNo > 1)
		{
			TrailerNo--;
		}
	}

	public void FreeDrive()
	{
		

		LockingManagement.LevelNumber = 20;
		TrailerSelected = "FreeDrive";
		// With TrailerNo at 0, no branch in Update matches, so TrailerSelected stays FreeDrive
		// instead of being overwritten with a taxi name on the next frame.
		TrailerNo = 0;
				
		LoadingSplash.gameObject.SetActive(true);
		Application.LoadLevelAsync("GamePlay");
		
	}
}
