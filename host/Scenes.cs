// Plays the part of the engine's scene files: builds the game's three scenes in code and wires each
// script's fields and each button's handlers as the scene in the editor would have them. No art:
// objects are empty placeholders.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each builder runs only when its scene is loaded, so every load creates fresh objects and
/// scripts.
/// </summary>
public static class Scenes
{
    /// <summary>The build's scene list: 0 MainMenu, 1 GamePlay, 2 Flight.</summary>
    public static void Register()
    {
        // The order of these calls sets the indices that "load 1" and Program's first Load(0) rely
        // on.
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("GamePlay", GamePlay);
        Engine.AddScene("Flight", Flight);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        // The parent is set before SetActive, so a hidden parent also hides this object from Shown
        // and from Trigger.
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        // Returns the component rather than the object; callers needing the object read
        // .gameObject.
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>Makes g a button whose On Click list calls the handler.</summary>
    static GameObject Clicks(GameObject g, Action handler)
    {
        // onClick holds a single Action, so this assignment replaces any earlier handler, and Tap
        // invokes it directly.
        g.AddComponent<Button>().onClick = handler;
        return g;
    }

    /// <summary>Gives g an Event Trigger that calls down on pointer down and up on pointer up.</summary>
    static GameObject Holds(GameObject g, Action down, Action up)
    {
        EventTrigger trigger = g.AddComponent<EventTrigger>();
        trigger.pointerDown = down;
        trigger.pointerUp = up;
        return g;
    }

    static void MainMenu()
    {
        MainMenuScript m = Add<MainMenuScript>("MainMenuScript");
        // No field of the script refers to these sound objects; they exist under these names only.
        Add<AudioSource>("ButtonSound");
        Add<AudioSource>("PurchaseSound");
        // The ad object is static, so these addresses remain set after later scene loads.
        ConsoliAds.Instance.moreFunURL = "https://example.com/more-games";
        ConsoliAds.Instance.rateUsURL = "https://example.com/rate-us";

        m.MainMenu = Obj("MainMenu");
        // RedLight starts shown and the yellow and green lights hidden; all three sit under
        // MainMenu, so hiding MainMenu hides them too.
        m.RedLight = Obj("RedLight", m.MainMenu);
        m.YellowLight = Obj("YellowLight", m.MainMenu, false);
        m.GreenLight = Obj("GreenLight", m.MainMenu, false);
        m.RemoveAdsTZ = Clicks(Obj("RemoveAdsTZ", m.MainMenu), m.BuyRemoveAds);
        Clicks(Obj("Play", m.MainMenu), m.Play_Button);
        Clicks(Obj("More", m.MainMenu), m.More);
        Clicks(Obj("RateUs", m.MainMenu), m.RateUs);
        Clicks(Obj("Restore", m.MainMenu), m.RestorPurchases);
        // CoinsText is kept as an object, while RestoreMessagetext below is kept as its Text
        // component.
        m.CoinsText = Add<Text>("CoinsText").gameObject;
        // The dialog starts hidden, so RestoreOK inside it cannot be tapped until the script shows
        // the dialog.
        m.RestoreMessageDialog = Obj("RestoreMessageDialog", null, false);
        m.RestoreMessagetext = Add<Text>("RestoreMessagetext", m.RestoreMessageDialog);
        Clicks(Obj("RestoreOK", m.RestoreMessageDialog), m.RestoreMessageOK);
        m.LoadingPanal = Obj("LoadingPanal", null, false);

        m.ModeSelection = Obj("ModeSelection", null, false);
        // The two mode buttons pass 1 and 2 to the same handler.
        Clicks(Obj("Mode1", m.ModeSelection), () => m.Mode_Button(1));
        m.Relaxmode = Clicks(Obj("Relaxmode", m.ModeSelection), () => m.Mode_Button(2));
        Clicks(Obj("ModeBack", m.ModeSelection), m.Back_Button_Mode_To_Menu);

        m.carSelection = Obj("carSelection", null, false);
        m.carSelectionPanal = Obj("carSelectionPanal", null, false);
        // Five prices pair with the five CarSelect objects; the first costs 0 and is the only one
        // shown at the start.
        m.CarPrices = new int[] { 0, 300, 600, 900, 1200 };
        m.CarsSelect = new GameObject[5];
        for (int i = 0; i < 5; i++)
            m.CarsSelect[i] = Obj("CarSelect" + i, m.carSelection, i == 0);
        m.next = Clicks(Obj("next", m.carSelectionPanal), m.carChange);
        // back starts hidden while next and the other panel buttons start shown, though the whole
        // panel is hidden until the script shows it.
        m.back = Clicks(Obj("back", m.carSelectionPanal, false), m.carChangeBack);
        m.BuyButton = Clicks(Obj("BuyButton", m.carSelectionPanal), m.buyButton);
        m.OKButtonInCarSelect = Clicks(Obj("OKButtonInCarSelect", m.carSelectionPanal), m.CarSelcted);
        m.carPricePanal = Obj("carPricePanal", m.carSelectionPanal, false);
        m.CarPriceText = Add<Text>("CarPriceText", m.carPricePanal).gameObject;

        m.LevelSelection = Obj("LevelSelection", null, false);
        m.Levels = new GameObject[20];
        m.Stars = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            // The copy gives each lambda its own index; capturing i would give every button the
            // loop's final value of 20. Button Level5 passes 4.
            int level = i;
            m.Levels[i] = Clicks(Obj("Level" + (i + 1), m.LevelSelection), () => m.Level_selection(level));
            // Every level button starts not interactable, so a tap on it fails until the script
            // enables it.
            m.Levels[i].GetComponent<Button>().interactable = false;
            m.Stars[i] = Obj("Stars" + (i + 1), m.LevelSelection);
            for (int s = 1; s <= 3; s++)
                Obj("Star" + s, m.Stars[i], false);
        }
        Clicks(Obj("LevelBack", m.LevelSelection), m.Back_Button_LevelSelection_To_Mode);
    }

