/*
 * Tests of the flight scene that drive its scripts' public handlers directly and then advance the
 * host engine by frames or seconds, checking scene loading, take-off force, tilt steering, the
 * throttle slider, boost and brake, the tilt and joystick switch, and the fuel tank. Each test
 * starts from the reset state that GameTest gives.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : GameTest
{
    /// <summary>
    /// Loads scene 2, starts the engine and takes off, then runs one frame so that per-frame code
    /// runs in the airborne state before the caller checks anything.
    /// </summary>
    static accelerometerwithtilt TakenOff()
    {
        Load(2);
        accelerometerwithtilt a = Get<accelerometerwithtilt>("Helicopter");
        a.StartEngineClicked();
        a.TakeOff();
        Engine.Frame();
        return a;
    }

    /// <summary>
    /// The data shows that saved cars 0 and 1 both show Model1, while car 4 shows Model4.
    /// </summary>
    [Theory]
    [InlineData(0, "Model1")]
    [InlineData(1, "Model1")]
    [InlineData(4, "Model4")]
    public void Car_fly_opens_the_flight_scene_with_only_the_model_of_the_saved_car(int car, string shown)
    {
        Drive(0, car).Car_Fly();
        // The first frame after Car_Fly loads the Flight scene and the second runs its start code,
        // which hides the other models.
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("Flight", Application.loadedLevelName);
        foreach (string model in new[] { "Model1", "Model2", "Model3", "Model4" })
            Assert.Equal(model == shown, Obj(model).activeSelf);
    }

    [Fact]
    public void Start_engine_then_take_off_and_lift_falls_with_height()
    {
        Load(2);
        accelerometerwithtilt a = Get<accelerometerwithtilt>("Helicopter");
        Rigidbody body = Get<Rigidbody>("Helicopter");
        a.StartEngineClicked();
        Assert.False(Obj("StartEngineButton").activeSelf);
        Assert.True(Obj("TakeOffButton").activeSelf);
        a.TakeOff();
        Assert.Equal(50000, body.addedForce.y);
        Assert.False(a.IsOnGround);
        Assert.True(Obj("RaceButton").activeSelf);
        Assert.True(Obj("BrakeButton").activeSelf);

        // Clearing the force recorded at take-off means the next check sees only what the coming
        // frame adds at height 25, which is 22.5 against the take-off 50000.
        body.addedForce = Vector3.zero;
        Obj("Helicopter").transform.position = new Vector3(0, 25, 0);
        Engine.Frame();
        Assert.Equal(22.5f, body.addedForce.y, 3);
    }

    [Theory]
    [InlineData(-0.2f, 20, 30)]
    [InlineData(0.2f, -30, -20)]
    public void A_tilt_band_holds_the_roll_in_its_window_and_turns(float tilt, float low, float high)
    {
        accelerometerwithtilt a = TakenOff();
        float heading = Obj("Helicopter").transform.eulerAngles.y;
        // A sideways tilt of 0.2 in either direction should give a roll of 20 to 30 degrees with
        // the opposite sign, and a turn value whose sign matches the tilt.
        Input.acceleration = new Vector3(tilt, 0, 0);
        Engine.Wait(1);
        Assert.InRange(a.RotationZ, low, high);
        // Euler angles read back in 0 to 360, so a roll of -25 is compared as (-25 + 360) % 360 =
        // 335.
        Assert.Equal((a.RotationZ + 360) % 360, Obj("Helicopter").transform.eulerAngles.z, 2);
        Assert.InRange(a.TurnVal * System.Math.Sign(tilt), 1f, 1.1f);
        Assert.NotEqual(heading, Obj("Helicopter").transform.eulerAngles.y);
    }

    [Fact]
    public void The_throttle_slider_speeds_up_or_down_and_returns_to_centre()
    {
        accelerometerwithtilt a = TakenOff();
        a.SwitchControls();
        Assert.True(Obj("Throttle").activeSelf);
        Slider slider = Get<Slider>("UpDownSlider");
        // A negative slider value counts as speeding up and a positive one as slowing down; the
        // flag changes as soon as the value is set.
        slider.value = -0.5f;
        Assert.True(a.isSpeedUp);
        Engine.Wait(2);
        Assert.Equal(100, a.EngineForce);
        // After the slider is let go it returns to 0 within 0.2 seconds, and both the reset flag
        // and the speed-up flag are clear by then.
        a.OnSliderUp();
        Engine.Wait(0.2f);
        Assert.Equal(0, slider.value);
        Assert.False(a.ResetSlider);
        Assert.False(a.isSpeedUp);
        slider.value = 0.5f;
        Assert.True(a.isSpeedDown);
        // Two seconds raised the force to 100; here 2.1 seconds bring it down to 0 at the low end.
        Engine.Wait(2.1f);
        Assert.Equal(0, a.EngineForce);
        a.SwitchControls();
        Assert.False(Obj("Throttle").activeSelf);
    }

    [Fact]
    public void Boost_raises_the_speed_to_the_top_and_brake_lowers_it_to_50()
    {
        accelerometerwithtilt a = TakenOff();
        a.RaceButtonPressed();
        Assert.True(Obj("NosParticle").activeSelf);
        // One second of boost reaches the top speed of 500, and one second of braking settles at
        // 50.
        Engine.Wait(1);
        Assert.Equal(500, a.movingSpeed);
        a.RaceButtonReleased();
        Assert.False(Obj("NosParticle").activeSelf);
        a.BrakeButtonPressed();
        Engine.Wait(1);
        Assert.Equal(50, a.movingSpeed);
    }

    [Fact]
    public void Switching_tilt_off_shows_the_joystick_and_back_on_takes_off_from_the_held_tilt()
    {
        Load(2);
        tilting t = Get<tilting>("Helicopter");
        accelerometerwithtilt a = Get<accelerometerwithtilt>("Helicopter");
        t.switchtilt();
        Assert.False(a.enabled);
        Assert.True(Obj("Joystick").activeSelf);
        // The z value of 0.8 held here when tilt is switched back on becomes the resting tilt,
        // defaultZ, which is measured against later.
        Input.acceleration = new Vector3(0, 0.6f, 0.8f);
        t.switchtilt();
        Assert.True(a.enabled);
        Assert.False(Obj("Joystick").activeSelf);
        Assert.Equal(0.8f, a.defaultZ, 3);
        Assert.True(Obj("RaceButton").activeSelf);
    }

    [Fact]
    public void Holding_fly_lifts_on_fuel_and_an_empty_tank_shows_the_message_and_freezes_the_game()
    {
        Load(2);
        fly f = Get<fly>("FlyingCar");
        Rigidbody body = Get<Rigidbody>("FlyingCar");
        Slider fuel = Get<Slider>("Fuel");
        // The tank starts at 300 and drops 3 over the first second and 3 more over the next 1.1
        // seconds.
        Assert.Equal(300, fuel.value);
        f.Fly();
        Engine.Frame();
        Assert.False(body.useGravity);
        Assert.Equal(150, body.addedForce.y);
        Engine.Wait(1);
        Assert.Equal(297, fuel.value);
        Engine.Wait(1.1f);
        Assert.Equal(294, fuel.value);
        Assert.False(Obj("Fuel_faild").activeSelf);
        // 101 more seconds would use more than the 294 left, yet the value reads 0 and not below;
        // the empty tank sets the time scale to 0 and plays the fuel-out clip exactly once.
        Engine.Wait(101);
        Assert.Equal(0, fuel.value);
        Assert.True(Obj("Fuel_faild").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Single(Engine.Lines, l => l == "PlayClipAtPoint FuelOut");
        // Fly2 ends the climb and turns gravity back on in the next frame.
        f.Fly2();
        Engine.Frame();
        Assert.True(body.useGravity);
    }
}
