/*
 * Drives the level-select menu. Start collects the ten level buttons and nine lock overlays by
 * name. While LevelSelection is visible, Update shows or hides each of levels 2 to 10 from its
 * PlayerPrefs unlock flag, which Destination writes when the level before it is completed. Each
 * load method shows an ad, stores the chosen level in the static LevelNumber, shows the loading
 * splash and starts loading the GamePlay scene, where GameMaster reads LevelNumber in Start.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LockingManagement : MonoBehaviour
{

    public GameObject LevelSelection;
    /// <summary>
    /// Index i holds the button named L(i+1); Update never toggles index 0, so level 1 stays as
    /// placed in the scene.
    /// </summary>
    public GameObject[] LevelsNo;
    /// <summary>
    /// Index i holds the overlay named Lock(i+2), so LevelLocked[k] pairs with LevelsNo[k+1]; level
    /// 1 has no lock.
    /// </summary>
    public GameObject[] LevelLocked;
    /// <summary>
    /// Static, so the chosen level keeps its value after the menu scene is replaced by GamePlay.
    /// </summary>
    public static int LevelNumber;
    public GameObject LoadingSplash;



    // Use this for initialization
    void Start()
    {
        LevelsNo = new GameObject[10];
        for (int i = 0; i < LevelsNo.Length; i++)
        {

            // GameObject.Find skips inactive objects, so every L button must be active when this
            // scene starts.
            LevelsNo[i] = GameObject.Find("L" + (i + 1));
        }

        LevelLocked = new GameObject[9];
        for (int i = 0; i < LevelLocked.Length; i++)
        {

            // Example: i = 0 finds Lock2, the overlay for level 2.
            LevelLocked[i] = GameObject.Find("Lock" + (i + 2));
        }

        // Found while still active, since Find skips inactive objects, then hidden until a level
        // is chosen.
        LoadingSplash = GameObject.Find("LoadingSplash");
        if (LoadingSplash)
        {
            LoadingSplash.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // Applied again every frame while the selection screen is shown.
        if (LevelSelection.gameObject.activeSelf)
        {
            // GetInt returns 0 for a key never saved, so on a fresh install level 2 shows as
            // locked: its button hidden and Lock2 shown.
            if (PlayerPrefs.GetInt("L2") == 1)
            {
                LevelsNo[1].gameObject.SetActive(true);
                LevelLocked[0].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[1].gameObject.SetActive(false);

                LevelLocked[0].gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("L3") == 1)
            {
                LevelsNo[2].gameObject.SetActive(true);
                LevelLocked[1].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[2].gameObject.SetActive(false);
                LevelLocked[1].gameObject.SetActive(true);

            }

            if (PlayerPrefs.GetInt("L4") == 1)
            {
                LevelsNo[3].gameObject.SetActive(true);
                LevelLocked[2].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[3].gameObject.SetActive(false);

                LevelLocked[2].gameObject.SetActive(true);

            }
            if (PlayerPrefs.GetInt("L5") == 1)
            {
                // Unlocking level 5 also clears MenuMaster.haspassed, on every frame the selection
                // screen is visible.
                MenuMaster.haspassed = false;
                LevelsNo[4].gameObject.SetActive(true);
                LevelLocked[3].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[4].gameObject.SetActive(false);

                LevelLocked[3].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L6") == 1)
            {
                LevelsNo[5].gameObject.SetActive(true);
                LevelLocked[4].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[5].gameObject.SetActive(false);

                LevelLocked[4].gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("L7") == 1)
            {
                LevelsNo[6].gameObject.SetActive(true);
                LevelLocked[5].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[6].gameObject.SetActive(false);

                LevelLocked[5].gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("L8") == 1)
            {
                LevelsNo[7].gameObject.SetActive(true);
                LevelLocked[6].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[7].gameObject.SetActive(false);

                LevelLocked[6].gameObject.SetActive(true);
            }


            if (PlayerPrefs.GetInt("L9") == 1)
            {
                LevelsNo[8].gameObject.SetActive(true);
                LevelLocked[7].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[8].gameObject.SetActive(false);

                LevelLocked[7].gameObject.SetActive(true);
            }

            // L10 is the last flag read here; the L11 key Destination writes after level 10 has no
            // matching button.
            if (PlayerPrefs.GetInt("L10") == 1)
            {
                LevelsNo[9].gameObject.SetActive(true);
                LevelLocked[8].gameObject.SetActive(false);
            }
            else
            {
                LevelsNo[9].gameObject.SetActive(false);

                LevelLocked[8].gameObject.SetActive(true);
            }

        }
    }


    /// <summary>
    /// All ten load methods keep one order: the ad first, then LevelNumber, the splash and the
    /// background scene load. Unity Ads is shown if ready; otherwise the AdmobAd interstitial is
    /// loaded and shown.
    /// </summary>
    public void LoadLevelOne()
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



        // Level 1 needs no unlock flag; GameMaster puts its destination at Level1 with 90 seconds.
        LevelNumber = 1;
        // LoadingSplash is the object hidden in Start; it stays up while LoadLevelAsync works in
        // the background.
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }

    public void LoadLevelTwo()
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


        // Level 2's button shows only once L2 is saved; GameMaster gives it 90 seconds at Level2.
        LevelNumber = 2;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }

    public void LoadLevelThree()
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


        // Level 3's button shows once Destination has saved L3 after level 2; GameMaster gives it
        // 120 seconds.
        LevelNumber = 3;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }
    public void LoadLevelFour()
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


        // Level 4 is unlocked by L4 and gets 120 seconds.
        LevelNumber = 4;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }
    public void LoadLevelFive()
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

        // Level 5 is unlocked by L5, the same flag that clears haspassed in Update; it gets 150
        // seconds.
        LevelNumber = 5;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }

    public void LoadLevelSix()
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


        // Level 6 is unlocked by L6 and gets 150 seconds.
        LevelNumber = 6;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }
    public void LoadLevelSeven()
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


        // Level 7 is the first with 180 seconds; it is unlocked by L7.
        LevelNumber = 7;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }
    public void LoadLevelEight()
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


        // Level 8 is unlocked by L8 and gets 180 seconds at Level8.
        LevelNumber = 8;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }

    public void LoadLevelNine()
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


        // Level 9 is unlocked by L9 and gets 180 seconds at Level9.
        LevelNumber = 9;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }
    public void LoadLevelTen()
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


        // Level 10 is the highest LevelNumber set here; GameMaster maps it to Levels[9].
        LevelNumber = 10;
        LoadingSplash.gameObject.SetActive(true);
        Application.LoadLevelAsync("GamePlay");
    }
}
