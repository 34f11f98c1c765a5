// The game's start. Unity loads the scripts in src/ from scenes and prefabs that this project doesn't hold;
// this example does that part and no more: it builds the three scenes in code, wired as the Inspector
// would wire them, and drives the stand-in engine's frames from commands typed one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers a builder for each scene with Host, loads the first scene, then reads commands until
/// input ends, a line reads "quit", or Application.Quit sets Host.quit. Each builder creates named
/// GameObjects and fills the scripts' public fields, so scripts reach one another through those
/// references or by name. The four taxis are registered with Host.AddPrefab. Commands stand in for
/// player input: click, enter and hit send messages to objects found by name, key holds a KeyCode,
/// and wait advances simulated time. Show prints the observable state, including the colour of the
/// one body Material that the menu's InventoryManager also holds.
/// </summary>
public static class Program
{
    /// <summary>
    /// Index i must name the scene registered i-th in Run, because Command and Show print
    /// Scenes[Application.loadedLevel].
    /// </summary>
    static readonly string[] Scenes = { "Splash", "MainMenu", "GamePlay" };
    /// <summary>
    /// A new Material is made on each Run, and the menu's InventoryManager.Truck_Body refers to
    /// this same object, so Show prints the colour the menu set.
    /// </summary>
    static Material body;