    static void GamePlay()
    {
        GamePlayScript g = Add<GamePlayScript>("GamePlayScript");
        Add<AudioSource>("ButtonSound");
        Add<AudioSource>("RingSound");
        Add<AudioSource>("TICTOC");

        // All three panels start hidden.
        g.PausePanal = Obj("PausePanal", null, false);
        g.LevelCompleted = Obj("LevelCompleted", null, false);
        g.TotaleBonus = Add<Text>("TotaleBonus", g.LevelCompleted).gameObject;
        g.StarsBouns = Obj("StarsBouns", g.LevelCompleted);
        Clicks(Obj("Next", g.LevelCompleted), g.NextLevel_Button);
        g.LevelFailed = Obj("LevelFailed", null, false);
        Clicks(Obj("Resume", g.PausePanal), g.Resume_Button);
        // Restart and Home appear once per panel with the same handlers; of the three copies, Find
        // picks one that is active, and only a shown copy can be tapped.
        foreach (GameObject panel in new GameObject[] { g.PausePanal, g.LevelCompleted, g.LevelFailed })
        {
            Clicks(Obj("Restart", panel), g.Restart_Button);
            Clicks(Obj("Home", panel), g.Home_Button);
        }
        // MainMenu also builds a LoadingPanal, but only one scene's objects exist at a time.
        g.LoadingPanal = Obj("LoadingPanal", null, false);
        g.ObjectivePlanal = Obj("ObjectivePlanal", null, false);
        g.ObjectiveText = Add<Text>("ObjectiveText", g.ObjectivePlanal);
        Clicks(Obj("ObjectiveOK", g.ObjectivePlanal), g.ObjectiveOK);
        g.TutorialPanal = Obj("TutorialPanal", null, false);
        Clicks(Obj("TutorialNext", g.TutorialPanal), g.TutorialNext);
        g.Tutorial = new GameObject[4];
        // Only Tutorial1 starts shown.
        for (int i = 0; i < 4; i++)
            g.Tutorial[i] = Obj("Tutorial" + (i + 1), g.TutorialPanal, i == 0);
        g.GamePlayButons = Obj("GamePlayButons");
        Clicks(Obj("Pause", g.GamePlayButons), g.Pause_Button);
        Clicks(Obj("SeatBelt", g.GamePlayButons), g.SeatBelt);
        Clicks(Obj("Wippers", g.GamePlayButons), g.Wippers);
        Clicks(Obj("CarFly", g.GamePlayButons), g.Car_Fly);
        // MyText starts hidden at top level; every car's trigger check also gets it as
        // IndicatorMessage.
        g.MyText = Add<Text>("MyText", null, false);
        g.WipersText = Add<Text>("WipersText", g.GamePlayButons);
        g.XP = Add<Text>("XP");
        g.StarsPanal = Obj("StarsPanal");

        g.carsCanvas = Obj("carsCanvas");
        g.carsCanvas.AddComponent<RCC_DashboardInputs>();
        g.RccUIGas = Add<RCC_UIController>("Gas", g.carsCanvas);
        g.RccUICTLeft = Add<RCC_UIController>("SteerLeft", g.carsCanvas);
        g.RccUICTRight = Add<RCC_UIController>("SteerRight", g.carsCanvas);
        // Both steering controls call the same down and up handlers, whichever side is pressed.
        Holds(g.RccUICTLeft.gameObject, g.IsClickedDown, g.IsClikedUp);
        Holds(g.RccUICTRight.gameObject, g.IsClickedDown, g.IsClikedUp);
        g.IndicatorLeft = Add<RCC_UIDashboardButton>("IndicatorLeft", g.carsCanvas);
        g.IndicatorRight = Add<RCC_UIDashboardButton>("IndicatorRight", g.carsCanvas);
        // Only the right indicator sets side; the left keeps the field's default value.
        g.IndicatorRight.side = RCC_UIDashboardButton.Side.Right;
        // Each indicator becomes a button whose click calls its own OnClicked.
        Clicks(g.IndicatorLeft.gameObject, g.IndicatorLeft.OnClicked);
        Clicks(g.IndicatorRight.gameObject, g.IndicatorRight.OnClicked);

        g.timePanal = Obj("timePanal");
        TimeScriptStandard timer = g.timePanal.AddComponent<TimeScriptStandard>();
        timer.timeText = Add<Text>("TimeText", g.timePanal);
        timer.TimeTextRem = Add<Text>("TimeTextRem", g.timePanal);
        // The timer and the game script refer to each other: GamePlayHandler here, Leveltime
        // below.
        timer.GamePlayHandler = g;
        // 8:28:00 against the limit of 8:29:59 leaves about two minutes.
        timer.Hours = 8;
        timer.Minutes = 28;
        g.Leveltime = timer;

        g.carsCamera = Obj("carsCamera");
        g.carsCamera.AddComponent<RCC_Camera>();
        // The camera object carries the shake component whose object each car's check receives as
        // cameraShake.
        g.carsCamera.AddComponent<cameraShake>();
        g.sky = new Material[] { new Material("DaySky"), new Material("CloudySky") };

        g.Levels = new GameObject[20];
        GameObject[] points = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            g.Levels[i] = Obj("Level" + (i + 1), null, false);
            // Each level's spawn point sits 100 units further along x: Level1 at 0, Level20 at
            // 1900.
            Obj("Spown", g.Levels[i]).transform.position = new Vector3(i * 100, 0, 0);
            points[i] = Obj("Points", g.Levels[i]);
            // Only Level1 to Level6 (i 0 to 5) and Level13 to Level18 (i 12 to 17) get three
            // trigger rings; the other Points objects stay empty.
            if (i <= 5 || (i >= 12 && i <= 17))
                for (int r = 1; r <= 3; r++)
                    Add<BoxCollider>("Ring" + r, points[i]).isTrigger = true;
        }
        // Level numbers are 1-based here, so n = 7 places parkingCar7 and ParkingBus7 under
        // Levels[6].
        foreach (int n in new int[] { 7, 8, 9, 10, 11, 12, 19, 20 })
            foreach (string kind in new string[] { "parkingCar", "ParkingBus" })
            {
                OnTriggerSTAY spot = Add<OnTriggerSTAY>(kind + n, g.Levels[n - 1]);
                spot.gameObject.AddComponent<BoxCollider>().isTrigger = true;
                // Each spot's progress bar starts hidden inside the spot.
                spot.parkingS = Add<Slider>("ParkingBar", spot.gameObject, false);
                spot.GPS = g;
                // GetField sees public fields only, so GamePlayScript needs a public field of each
                // built name, from parkingCar7 to ParkingBus20.
                typeof(GamePlayScript).GetField(kind + n).SetValue(g, spot.gameObject);
            }

