/*
 * Runs one gameplay session as a panel state machine. Start reads the static
 * LockingManagement.LevelNumber to pick the time budget, the starting panel, the mission text and
 * where DestinationP goes. Update then shows the panel named by PanelName each frame, sets
 * Time.timeScale for it and, during play, counts TimeLeft down. UI buttons and Destination change
 * PanelName, so that string is the state they share; a value matching no case label makes Update
 * change nothing. Time running out forces the game-over state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameMaster : MonoBehaviour
{
    public GameObject MissionDescripionPanel;
    public GameObject GamePlayPanel;
    public GameObject PausePanel;
    public GameObject GameOverPanel;
    public GameObject LevelCompletPanel;
    /// <summary>
    /// Current UI state; written by Start, the button handlers, the time-out check in Update and
    /// Destination's completion coroutine.
    /// </summary>
    public string PanelName;
    public int LevelNo;
    public GameObject PlayerTruck;
    public Text MissionText;
    public RCCCarControllerV2 CarController;
    public GameObject MapCamera;
    public GameObject Setting;
    public GameObject DestinationP;
    /// <summary>
    /// Refilled in Start from scene objects named Level1 to Level10, replacing any Inspector
    /// entries; index N-1 holds the destination spot for level N.
    /// </summary>
    public GameObject[] Levels;
    public Text TimerTex;
    /// <summary>
    /// Seconds left in the level; Start sets it from the level number, and it only goes down while
    /// the gameplay panel is shown.
    /// </summary>
    public float TimeLeft;
    /// <summary>
    /// The pause-state ad runs only while this equals 1; it is then set to 2 so the ad does not
    /// repeat on later frames.
    /// </summary>
    int togle = 0;
    /// <summary>
    /// Shared by the game-over and level-complete states, so at most one ad from the two is shown
    /// per scene load.
    /// </summary>
    bool adShown = false;
    /// <summary>
    /// Remembers whether wheel steering was on at pause time so Resume can turn it back on.
    /// </summary>
    bool steering = false;
    void Start()
    {

        // Requests an interstitial from AdmobAd at scene start, before any state tries to show
        // one.
        AdmobAd.Instance().LoadInterstitialAd(true);

        Levels = new GameObject[10];

        for (int i = 0; i < Levels.Length; i++)
        {

            // GameObject.Find returns only active objects, so each LevelN spot must be active when
            // the scene starts; Level1 lands at index 0.
            Levels[i] = GameObject.Find("Level" + (i + 1));
        }




        // Levels 1 and 2 get 90 seconds, 3 and 4 get 120, 5 and 6 get 150, and 7 to 10 get 180.
        // Each opens on the mission description and moves DestinationP onto its Level spot. Any
        // number not handled here leaves TimeLeft, PanelName and DestinationP as set in the
        // Inspector.
        if (LockingManagement.LevelNumber == 1)
        {
            TimeLeft = 90;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[0].transform.position;
            MissionText.text = "Level No# 1 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }





        else if (LockingManagement.LevelNumber == 2)
        {
            TimeLeft = 90;
            PanelName = "MissionDescripionPanel";
            DestinationP.transform.position = Levels[1].transform.position;
            MissionText.text = "Level No# 2 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }


        else if (LockingManagement.LevelNumber == 3)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[2].transform.position;
            MissionText.text = "Level No# 3 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }

        else if (LockingManagement.LevelNumber == 4)
        {
            TimeLeft = 120;
            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[3].transform.position;
            MissionText.text = "Level No# 4 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }


        else if (LockingManagement.LevelNumber == 5)
        {
            TimeLeft = 150;
            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[4].transform.position;
            MissionText.text = "Level No# 5 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }


        else if (LockingManagement.LevelNumber == 6)
        {
            TimeLeft = 150;
            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[5].transform.position;
            MissionText.text = "Level No# 6 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }

        else if (LockingManagement.LevelNumber == 7)
        {
            TimeLeft = 180;
            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[6].transform.position;
            MissionText.text = "Level No# 7 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }


        else if (LockingManagement.LevelNumber == 8)
        {
            TimeLeft = 180;
            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[7].transform.position;
            MissionText.text = "Level No# 8 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }


        else if (LockingManagement.LevelNumber == 9)
        {
            TimeLeft = 180;
            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[8].transform.position;
            MissionText.text = "Level No# 9 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }


        else if (LockingManagement.LevelNumber == 10)
        {
            TimeLeft = 180;
            PanelName = "MissionDescripionPanel";

            DestinationP.transform.position = Levels[9].transform.position;
            MissionText.text = "Level No# 10 \n" + "\n" + "Drive vehicle toward the Blue point " + "\n" + "in given time.";
        }




        else if (LockingManagement.LevelNumber == 20)

        {
            MissionText.text = " Free Test Drive " + "\n" + "Drive Truck in beautifull city " + "\n" + "in the time given above to make " + "\n" + "your truck driving skill strong.";

            TimeLeft = 500;
            PanelName = "GamePlayPanel";
            DestinationP.gameObject.SetActive(false);
        }
    }


    void Update()
    {


        // Checked before the switch so running out of time overrides any state. TimeLeft stops
        // changing outside play, so once it reaches zero the game-over state repeats until the
        // scene is left.
        if (TimeLeft <= 0)
        {

            PanelName = "GameOverPanel";
        }





        // Every case enables its own panel and disables the other four.
        switch (PanelName)
        {
            case "MissionDescripionPanel":
                MissionDescripionPanel.gameObject.SetActive(true);
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);
                // The description screen slows the game to a tenth of normal speed rather than
                // stopping it.
                Time.timeScale = 0.1f;
                MapCamera.gameObject.SetActive(false);
                break;








            case "GamePlayPanel":
                MissionDescripionPanel.gameObject.SetActive(false);
                GamePlayPanel.gameObject.SetActive(true);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);
                Time.timeScale = 1.0f;
                // Counts down with scaled frame time, which at timeScale 1 matches real time.
                TimeLeft -= Time.deltaTime;

                // Example: TimeLeft 89.4 gives minutes 1 and seconds 29, shown as 01:29.
                var minutes = Mathf.Floor(TimeLeft / 60);
                var seconds = Mathf.Floor(TimeLeft % 60);

                TimerTex.text = string.Format("{0:00}:{1:00}", minutes, seconds);

                break;






            case "PausePanel":

                if (togle == 1)
                {
                    // Unity Ads is tried first; if it has nothing ready, the AdmobAd interstitial
                    // is loaded and then shown.
                    if (Advertisement.IsReady())
                    {

                        Advertisement.Show();

                    }
                    else
                    {
                        AdmobAd.Instance().LoadInterstitialAd(true);

                        AdmobAd.Instance().ShowInterstitialAd();
                    }

                    togle = 2;
                }



                MissionDescripionPanel.gameObject.SetActive(false);
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(true);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);
                // Pause keeps the world running at a fifth of normal speed rather than freezing
                // it.
                Time.timeScale = 0.2f;
                MapCamera.gameObject.SetActive(false);
                // Setting is hidden while paused; Resume turns it on again.
                Setting.SetActive(false);
                break;


            case "GameOverPanel":

                // The ad runs on the first game-over frame only; adShown blocks it on every later
                // frame.
                if (!adShown)
                {
                    if (Advertisement.IsReady())
                    {

                        Advertisement.Show();
                    }
                    else
                    {
                        AdmobAd.Instance().LoadInterstitialAd(true);

                        AdmobAd.Instance().ShowInterstitialAd();
                    }

                    adShown = true;
                }



                MissionDescripionPanel.gameObject.SetActive(false);
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(true);
                LevelCompletPanel.gameObject.SetActive(false);

                Time.timeScale = 0.2f;
                MapCamera.gameObject.SetActive(false);
                break;




            case "LevelCompletPanel":


                // Destination sets this state 1.2 seconds after the trigger; the ad is shown on
                // its first frame unless game over already used it.
                if (!adShown)
                {
                    if (Advertisement.IsReady())
                    {

                        Advertisement.Show();
                    }
                    else
                    {
                        AdmobAd.Instance().LoadInterstitialAd(true);

                        AdmobAd.Instance().ShowInterstitialAd();
                    }

                    adShown = true;
                }


                MissionDescripionPanel.gameObject.SetActive(false);
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);
                // Unlike pause and game over, the completion screen runs at normal speed.
                Time.timeScale = 1.0f;
                MapCamera.gameObject.SetActive(false);
                break;


        }


    }

    /// <summary>
    /// Button handler that leaves the description screen; it turns the map camera back on, because
    /// the description state hid it.
    /// </summary>
    public void ClickHereToContinue()
    {
        MapCamera.gameObject.SetActive(true);
        PanelName = "GamePlayPanel";
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Finds the car controller at call time, saves its wheel-steering flag in steering, then turns
    /// off tilt and wheel steering before entering the pause state.
    /// </summary>
    public void PausedHere()
    {

        RCCCarControllerV2 car = FindObjectOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2;

        steering = car.steeringWheelControl;
        car.useAccelerometerForSteer = false;
        car.steeringWheelControl = false;
        PanelName = "PausePanel";
    }

    public void SettingClicked()
    {
        // Ignored while paused or after game over, so the settings animation plays only in the
        // other states.
        if (!PausePanel.gameObject.activeSelf && !GameOverPanel.gameObject.activeSelf)
        {
            MapCamera.gameObject.SetActive(false);

            // GameObject.Find only sees active objects, so this depends on Setting being active;
            // the pause state hides it until Resume.
            GameObject SettingPanel = GameObject.Find("Setting");

            SettingPanel.GetComponent<Animator>().Play("settingpanel");
        }


    }


    public void SettingBackClicked()
    {
        MapCamera.gameObject.SetActive(true);
        GameObject SettingPanel = GameObject.Find("Setting");

        // The animator state name must match the controller exactly, including the space and the
        // trailing 1.
        SettingPanel.GetComponent<Animator>().Play("settingpnelback 1");




    }


    /// <summary>
    /// Shows Setting and the map camera again and restores wheel steering if PausedHere saved it as
    /// on; tilt stays off.
    /// </summary>
    public void Resume()
    {
        Setting.SetActive(true);
        MapCamera.gameObject.SetActive(true);

        RCCCarControllerV2 car = FindObjectOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2;
        if (steering == true)
        {
            car.useAccelerometerForSteer = false;
            car.steeringWheelControl = true;



        }

        // Leaves the pause state only when the pause panel is showing, so calling Resume from
        // another state keeps that state.
        if (PausePanel.activeSelf == true)
            PanelName = "GamePlayPanel";
    }
    public void Restart()
    {
        // Reloads the current scene by index; every field here resets and Start runs again with
        // the same static LevelNumber.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void MenuBack()
    {
        // MenuBack and Next differ only in the haspassed value they leave for MenuMaster before
        // the main menu loads.
        MenuMaster.haspassed = false;

        Application.LoadLevelAsync("MainMenu");
    }
    public void Next()
    {
        MenuMaster.haspassed = true;
        Application.LoadLevelAsync("MainMenu");
    }

    public void RateUs()
    {
        // Opens the game's store page outside the app.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.priratro.off.road.mega.race");
    }
}
