/*
 * Starts levels through Drive with a level index and optional car and game mode, moves time on
 * with Engine.Wait and Engine.Frame, and sends trigger and collision messages with Touch and
 * Engine.Collide. It then checks the gameplay script's effects on scene objects, the XP total, the
 * on-screen texts, PlayerPrefs and the ad requests ConsoliAds records. The tests in this class pin
 * down exact strings, including their spacing and typos, and exact numbers such as pass marks,
 * time limits and paused time scales. A change to any of these values in the gameplay scripts
 * fails a test here.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : GameTest
{
    /// <summary>
    /// The level's car controllers are named by index, so Car(1) is the controller on "Car1". The
    /// default of 0 matches Drive's default car.
    /// </summary>
    static RCC_CarControllerV3 Car(int car = 0)
    {
        return Get<RCC_CarControllerV3>("Car" + car);
    }

    /// <summary>
    /// Reads the single message line that every XP award and penalty writes to.
    /// </summary>
    static string Message()
    {
        return Get<Text>("MyText").text;
    }

    [Fact]
    public void A_level_starts_with_its_car_camera_sky_rain_objective_and_spawn_then_loading_then_objective()
    {
        // Level index 1 is the scene object "Level2": the index is zero-based and the object names
        // are one-based.
        Drive(1, car: 1);
        Assert.True(Obj("Car1").activeSelf);
        Assert.False(Obj("Car0").activeSelf);
        Assert.Same(Car(1), Get<RCC_DashboardInputs>("carsCanvas").currentCarController);
        RCC_Camera camera = Get<RCC_Camera>("carsCamera");
        Assert.Same(Obj("Car1").transform, camera.playerCar);
        Assert.Equal(12, camera.distance);
        Assert.Equal(3, camera.height);
        Assert.True(Obj("Level2").activeSelf);
        Assert.Equal("CloudySky", RenderSettings.skybox.name);
        Assert.True(Obj("Car1").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("Collect 300XP before reaching the destination", Get<Text>("ObjectiveText").text);
        Assert.Equal(Obj("Spown").transform.position.x, Obj("Car1").transform.position.x);
        Assert.Equal(100, Obj("Car1").transform.position.x);
        Assert.True(Obj("timePanal").activeSelf);
        Assert.True(Obj("LoadingPanal").activeSelf);
        Assert.False(Obj("ObjectivePlanal").activeSelf);
        // The loading panel stays up for the first 3 seconds, and the objective panel only appears
        // after it.
        Engine.Wait(3);
        Assert.False(Obj("LoadingPanal").activeSelf);
        Assert.True(Obj("ObjectivePlanal").activeSelf);
        Assert.Equal(new[] { "banner 1" }, ConsoliAds.Instance.requests);
    }

    [Theory]
    [InlineData(4, "ParkingBus7", "parkingCar7")]
    [InlineData(2, "parkingCar7", "ParkingBus7")]
    public void A_parking_level_shows_the_bay_that_fits_the_car(int car, string shown, string hidden)
    {
        // Car 4 gets the bus bay and car 2 the car bay, and the straight bay trigger is active in
        // both cases.
        Drive(6, car);
        Assert.True(Obj(shown).activeSelf);
        Assert.False(Obj(hidden).activeSelf);
        Assert.True(Obj("Straight").activeInHierarchy);
    }

    [Fact]
    public void Game_mode_2_has_no_timer()
    {
        Drive(0, mode: 2);
        Assert.False(Obj("timePanal").activeSelf);
        Assert.False(Obj("StarsPanal").activeSelf);
        // 125 seconds is past the 2-minute limit that level 0 has in timed mode, so a missing
        // failure here shows that no countdown runs.
        Engine.Wait(125);
        Assert.False(Obj("LevelFailed").activeSelf);
    }

    [Fact]
    public void Objective_then_three_tutorial_pages_then_driving()
    {
        GamePlayScript g = Drive(0);
        // The objective panel only appears after the 3-second loading panel, so ObjectiveOK is
        // called after that.
        Engine.Wait(3);
        g.ObjectiveOK();
        Assert.False(Obj("ObjectivePlanal").activeSelf);
        Assert.True(Obj("TutorialPanal").activeSelf);
        g.TutorialNext();
        Assert.False(Obj("Tutorial1").activeSelf);
        Assert.True(Obj("Tutorial2").activeSelf);
        g.TutorialNext();
        Assert.True(Obj("TutorialPanal").activeSelf);
        // The third TutorialNext shows Tutorial4 and closes the panel in the same call, which
        // hands control to the driving buttons.
        g.TutorialNext();
        Assert.True(Obj("Tutorial4").activeSelf);
        Assert.False(Obj("TutorialPanal").activeSelf);
        Assert.True(Obj("carsCanvas").activeSelf);
        Assert.True(Obj("GamePlayButons").activeSelf);
    }

    [Theory]
    [InlineData(10, 20, "20XP awarded")]
    [InlineData(25, -20, "Late seatbelt  -20XP")]
    [InlineData(17, 0, "Seatbelt is off")]
    public void Seatbelt_by_speed(float speed, int xp, string message)
    {
        // The three speeds give three outcomes: 10 earns 20, 25 costs 20 as a late seatbelt, and
        // 17 leaves the belt off with no change. Note the double space in "Late seatbelt  -20XP".
        GamePlayScript g = Drive(0);
        Car().speed = speed;
        g.SeatBelt();
        Assert.Equal(xp, XP);
        Assert.Equal(message, Message());
        Assert.Equal(" XP: " + xp, Get<Text>("XP").text);
    }

    [Fact]
    public void Seatbelt_rewards_once_and_gas_without_it_costs_20_once()
    {
        GamePlayScript g = Drive(0);
        // Pressing three times toggles the belt on, off and on again, yet XP ends at 20, so the
        // reward is paid only once.
        g.SeatBelt();
        g.SeatBelt();
        g.SeatBelt();
        Assert.Equal("Seatbelt on", Message());
        Assert.Equal(20, XP);
        g.SeatBelt();
        Get<RCC_UIController>("Gas").pressing = true;
        // The fourth press turns the belt off, and 0.1 s of held gas takes the 20 back to 0. The
        // message keeps its trailing space.
        Engine.Wait(0.1f);
        Assert.Equal(0, XP);
        Assert.Equal("No seatbelt -20XP ", Message());
    }

    [Fact]
    public void Wipers_reward_once_in_rain_and_are_not_needed_without_it()
    {
        GamePlayScript g = Drive(1);
        // Level 1 has rain, so the first wiper press earns 20. The second press earns nothing and
        // only reports that the wipers are on.
        g.Wippers();
        Assert.Equal(20, XP);
        g.Wippers();
        Assert.Equal(20, XP);
        Assert.Equal("Wipers already on", Message());
        Get<RCC_UIController>("Gas").pressing = true;
        // With the wipers on but no seatbelt, held gas costs 20, which brings XP from 20 to 0.
        Engine.Wait(1.5f);
        Assert.Equal(0, XP);
        Assert.Equal("No seatbelt -20XP ", Message());

        g = Drive(0);
        // Level 0 has no rain, so the wipers earn nothing there.
        g.Wippers();
        Assert.Equal(0, XP);
        Assert.Equal("No Need for wipers", Message());
    }

    [Fact]
    public void Driving_in_rain_without_wipers_costs_20()
    {
        GamePlayScript g = Drive(1);
        g.SeatBelt();
        Get<RCC_UIController>("Gas").pressing = true;
        // The seatbelt's 20 is already gone after 0.5 s of gas in the rain without wipers. The
        // message is read a second later, and it names the wipers.
        Engine.Wait(0.5f);
        Assert.Equal(0, XP);
        Engine.Wait(1);
        Assert.Equal("No Wipers -20XP ", Message());
    }

    [Theory]
    [InlineData("IndicatorLeft", -1, "Indicator Used 30Xp", 30)]
    [InlineData("IndicatorRight", 1, "Indicator Used 30Xp", 30)]
    [InlineData("IndicatorRight", -1, "Wrong Indicator -30Xp", -30)]
    [InlineData("IndicatorRight IndicatorLeft", 1, "Wrong Indicator -30Xp", -30)]
    [InlineData(null, -1, "No Indicator", 0)]
    public void Turning_at_speed_scores_the_indicator(string taps, float steer, string message, int xp)
    {
        GamePlayScript g = Drive(0);
        // Each tap goes through the dashboard button, which turns the other side off. In
        // "IndicatorRight IndicatorLeft", right goes on and then left goes on and right off, so
        // steering right (+1) scores as the wrong indicator at -30.
        foreach (string indicator in (taps ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
            Get<RCC_UIDashboardButton>(indicator).OnClicked();
        Car().speed = 30;
        Car().steerInput = steer;
        g.IsClickedDown();
        g.IsClikedUp();
        g.IsClickedDown();
        // One frame runs after the presses so that the scoring can happen before the message is
        // read.
        Engine.Frame();
        Assert.Equal(message, Message());
        Assert.Equal(xp, XP);
    }

    [Fact]
    public void Rings_count_only_in_order_and_the_last_one_judges_the_pass_mark()
    {
        GamePlayScript g = Drive(0);
        // 250 is level 0's pass mark: here it completes the level, and 249 fails it in
        // Missing_the_pass_mark_fails_the_level.
        XP = 250;
        // Ring2 before Ring1 is out of order and is ignored, so it stays active.
        Touch("OnTriggerEnter", "Car0", "Ring2");
        Assert.True(Obj("Ring2").activeSelf);
        Touch("OnTriggerEnter", "Car0", "Ring1");
        Assert.False(Obj("Ring1").activeSelf);
        Assert.True(Get<AudioSource>("RingSound").isPlaying);
        Touch("OnTriggerEnter", "Car0", "Ring2");
        Touch("OnTriggerEnter", "Car0", "Ring3");
        // The result dialog appears about a second after the last ring.
        Engine.Wait(1);
        Assert.True(Obj("LevelCompleted").activeSelf);
        Assert.False(Obj("LevelFailed").activeSelf);
    }

    [Fact]
    public void A_crash_costs_50_and_shakes_the_camera_then_it_rests()
    {
        Drive(0);
        // A crash costs exactly 50, so XP goes from 0 to -50.
        Assert.True(Engine.Collide(Obj("Car0"), Obj("Wall")));
        Assert.Equal(-50, XP);
        Assert.Equal("Crashed -50Xp", Message());
        Assert.Equal(" XP: -50", Get<Text>("XP").text);
        Assert.Equal(0.3f, Get<cameraShake>("carsCamera").shakeDuration);
        Engine.Frame();
        // One frame of the 0.3 s shake moves the camera off its rest position. After 0.4 s it is
        // back at exactly zero.
        Assert.NotEqual(0, Obj("carsCamera").transform.localPosition.magnitude);
        Engine.Wait(0.4f);
        Assert.Equal(0, Obj("carsCamera").transform.localPosition.magnitude);
    }

    [Fact]
    public void Staying_in_the_bay_fills_the_bar_leaving_resets_it_and_a_full_bar_judges_the_pass_mark()
    {
        Drive(6);
        XP = 800;
        // The asserted values show 0.003 per stay, so 100 stays give 0.3. Leaving the bay hides
        // the bar, and the next single stay starts again at 0.003.
        Touch("OnTriggerStay", "parkingCar7", "Straight", 100);
        Assert.True(Obj("ParkingBar").activeSelf);
        Assert.Equal(0.3f, Get<Slider>("ParkingBar").value, 3);
        Touch("OnTriggerExit", "parkingCar7", "Straight");
        Assert.False(Obj("ParkingBar").activeSelf);
        Touch("OnTriggerStay", "parkingCar7", "Straight");
        Assert.Equal(0.003f, Get<Slider>("ParkingBar").value, 4);
        // 340 more stays pass the full bar. At level 6's pass mark of 800 XP this completes the
        // level.
        Touch("OnTriggerStay", "parkingCar7", "Straight", 340);
        Engine.Wait(1);
        Assert.True(Obj("LevelCompleted").activeSelf);
    }

    [Fact]
    public void Parking_on_a_level_without_a_pass_mark_shows_no_dialog()
    {
        Drive(6);
        // Selectedlevel is changed after the level has started. Level 12 has no pass mark, so a
        // full bar opens neither dialog.
        PlayerPrefs.SetInt("Selectedlevel", 12);
        Touch("OnTriggerStay", "parkingCar7", "Straight", 340);
        Engine.Wait(1.1f);
        Assert.False(Obj("LevelCompleted").activeSelf);
        Assert.False(Obj("LevelFailed").activeSelf);
    }

    [Fact]
    public void The_timer_counts_down_turns_red_and_ticks_in_the_last_30_s_and_fails_the_level_at_zero()
    {
        Drive(0);
        Text left = Get<Text>("TimeTextRem");
        Engine.Wait(1);
        // Level 0 allows 2 minutes: after one second the remaining time reads "01:59", while
        // TimeText shows a clock time.
        Assert.Equal("01:59", left.text);
        Assert.Equal("08:28:01", Get<Text>("TimeText").text);
        TimeScriptStandard timer = Get<TimeScriptStandard>("timePanal");
        // The 3 seconds spent stopped are not taken off the remaining time, which is why it reads
        // 01:09 and not 01:06 after the next 49.1 s.
        timer.stop = true;
        Engine.Wait(3);
        timer.stop = false;
        Engine.Wait(1.1f);
        Assert.Equal("08:28:03", Get<Text>("TimeText").text);
        Engine.Wait(48);
        Assert.Equal("01:09", left.text);
        // The text is still white above 30 seconds left. By 00:29 it is red and the ticking sound
        // plays.
        Assert.Equal(Color.white, left.color);
        Engine.Wait(39);
        Assert.Equal("00:29", left.text);
        Assert.Equal(Color.red, left.color);
        Assert.True(Get<AudioSource>("TICTOC").isPlaying);
        Engine.Wait(29);
        Assert.False(Get<AudioSource>("TICTOC").isPlaying);
        Assert.False(Obj("LevelFailed").activeSelf);
        Engine.Wait(1);
        // The level fails one second after the count reaches zero, and the text then reads "0:0"
        // without the two-digit padding.
        Assert.True(Obj("LevelFailed").activeSelf);
        Assert.Equal("0:0", left.text);
    }

    [Fact]
    public void Level_5_has_its_own_longer_limit()
    {
        Drive(5);
        Engine.Wait(1);
        // Level 5 reads 32:59 after one second, so its limit is 33 minutes, and 130 s pass without
        // failing.
        Assert.Equal("32:59", Get<Text>("TimeTextRem").text);
        Engine.Wait(130);
        Assert.False(Obj("LevelFailed").activeSelf);
    }

    [Fact]
    public void Level_complete_pays_unlocks_saves_stars_counts_and_shows_the_dialog()
    {
        PlayerPrefs.SetInt("Coins", 10);
        PlayerPrefs.SetInt("Unlocked_levels", 2);
        GamePlayScript g = Drive(2);
        g.LevelComleted_Dialog();
        // Coins go from 10 to 85, a bonus of 75, which matches the "Totle Bonus" text with its
        // spacing. Level index 2 saves its stars under "Level3Stars" and raises the unlocked
        // levels from 2 to 3.
        Assert.Equal(85, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(3, PlayerPrefs.GetInt("Unlocked_levels"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level3Stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsCount"));
        Assert.Equal("Totle Bonus       75", Get<Text>("TotaleBonus").text);
        Assert.False(Obj("carsCanvas").activeSelf);
        Assert.Contains("interstitial 2", ConsoliAds.Instance.requests);
        Engine.Wait(1);
        Assert.True(Obj("LevelCompleted").activeSelf);
        // The dialogs set the time scale to 0.0000001, ten times smaller than the 0.000001 that
        // Pause sets.
        Assert.Equal(0.0000001f, Time.timeScale);
    }

    [Fact]
    public void Clearing_a_level_below_the_highest_unlocked_does_not_unlock()
    {
        PlayerPrefs.SetInt("Unlocked_levels", 5);
        Drive(2).LevelComleted_Dialog();
        // Level index 2 leaves an unlocked count of 5 as it is, so the count is only raised from
        // its current value.
        Assert.Equal(5, PlayerPrefs.GetInt("Unlocked_levels"));
    }

    [Fact]
    public void Missing_the_pass_mark_fails_the_level()
    {
        Drive(0);
        XP = 249;
        Touch("OnTriggerEnter", "Car0", "Ring1");
        Touch("OnTriggerEnter", "Car0", "Ring2");
        Touch("OnTriggerEnter", "Car0", "Ring3");
        // One pass under the mark counts one failure, requests an interstitial and hides the
        // driving canvas.
        Assert.Equal(1, PlayerPrefs.GetInt("FailCount"));
        Assert.Contains("interstitial 2", ConsoliAds.Instance.requests);
        Assert.False(Obj("carsCanvas").activeSelf);
        Engine.Wait(1);
        Assert.True(Obj("LevelFailed").activeSelf);
        Assert.False(Obj("LevelCompleted").activeSelf);
        Assert.Equal(0.0000001f, Time.timeScale);
    }

    [Fact]
    public void Pause_freezes_and_resume_goes_on()
    {
        GamePlayScript g = Drive(0);
        g.Pause_Button();
        Assert.Equal(0.000001f, Time.timeScale);
        Assert.True(Obj("PausePanal").activeSelf);
        Assert.False(Obj("carsCanvas").activeSelf);
        // Pause adds "interstitial 3" after the "banner 1" that the level start made.
        Assert.Equal(new[] { "banner 1", "interstitial 3" }, ConsoliAds.Instance.requests);
        g.Resume_Button();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Obj("PausePanal").activeSelf);
        Assert.True(Obj("carsCanvas").activeSelf);
    }

    [Fact]
    public void Restart_reloads_home_goes_to_the_menu_and_next_plays_the_next_level()
    {
        GamePlayScript g = Drive(0);
        g.Pause_Button();
        g.Restart_Button();
        // The reload takes effect on the next frame, after which a new GamePlayScript is found and
        // the time scale is back at 1.
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(g, Get<GamePlayScript>("GamePlayScript"));

        g = Drive(0);
        g.NextLevel_Button();
        // Next stores the following level index, 0 to 1, and its scene object "Level2" is active
        // two frames later.
        Assert.Equal(1, PlayerPrefs.GetInt("Selectedlevel"));
        Engine.Frame();
        Engine.Frame();
        Assert.True(Obj("Level2").activeSelf);

        Get<GamePlayScript>("GamePlayScript").Home_Button();
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Contains("interstitial 1", ConsoliAds.Instance.requests);
    }

    [Fact]
    public void Next_on_the_last_level_goes_home_and_takes_one_off_the_unlocked_levels()
    {
        PlayerPrefs.SetInt("Unlocked_levels", 20);
        // On level index 19, Next goes to the main menu and lowers Unlocked_levels from 20 to 19.
        Drive(19).NextLevel_Button();
        Engine.Frame();
        Assert.Equal(19, PlayerPrefs.GetInt("Unlocked_levels"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Pedestrians_wait_while_a_vehicle_is_in_the_crossing()
    {
        Drive(0);
        PedestrianNode node = Get<PedestrianNode>("Crossing");
        Touch("OnTriggerEnter", "Crossing", "TrafficCar");
        Assert.True(node.m_waitAtNode);
        // The player's car leaving does not release the crossing: only the traffic vehicle's exit
        // clears the wait.
        Touch("OnTriggerExit", "Crossing", "Car0");
        Assert.True(node.m_waitAtNode);
        Touch("OnTriggerExit", "Crossing", "TrafficCar");
        Assert.False(node.m_waitAtNode);
    }

    [Fact]
    public void The_arrow_points_at_its_target()
    {
        Drive(0);
        // The arrow's yaw toward its target is 45 degrees, compared to 3 decimals.
        Assert.Equal(45, Obj("Arrow").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void The_tooltip_is_hidden_at_start()
    {
        Drive(0);
        Assert.False(Obj("ToolTip").activeSelf);
    }
}
