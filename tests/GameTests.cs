using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    const string Menu = "wait 4; ";
    const string LevelOne = Menu + "click LockingManagement LoadLevelOne; wait 0.1; ";
    const string Driving = LevelOne + "click GameMaster ClickHereToContinue; wait 0.1; ";
    static readonly string[] MenuPanels = { "MainMenuPanel", "EnvironmentPanel", "TruckSetting", "TrailerSetting", "SettingPanel", "LevelSelection", "EscapePanel" };
    static readonly string[] PlayPanels = { "MissionDescripionPanel", "GamePlayPanel", "PausePanel", "GameOverPanel", "LevelCompletPanel" };

    // A fresh example, as a user starts it (its PlayerPrefs empty), with the game's static fields at their
    // defaults, given commands separated by ';'. Returns what it printed; its last scene stays to look at.
    static string Play(string commands)
    {
        foreach (FieldInfo field in typeof(GameMaster).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            if (!field.IsLiteral && !field.IsInitOnly)
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Program.Run(new StringReader(commands.Replace(';', '\n')));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static GameObject Obj(string name)
    {
        return Host.Objects.First(g => g.name == name);
    }

    static bool Active(string name)
    {
        return Host.Objects.Any(g => g.name == name && g.activeSelf);
    }

    static string Text(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    static RCCCarControllerV2 Car()
    {
        return Obj("Taxi1(Clone)").GetComponent<RCCCarControllerV2>();
    }

    [Fact]
    public void SplashLoadsTheMainMenuAfterFourSeconds()
    {
        Play("wait 3.9");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("scene MainMenu", Play("wait 4.02"));
        Assert.Equal(new[] { "MainMenuPanel" }, MenuPanels.Where(Active));
    }

    [Theory]
    [InlineData("GotoTruckSelection", "TruckSetting")]
    [InlineData("GotoTruckSelection; click MenuMaster BackButtonClicked", "EnvironmentPanel")]
    [InlineData("GotoTruckSelection; click MenuMaster BackButtonClicked; wait 0.1; click MenuMaster BackButtonClicked", "MainMenuPanel")]
    [InlineData("GotoTrailerSelection; click MenuMaster BackButtonClicked", "MainMenuPanel")]
    [InlineData("GotoLevelSelection", "LevelSelection")]
    [InlineData("GotoLevelSelection; click MenuMaster BackButtonClicked", "TrailerSetting")]
    [InlineData("SettingButtonClicked", "SettingPanel")]
    [InlineData("SettingButtonClicked; click MenuMaster BackButtonClicked", "MainMenuPanel")]
    [InlineData("SettingButtonClicked; click MenuMaster MainMenu", "MainMenuPanel")]
    public void MenuButtonsAndBackShowOnePanel(string clicks, string panel)
    {
        Play(Menu + "click MenuMaster " + clicks.Replace("; click", "; wait 0.1; click") + "; wait 0.1");
        Assert.Equal(new[] { panel }, MenuPanels.Where(Active));
    }

    [Fact]
    public void EscapeAsksToQuitAndStopsTheMusic()
    {
        Play(Menu + "wait 0.1; key Escape; wait 0.1");
        Assert.Equal(new[] { "EscapePanel" }, MenuPanels.Where(Active));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.False(Obj("MusicManager").GetComponent<AudioSource>().isPlaying);

        Play(Menu + "key Escape; wait 0.1; click MenuMaster NoButtonClicked; wait 0.1");
        Assert.Equal(new[] { "MainMenuPanel" }, MenuPanels.Where(Active));

        string output = Play(Menu + "key Escape; wait 0.1; click MenuMaster YesButtonClicked; show");
        Assert.Contains("Application.Quit", output);
        Assert.DoesNotContain("timeScale", output);
    }

    [Fact]
    public void LinksOpenTheStorePages()
    {
        string output = Play(Menu + "click MenuMaster MoreGamesButtonClicked; click MenuMaster chaoticcarracing; click MenuMaster hilltrucktransporter; click MenuMaster RateUsButtonClicked; "
            + "click LockingManagement LoadLevelOne; wait 0.1; click GameMaster RateUs");
        string[] urls = output.Split('\n').Where(l => l.StartsWith("OpenURL https://play.google.com/store/")).Distinct().ToArray();
        Assert.Equal(5, urls.Length);
    }

    [Theory]
    [InlineData("DayView", "CleanSky", 1.2f)]
    [InlineData("NightView", "StaryNight", 0.4f)]
    [InlineData("DuskView", "Dusk", 0.4f)]
    public void TimeOfDaySetsTheGameplaySkyAndSunlight(string view, string sky, float intensity)
    {
        Play(Menu + "click MenuMaster " + view + "; click LockingManagement LoadLevelOne; wait 0.1");
        Assert.Equal(sky, RenderSettings.skybox.name);
        Assert.Equal(intensity, Obj("Sunlight").GetComponent<Light>().intensity);
    }

    [Fact]
    public void ColourButtonsPaintTheBodyOnTheColourPanelOnly()
    {
        Play(Menu + "click InventoryManager RedTruckActive; wait 0.1");
        Assert.Equal(new Color(1, 1, 1, 1), Obj("InventoryManager").GetComponent<InventoryManager>().Truck_Body.color);

        Play(Menu + "click MenuMaster GotoTruckSelection; click InventoryManager YellowTruckActive; wait 0.1");
        Assert.Equal(Color.yellow, Obj("InventoryManager").GetComponent<InventoryManager>().Truck_Body.color);
    }

    [Fact]
    public void NextAndPrevChooseOfFourTaxisAndThatTaxiSpawns()
    {
        Play(Menu + "click TrailerManager Next; click TrailerManager Next; click TrailerManager Next; click TrailerManager Next; wait 0.1");
        Assert.Equal("Taxi 4", Text("TrailerName"));
        Assert.Equal(new[] { "Logger" }, new[] { "Trailer", "Tanker", "Semi", "Logger" }.Where(Active));

        Play(Menu + "click TrailerManager Next; click TrailerManager Prev; click TrailerManager Prev; click TrailerManager Next; click TrailerManager Next; wait 0.1; "
            + "click LockingManagement LoadLevelOne; wait 0.1");
        Assert.Equal(Obj("Spawnpoint").transform.position, Obj("Taxi3(Clone)").transform.position);
        Assert.Single(Host.Objects, g => g.tag == "Player");
    }

    [Fact]
    public void FreeDriveGivesFiveHundredSecondsAndNoDestination()
    {
        Play(Menu + "click TrailerManager FreeDrive; wait 0.1");
        Assert.StartsWith(" Free Test Drive", Text("MissionText"));
        Assert.Equal("08:19", Text("TimerTex"));
        Assert.Equal(new[] { "GamePlayPanel" }, PlayPanels.Where(Active));
        Assert.False(Active("DestinationP"));
        Assert.Equal(new[] { "Taxi4(Clone)" }, Host.Objects.Where(g => g.tag == "Player").Select(g => g.name));
    }

    [Fact]
    public void LevelSelectionShowsOnlyLevelOneUnlockedAndLoadsALevelAfterAnAd()
    {
        Play(Menu + "click MenuMaster GotoLevelSelection; wait 0.1");
        Assert.Equal(new[] { "L1" }, Enumerable.Range(1, 10).Select(i => "L" + i).Where(Active));
        Assert.All(Enumerable.Range(2, 9), i => Assert.True(Active("Lock" + i)));

        Play(Menu + "click LockingManagement LoadLevelThree");
        Assert.True(Active("LoadingSplash"));
        Assert.Equal(1, AdmobAd.Instance().shown);

        Play(Menu + "click LockingManagement LoadLevelThree; wait 0.1");
        Assert.StartsWith("Level No# 3", Text("MissionText"));
    }

    [Fact]
    public void BriefingWaitsForContinueThenTheMapCameraFollowsTheTaxi()
    {
        Play(LevelOne);
        Assert.Equal(new[] { "MissionDescripionPanel" }, PlayPanels.Where(Active));
        Assert.Equal(0.1f, Time.timeScale);
        Assert.False(Active("MapCamera"));

        Play(Driving + "enter DestinationP; wait 0.1");
        Assert.Equal(new[] { "GamePlayPanel" }, PlayPanels.Where(Active));
        Assert.Equal(1f, Time.timeScale);
        Vector3 taxi = Obj("Taxi1(Clone)").transform.position, camera = Obj("MapCamera").transform.position;
        Assert.Equal(Obj("Level1").transform.position, taxi);
        Assert.Equal(new Vector3(taxi.x, 120, taxi.z), camera);
    }

    [Theory]
    [InlineData("One", 1, 90)]
    [InlineData("Two", 2, 90)]
    [InlineData("Three", 3, 120)]
    [InlineData("Four", 4, 120)]
    [InlineData("Five", 5, 150)]
    [InlineData("Six", 6, 150)]
    [InlineData("Seven", 7, 180)]
    [InlineData("Eight", 8, 180)]
    [InlineData("Nine", 9, 180)]
    [InlineData("Ten", 10, 180)]
    public void EachLevelHasItsTimeTextAndPointAndUnlocksTheNext(string number, int level, float time)
    {
        Play(Menu + "click LockingManagement LoadLevel" + number + "; wait 0.1");
        Assert.Equal(time, Obj("GameMaster").GetComponent<GameMaster>().TimeLeft);
        Assert.StartsWith("Level No# " + level + " ", Text("MissionText"));
        Assert.Equal(Obj("Level" + level).transform.position, Obj("DestinationP").transform.position);

        Play(Menu + "click LockingManagement LoadLevel" + number + "; wait 0.1; click GameMaster ClickHereToContinue; enter DestinationP; wait 1.5");
        Assert.Equal(new[] { "L" + (level + 1) }, Enumerable.Range(2, 10).Select(i => "L" + i).Where(k => PlayerPrefs.GetInt(k) == 1));
    }

    [Fact]
    public void TimerCountsDownWithoutSixtyAndEndsTheGame()
    {
        Play(Driving + "wait 29.92");
        Assert.Equal("00:59", Text("TimerTex"));

        Play(Driving + "wait 90");
        Assert.Equal(new[] { "GameOverPanel" }, PlayPanels.Where(Active));
        Assert.Equal(2, AdmobAd.Instance().shown);
    }

    [Fact]
    public void ReachingTheBluePointOrbitsTheTaxiCompletesAndUnlocksTheNextLevel()
    {
        string output = Play(Driving + "enter DestinationP; wait 1.5");
        Assert.Contains("hit", output);
        Assert.DoesNotContain("Exception", output);
        Assert.Equal(2, AdmobAd.Instance().shown);
        Assert.Equal(new[] { "LevelCompletPanel" }, PlayPanels.Where(Active));
        Assert.False(Obj("CameraOne").GetComponent<Camera>().enabled);
        Assert.False(Active("Afx"));
        Vector3 taxi = Obj("Taxi1(Clone)").transform.position, camera = Obj("CameraTwo").transform.position, start = new Vector3(0, 6, -12);
        Vector3 now = camera - taxi, before = start - taxi;
        Assert.NotEqual(start, camera);
        Assert.Equal(Math.Sqrt(before.x * before.x + before.z * before.z), Math.Sqrt(now.x * now.x + now.z * now.z), 2);
        Assert.Equal(start.y, camera.y, 3);

        Play(Driving + "enter DestinationP; wait 1.5; click GameMaster Next; wait 0.1");
        Assert.Equal(new[] { "LevelSelection" }, MenuPanels.Where(Active));
        Assert.True(Active("L2"));
        Assert.False(Active("Lock2"));
        Assert.False(Active("L3"));
    }

    [Fact]
    public void HittingTheTerrainEndsTheGameAndOtherObjectsDoNot()
    {
        Assert.Contains("gameover", Play(Driving + "hit Terrain; wait 0.1"));
        Assert.Equal(new[] { "GameOverPanel" }, PlayPanels.Where(Active));

        Play(Driving + "hit Level3; wait 0.1");
        Assert.Equal(new[] { "GamePlayPanel" }, PlayPanels.Where(Active));
    }

    [Fact]
    public void PauseRefusesSettingsAndResumeBringsThemBack()
    {
        Play(Driving + "click InputControlManager Steering; click GameMaster PausedHere; wait 0.1; click GameMaster SettingClicked; wait 0.1");
        Assert.Equal(new[] { "PausePanel" }, PlayPanels.Where(Active));
        Assert.Equal(0.2f, Time.timeScale);
        Assert.False(Active("Setting"));
        Assert.Null(Obj("Setting").GetComponent<Animator>().playing);
        Assert.False(Car().steeringWheelControl);

        Play(Driving + "click InputControlManager Steering; click GameMaster PausedHere; wait 0.1; click GameMaster Resume; wait 0.1; click GameMaster SettingClicked");
        Assert.Equal(new[] { "GamePlayPanel" }, PlayPanels.Where(Active));
        Assert.True(Car().steeringWheelControl);
        Assert.Equal("settingpanel", Obj("Setting").GetComponent<Animator>().playing);
        Assert.False(Active("MapCamera"));

        Play(Driving + "click GameMaster SettingClicked; click GameMaster SettingBackClicked");
        Assert.Equal("settingpnelback 1", Obj("Setting").GetComponent<Animator>().playing);
        Assert.True(Active("MapCamera"));
    }

    [Fact]
    public void RestartReloadsTheLevelAndMenuReturnsToTheMainMenu()
    {
        Play(Driving + "wait 5; click GameMaster Restart; wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(new[] { "MissionDescripionPanel" }, PlayPanels.Where(Active));
        Assert.Equal(90, Obj("GameMaster").GetComponent<GameMaster>().TimeLeft);

        Play(Driving + "click GameMaster MenuBack; wait 0.1");
        Assert.Equal(new[] { "MainMenuPanel" }, MenuPanels.Where(Active));
    }

    [Fact]
    public void ControlButtonsSwitchTheCarsSteering()
    {
        Play(Driving + "click InputControlManager Steering");
        Assert.True(Car().steeringWheelControl);
        Assert.False(Car().useAccelerometerForSteer);

        Play(Driving + "click InputControlManager TitltControl");
        Assert.True(Car().useAccelerometerForSteer);

        Play(Driving + "click InputControlManager TitltControl; click InputControlManager Steering; click InputControlManager MobileInput");
        Assert.False(Car().steeringWheelControl);
        Assert.False(Car().useAccelerometerForSteer);
    }

    [Fact]
    public void MusicPlaysOnAFirstRunAndTheTogglesKeepTheirPrefs()
    {
        Play(Menu + "wait 0.1");
        Assert.True(Obj("MusicManager").GetComponent<AudioSource>().isPlaying);
        Assert.True(Active("MusicOn") && Active("SoundOn"));

        Play(Menu + "click MusicManager MusicOnOff; click MusicManager SoundOnOff; wait 0.1");
        Assert.False(Obj("MusicManager").GetComponent<AudioSource>().isPlaying);
        Assert.True(Active("MusicOff") && Active("SoundOff") && !Active("MusicOn") && !Active("SoundOn"));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));

        Play(Menu + "click MusicManager MusicOnOff; wait 0.1; click MusicManager MusicOnOff; wait 0.1");
        Assert.True(Obj("MusicManager").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ShowroomModelTurnsAndWaypointGizmosDraw()
    {
        Play(Menu + "wait 1.8");
        Quaternion turned = Obj("TruckRotate").transform.rotation;
        Assert.Equal(Math.Sqrt(0.5), turned.y, 3);
        Assert.Equal(Math.Sqrt(0.5), turned.w, 3);

        string output = Play(LevelOne + "gizmos");
        Assert.Equal(10, output.Split('\n').Count(l => l.StartsWith("Gizmos.DrawSphere")));
        Assert.Contains("Gizmos.DrawSphere " + Obj("Level3").transform.position + " radius 2 " + Color.red, output);
    }

    [Fact]
    public void MistakesPrintOneErrorLineAndTheExampleGoesOn()
    {
        string output = Play(Menu + "fly; click Nowhere Go; click MenuMaster Fly; key Space; wait soon; enter DestinationP; show");
        Assert.Equal(6, output.Split('\n').Count(l => l.StartsWith("error: ")));
        Assert.Contains("error: no object Nowhere in MainMenu", output);
        Assert.Contains("error: MenuMaster has no button method Fly", output);
        Assert.Contains("scene MainMenu, timeScale 1", output);
    }
}
