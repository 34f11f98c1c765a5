/*
 * Drives a main-menu screen by keeping one panel name and, every frame, showing the matching panel
 * while hiding the other six. Button handlers only change that name, so a panel switch takes
 * effect on the next Update rather than inside the click. Static fields keep their values across
 * scene loads: haspassed makes Start open straight on level selection, and EnvironmentNo records
 * the chosen day, night or dusk setting. Escape opens the quit panel and writes the shared MusicOn
 * preference as False, which MusicManager reads each frame to pause its audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuMaster : MonoBehaviour {

	public GameObject MainMenuPanel;
	public GameObject EnvironmentPanel;
	public GameObject TruckSetting;
	public GameObject TrailerSetting;
	public GameObject SettingPanel;
	public GameObject LevelSelectionPanle;					
	public GameObject EscapePanel;

	/// <summary>
	/// Key for the switch in Update. It is null when Start took the haspassed branch, so no case
	/// matches and the panels keep the states Start gave them until a button sets a name.
	/// </summary>
	string PanelName;

	public static int EnvironmentNo =  0;
	/// <summary>
	/// Static, so it keeps its value across scene loads; when true, the next Start of this script
	/// opens level selection.
	/// </summary>
	public static bool haspassed;

	void Start()
	{
		if(haspassed)
		{
			MainMenuPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (true);
			
						
			EscapePanel.gameObject.SetActive (false);

			TrailerSetting.gameObject.SetActive (false);
			SettingPanel.gameObject.SetActive (false);
		}
		else
		{
		PanelName = "MainMenuPanel";
		}

	}







	void Update()
	{
		// GetKey is true on every frame the key is held, so this reruns each frame. The MusicOn
		// write only happens when the stored value is exactly True.
		if(Input.GetKey(KeyCode.Escape))
		{
			PanelName = "EscapePanel";
			if(PlayerPrefs.GetString("MusicOn") == "True")
			{
				PlayerPrefs.SetString("MusicOn","False");
			}
		
		}

		// An unknown name, including null, matches no case and leaves every panel as it is.
		switch(PanelName)
		{
		case "MainMenuPanel":

			MainMenuPanel.gameObject.SetActive (true);
			EnvironmentPanel.gameObject.SetActive (false);
			TruckSetting.gameObject.SetActive (false);
			TrailerSetting.gameObject.SetActive (false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
						
			EscapePanel.gameObject.SetActive (false);
			
			break;

		case "EnvironmentPanel":

			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive (true);
			TruckSetting.gameObject.SetActive (false);
			TrailerSetting.gameObject.SetActive (false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
						
			EscapePanel.gameObject.SetActive (false);
			
			break;

		case "TruckSetting":
			
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive (false);
			TruckSetting.gameObject.SetActive (true);
			TrailerSetting.gameObject.SetActive (false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
						
			EscapePanel.gameObject.SetActive (false);
			
			break;

		case "TrailerSetting":
			
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive (false);
			TruckSetting.gameObject.SetActive (false);
			TrailerSetting.gameObject.SetActive (true);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);
						
			EscapePanel.gameObject.SetActive (false);
			
			break;
			
		case "SettingPanel":
			
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive (false);
			TruckSetting.gameObject.SetActive (false);
			TrailerSetting.gameObject.SetActive (false);
			SettingPanel.gameObject.SetActive (true);
			LevelSelectionPanle.gameObject.SetActive (false);
						
			EscapePanel.gameObject.SetActive (false);
			
			break;

		// This label must match the string GotoLevelSelection stores character for character, or
		// the level panel never opens.
		case "LevelSeletion":

			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive (false);
			TruckSetting.gameObject.SetActive (false);
			TrailerSetting.gameObject.SetActive (false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (true);
						
			EscapePanel.gameObject.SetActive (false);

			break;

		case "EscapePanel":
				
			MainMenuPanel.gameObject.SetActive (false);
			EnvironmentPanel.gameObject.SetActive (false);
			TruckSetting.gameObject.SetActive (false);
			TrailerSetting.gameObject.SetActive (false);
			SettingPanel.gameObject.SetActive (false);
			LevelSelectionPanle.gameObject.SetActive (false);	
			EscapePanel.gameObject.SetActive(true);	
		
			

		break;
		

		}
	}

	public void GotoEnvironmentPanel()
	{
		PanelName = "TrailerSetting";
	}





	public void DayView()
	{

		Debug.Log("its day time");
		// 1 is day, 2 night and 3 dusk; the value stays 0 until one of these three is clicked.
		EnvironmentNo =1;
		
	}

	public void NightView()
	{
		Debug.Log("its night");
		EnvironmentNo =2;

	}

	public void DuskView()
	{

		Debug.Log("its dusk");
		EnvironmentNo =3;
	
	}

	
	
	
	public void GotoTruckSelection()
	{
		PanelName = "TruckSetting";
	}
	
	public void GotoTrailerSelection()
	{
		PanelName = "TrailerSetting";
	}
	public void GotoLevelSelection()
	{
		PanelName = "LevelSeletion";
	}

	public void SettingButtonClicked()
	{
		PanelName = "SettingPanel";
	}

	public void MainMenu()
	{
		PanelName = "MainMenuPanel";
	}

	/// <summary>
	/// Picks the previous panel from whichever panel is active now, and the change appears on the
	/// next Update. The settings check is a separate if, so when settings is active it wins over
	/// the chain above. For example, with level selection and settings both active, the chain sets
	/// TrailerSetting, then this check replaces it with MainMenuPanel.
	/// </summary>
	public void BackButtonClicked()
    {
		if(EnvironmentPanel.activeSelf)
		{
			PanelName = "MainMenuPanel";
		}
		else if(TruckSetting.gameObject.activeSelf)
		{
				
			PanelName = "EnvironmentPanel";
		}
		else if(TrailerSetting.gameObject.activeSelf)
		{
			
			PanelName = "MainMenuPanel";
		}
		else if(LevelSelectionPanle.gameObject.activeSelf)
		{
						
			PanelName = "TrailerSetting";
		}

		if(SettingPanel.gameObject.activeSelf)
		{
			
			PanelName = "MainMenuPanel";
		}
		


  }

	
	public void YesButtonClicked()
	{
		Application.Quit();
	}

	/// <summary>
	/// Only acts while the quit panel is showing. It returns to the main menu but does not restore
	/// the MusicOn value that Escape wrote.
	/// </summary>
	public void NoButtonClicked()
	{
		if(EscapePanel.gameObject.activeSelf)
		{
			PanelName = "MainMenuPanel";
		}
	}

	
	public void MoreGamesButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/search?q=examplestudiogames&c=apps&hl=en");
		
	}
	
	public void chaoticcarracing()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.hunting.africa.safari.game");
	}
	
	public void hilltrucktransporter()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio.tourist.bus.game");
		
	}
	
	public void RateUsButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.off.road.mega.race");
	}
	


}