        g.cars = new GameObject[5];
        g.Rain = new GameObject[5];
        g.Staright = new GameObject[5];
        g.Reverse = new GameObject[5];
        g.Parallel = new GameObject[5];
        for (int c = 0; c < 5; c++)
        {
            // All five cars start hidden; they carry a controller, body, collider and trigger
            // check.
            g.cars[c] = Obj("Car" + c, null, false);
            g.cars[c].AddComponent<RCC_CarControllerV3>();
            g.cars[c].AddComponent<Rigidbody>();
            g.cars[c].AddComponent<BoxCollider>();
            OnTriggerEnterCheck check = g.cars[c].AddComponent<OnTriggerEnterCheck>();
            // Every car gets the whole array of 20 Points objects, not only its own level's.
            check.Points = points;
            check.GPS = g;
            check.cameraShake = g.carsCamera;
            check.IndicatorMessage = g.MyText;
            g.Rain[c] = Obj("Rain", g.cars[c], false);
            // The Staright, Reverse and Parallel child colliders start hidden, as does Rain.
            g.Staright[c] = Add<BoxCollider>("Straight", g.cars[c], false).gameObject;
            g.Reverse[c] = Add<BoxCollider>("Reverse", g.cars[c], false).gameObject;
            g.Parallel[c] = Add<BoxCollider>("Parallel", g.cars[c], false).gameObject;
        }