    public static void Main()
    {
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        // Must come first, since every GameObject constructor adds itself to Host.scene.
        Host.Reset();
        body = new Material("TaxiBody");
        // The builders are passed as delegates, not called here. Their order matches the Scenes
        // array.
        Host.AddScene("Splash", () => Add<LoadSplash>("LoadSplash"));
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("GamePlay", GamePlay);
        Host.Load(0);
        Console.WriteLine("Commands: click OBJECT METHOD, key NAME, wait SECONDS, enter OBJECT, hit OBJECT, gizmos, show, quit");
        string line;
        // Host.quit is tested before the next line is read, so a quit raised during a wait ends
        // the loop without consuming more input.
        while (!Host.quit && (line = input.ReadLine()) != null && line.Trim() != "quit")
        {
            // RemoveEmptyEntries makes repeated spaces harmless, and a blank line yields zero
            // words, which Command ignores.
            Command(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }

    static GameObject Make(string name)
    {
        // The object is only registered in the scene; plain objects such as L1 or Lock2 are wired
        // to no field and are reached by name.
        return new GameObject(name);
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return Make(name).AddComponent<T>();
    }

    static void MainMenu()
    {
        MenuMaster menu = Add<MenuMaster>("MenuMaster");
        menu.MainMenuPanel = Make("MainMenuPanel");
        menu.EnvironmentPanel = Make("EnvironmentPanel");
        menu.TruckSetting = Make("TruckSetting");
        menu.TrailerSetting = Make("TrailerSetting");
        menu.SettingPanel = Make("SettingPanel");
        menu.LevelSelectionPanle = Make("LevelSelection");
        menu.EscapePanel = Make("EscapePanel");
        // Only these two panels start inactive; every other panel begins active.
        menu.EnvironmentPanel.SetActive(false);
        menu.TruckSetting.SetActive(false);

        LockingManagement locking = Add<LockingManagement>("LockingManagement");
        locking.LevelSelection = menu.LevelSelectionPanle;
        // Makes L1 to L10, but lock objects only for levels 2 to 10, so level 1 has no lock.
        for (int i = 1; i <= 10; i++)
        {
            Make("L" + i);
            if (i > 1)
            {
                Make("Lock" + i);
            }
        }
        // The same LoadingSplash object is handed to TrailerManager below.
        locking.LoadingSplash = Make("LoadingSplash");

        TrailerManager trailers = Add<TrailerManager>("TrailerManager");
        trailers.Trailer = Make("Trailer");
        trailers.Tanker = Make("Tanker");
        trailers.Semi = Make("Semi");
        trailers.Logger = Make("Logger");
        trailers.image1 = Make("image1");
        // Shares the TrailerSetting panel object created for MenuMaster.
        trailers.TrailerSettingPanel = menu.TrailerSetting;
        trailers.TrailerName = Add<Text>("TrailerName");
        trailers.LoadingSplash = locking.LoadingSplash;

        InventoryManager inventory = Add<InventoryManager>("InventoryManager");
        inventory.TruckSetting = menu.TruckSetting;
        inventory.Truck_Body = body;

        MusicManager music = Add<MusicManager>("MusicManager");
        // Show reads this AudioSource to report whether music is playing or paused.
        music.gameObject.AddComponent<AudioSource>();
        music.SoundOn = Make("SoundOn");
        music.SoundOff = Make("SoundOff");
        music.MusicOn = Make("MusicOn");
        music.MusicOff = Make("MusicOff");

        // Show prints rotation only for objects carrying a TruckRotate.
        Add<TruckRotate>("TruckRotate");
    }

    static void GamePlay()
    {
        TrailerHandler handler = Add<TrailerHandler>("TrailerHandler");
        handler.Spawnpoint = Make("Spawnpoint");
        GameMaster master = Add<GameMaster>("GameMaster");
        // Each taxi is tagged Player, gets a Collider and a car controller, and points its
        // taxigameover at the GameMaster. This is done before AddPrefab, because Instantiate's
        // member-wise clone copies the over reference.
        for (int i = 1; i <= 4; i++)
        {
            GameObject taxi = Make("Taxi" + i);
            taxi.tag = "Player";
            taxi.AddComponent<Collider>();
            taxi.AddComponent<RCCCarControllerV2>();
            taxi.AddComponent<taxigameover>().over = master.gameObject;
            Host.AddPrefab(taxi);
        }
        master.MissionDescripionPanel = Make("MissionDescripionPanel");
        master.GamePlayPanel = Make("GamePlayPanel");
        master.PausePanel = Make("PausePanel");
        master.GameOverPanel = Make("GameOverPanel");
        master.LevelCompletPanel = Make("LevelCompletPanel");
        master.MissionText = Add<Text>("MissionText");
        master.TimerTex = Add<Text>("TimerTex");
        master.MapCamera = Add<MapCamMove>("MapCamera").gameObject;
        master.MapCamera.transform.position = new Vector3(0, 120, 0);
        master.Setting = Add<Animator>("Setting").gameObject;

        Destination destination = Add<Destination>("DestinationP");
        destination.CameraOne = Add<Camera>("CameraOne").gameObject;
        CameraRotateAround orbit = Add<CameraRotateAround>("CameraTwo");
        // With position (0, 6, -12) the orbit starts 12 units from the origin.
        orbit.Speed = 30;
        orbit.transform.position = new Vector3(0, 6, -12);
        destination.CameraTwo = orbit.gameObject;
        destination.Afx = Make("Afx");
        destination.Master = master.gameObject;
        // Destination and GameMaster hold references to each other; both are set before the scene
        // runs.
        master.DestinationP = destination.gameObject;

        for (int i = 1; i <= 10; i++)
        {
            // Level i sits at (60i, 0, 35i - 200), so Level1 is at (60, 0, -165) and Level10 at
            // (600, 0, 150).
            Add<DrawGizmo>("Level" + i).transform.position = new Vector3(60 * i, 0, 35 * i - 200);
        }
        Make("CamTwoPos");
        Add<InputControlManager>("InputControlManager");
        EnvironmentHander environment = Add<EnvironmentHander>("EnvironmentHander");
        environment.CleanSky = new Material("CleanSky");
        environment.StaryNight = new Material("StaryNight");
        environment.Dusk = new Material("Dusk");
        environment.Sunlight = Add<Light>("Sunlight");
        Add<EasyRoads3DTerrainID>("Terrain").gameObject.tag = "terrain";
    }

    static GameObject Named(string name)
    {
        // Unlike GameObject.Find, this does not filter on activeSelf, so inactive panels are found
        // too. The first object with the name wins.
        return Host.Objects.FirstOrDefault(g => g.name == name);
    }

    static void Command(string[] words)
    {
        if (words.Length == 0)
        {
            return;
        }
        string verb = words[0];
        GameObject target = words.Length > 1 ? Named(words[1]) : null;
        // Looked up on every command: the first active object tagged Player, or null.
        GameObject taxi = GameObject.FindGameObjectWithTag("Player");
        float seconds;
        KeyCode key;
        // Each verb needs an exact word count. Any other shape falls through to the
        // unknown-command error.
        if (verb == "show" && words.Length == 1)
        {
            Show();
        }
        else if (verb == "gizmos" && words.Length == 1)
        {
            // ToList takes a snapshot, so objects the handlers create or destroy cannot change the
            // sequence being walked.
            foreach (GameObject g in Host.Objects.Where(g => g.activeSelf).ToList())
            {
                Host.Send(g, "OnDrawGizmos", false);
            }
        }
        else if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // The index is kept so that only a change of scene during the wait is reported;
            // reloading the same scene prints nothing.
            int level = Application.loadedLevel;
            Host.Run(seconds);
            if (Application.loadedLevel != level)
            {
                Console.WriteLine("scene " + Scenes[Application.loadedLevel]);
            }
        }
        else if (verb == "key" && words.Length == 2 && Enum.GetNames(typeof(KeyCode)).Contains(words[1]) && Enum.TryParse(words[1], out key))
        {
            Host.Hold(key);
        }
        else if ((verb == "click" && words.Length == 3) || ((verb == "enter" || verb == "hit") && words.Length == 2))
        {
            // The target is checked before the taxi, so click works in scenes without a taxi.
            if (!target)
            {
                Console.WriteLine("error: no object " + words[1] + " in " + Scenes[Application.loadedLevel]);
            }
            else if (verb == "click")
            {
                if (!Host.Send(target, words[2], true))
                {
                    Console.WriteLine("error: " + words[1] + " has no button method " + words[2]);
                }
            }
            else if (!taxi)
            {
                Console.WriteLine("error: no taxi in " + Scenes[Application.loadedLevel]);
            }
            else if (verb == "enter")
            {
                // The taxi is moved onto the target first, then the trigger message goes to the
                // target with the taxi's Collider.
                taxi.transform.position = target.transform.position;
                Host.Send(target, "OnTriggerEnter", false, taxi.GetComponent<Collider>());
            }
            else
            {
                // The direction is reversed from enter: the taxi receives the collision, and the
                // Collision names the target as the other object.
                Host.Send(taxi, "OnCollisionEnter", false, new Collision(target));
            }
        }
        else
        {
            Console.WriteLine("error: unknown command '" + string.Join(" ", words) + "'");
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Scenes[Application.loadedLevel] + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        // Lists only active objects, adding a rotation for TruckRotate holders and a note for
        // disabled cameras.
        foreach (GameObject g in Host.Objects.Where(g => g.activeSelf))
        {
            Camera camera = g.GetComponent<Camera>();
            Console.WriteLine("  " + g.name + " " + g.transform.position
                + (g.GetComponent<TruckRotate>() ? " rotation " + g.transform.rotation : "")
                + (camera && !camera.enabled ? " (camera off)" : ""));
        }
        // There is no activeSelf filter here, so texts on inactive panels are printed too.
        // Newlines become " / " to keep one line per label.
        foreach (Text label in Host.Objects.Select(g => g.GetComponent<Text>()).Where(t => t))
        {
            Console.WriteLine("text " + label.gameObject.name + ": " + label.text.Replace("\n", " / "));
        }
        // Sunlight exists only in GamePlay; in other scenes Named returns null and the sky line is
        // skipped.
        GameObject sunlight = Named("Sunlight");
        if (sunlight)
        {
            Console.WriteLine("sky " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none") + ", sunlight " + sunlight.GetComponent<Light>().intensity.ToString(CultureInfo.InvariantCulture));
        }
        Console.WriteLine("body colour " + body.color);
        GameObject music = Named("MusicManager");
        if (music)
        {
            Console.WriteLine("music " + (music.GetComponent<AudioSource>().isPlaying ? "playing" : "paused"));
        }
        GameObject setting = Named("Setting");
        if (setting)
        {
            // playing stays null until Animator.Play is called, which prints as "idle".
            Console.WriteLine("Setting animator: " + (setting.GetComponent<Animator>().playing ?? "idle"));
        }
        RCCCarControllerV2 car = UnityEngine.Object.FindObjectOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2;
        if (car)
        {
            Console.WriteLine("car useAccelerometerForSteer " + car.useAccelerometerForSteer + ", steeringWheelControl " + car.steeringWheelControl);
        }
        // Range(2, 10) yields keys L2 to L11, and only nonzero values print; for example, L3 set
        // to 1 adds " L3=1". An unset MusicOn prints as empty.
        Console.WriteLine("prefs MusicOn=" + PlayerPrefs.GetString("MusicOn") + " SoundOn=" + PlayerPrefs.GetString("SoundOn")
            + string.Concat(Enumerable.Range(2, 10).Where(i => PlayerPrefs.GetInt("L" + i) != 0).Select(i => " L" + i + "=" + PlayerPrefs.GetInt("L" + i))));
        Console.WriteLine("ads shown " + AdmobAd.Instance().shown);
    }
}