        // The wall carries the "envi" tag.
        Add<BoxCollider>("Wall").tag = "envi";
        GameObject crossing = Obj("Crossing");
        crossing.AddComponent<PedestrianNode>();
        crossing.AddComponent<Rigidbody>();
        crossing.AddComponent<BoxCollider>();
        crossing.AddComponent<PedestrianVehicleCheckTrigger>();
        Add<BoxCollider>("TrafficCar").gameObject.AddComponent<TrafficSystemVehicle>();
        GameObject destination = Obj("Destination");
        // The arrow points at a Destination placed at (100, 0, 100).
        destination.transform.position = new Vector3(100, 0, 100);
        Add<ArrowCheck>("Arrow").target = destination.transform;
        Add<ToolTip>("ToolTip");
        Add<LevelManager>("LevelManager");
    }

    static void Flight()
    {
        GameObject heli = Obj("Helicopter");
        heli.AddComponent<Rigidbody>();
        // The four model objects are children of the helicopter and all start shown.
        futuristichelicopterarbaz models = heli.AddComponent<futuristichelicopterarbaz>();
        models.car1 = Obj("Model1", heli);
        models.car2 = Obj("Model2", heli);
        models.car3 = Obj("Model3", heli);
        models.car4 = Obj("Model4", heli);

        accelerometerwithtilt a = heli.AddComponent<accelerometerwithtilt>();
        a.IsOnGround = true;
        a.TurnFactor = 1;
        a.turnSpeed = 1;
        a.maxTilt = 5;
        a.maxTurnLean = 10;
        a.LerpTime = 0.1f;
        a.newforwardForce = 1;
        a.moving_velocity = 10;
        a.ResetValue = 0.1f;
        a.speedImage = Add<Image>("SpeedImage");
        // Only StartEngineButton starts shown; the take-off, race, brake, pause and camera buttons
        // and the Throttle start hidden, so commands on them fail until a script shows them.
        a.startEngineButton = Clicks(Obj("StartEngineButton"), a.StartEngineClicked);
        a.TakeOffButton = Clicks(Obj("TakeOffButton", null, false), a.TakeOff);
        a.RaceButton = Holds(Obj("RaceButton", null, false), a.RaceButtonPressed, a.RaceButtonReleased);
        a.BrakeButton = Holds(Obj("BrakeButton", null, false), a.BrakeButtonPressed, a.BrakeButtonReleased);
        a.PauseButton = Obj("PauseButton", null, false);
        a.SwitchCamButton = Obj("SwitchCamButton", null, false);
        a.Throttle = Obj("Throttle", null, false);
        // The slider sits inside the hidden Throttle and runs from -1; its value change ignores
        // the new value and calls SliderValChange.
        a.UpDownSlider = Add<Slider>("UpDownSlider", a.Throttle);
        a.UpDownSlider.minValue = -1;
        a.UpDownSlider.onValueChanged = v => a.SliderValChange();
        // No down handler is given; releasing the slider calls OnSliderUp.
        Holds(a.UpDownSlider.gameObject, null, a.OnSliderUp);
        a.SpeedBar = Obj("SpeedBar");
        a.NosParticle = Obj("NosParticle", heli, false);
        a.Car_contols = Obj("Car_contols");
        // SwitchControls and Tilt sit inside Car_contols, which starts shown.
        Clicks(Obj("SwitchControls", a.Car_contols), a.SwitchControls);
        tilting tilt = heli.AddComponent<tilting>();
        // The tilt component starts with its joystick hidden.
        tilt.joystick = Obj("Joystick", null, false);
        Clicks(Obj("Tilt", a.Car_contols), tilt.switchtilt);

        GameObject car = Obj("FlyingCar");
        car.AddComponent<Rigidbody>();
        fly f = car.AddComponent<fly>();
        f.Fuel_faild = Obj("Fuel_faild", null, false);
        // The fuel-out sound is a clip identified by name alone.
        f.sound = new AudioClip { name = "FuelOut" };
        f.life = Add<Slider>("Fuel");
        // Pressing FlyButton calls Fly and releasing it calls Fly2.
        Holds(Obj("FlyButton"), f.Fly, f.Fly2);
    }
}
