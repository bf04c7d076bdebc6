/*
 * Flies a rigidbody from device tilt or an on-screen slider, with button handlers for engine
 * start, take-off, boost and brake. Take-off gives an upward push and turns on FixedUpdate's lift,
 * which fades as height nears EffectiveHeight. A coroutine then ramps movingSpeed, and
 * DroneMovementHandler turns that into forward force. Each frame, Update first sets orientation
 * from accelerometer angles in InputAccelerometer, then applies bank and yaw steps chosen by tilt
 * bands, and finally eases the slider back to zero after release. The isThrottle flag decides
 * whether pitch follows the slider or the device z axis, measured against the baseline from
 * SetDefaultY.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class accelerometerwithtilt : MonoBehaviour
{
    /// <summary>
    /// Base yaw torque per unit mass for the turn flags, reduced by the size of hMove.y.
    /// </summary>
    public float turnForcePercent = 1.3f;
    /// <summary>
    /// Bank angle in degrees that the tilt bands write into the transform's z rotation. It steps
    /// toward a band's range and drifts back by 1 a frame when neither side flag is set.
    /// </summary>
    public float RotationZ;
    /// <summary>
    /// While true, lift, forward and backward force, banking, torque turns and accelerometer
    /// steering are all skipped. StartMovingDrone clears it.
    /// </summary>
    public bool IsOnGround;
    public bool isForward;
    public bool isBackwards;
    public bool isUpPressed;
    public bool isDownPressed;
    /// <summary>
    /// Set by OnSliderUp and cleared by ResetSliderFunc once the slider reaches exactly zero.
    /// </summary>
    public bool ResetSlider;
    /// <summary>
    /// Amount the slider moves toward zero each frame during a reset. It is also the band around
    /// zero that snaps straight to 0.
    /// </summary>
    public float ResetValue;
    bool isThrottle;
    public Image speedImage;
    public bool isSpeedUp;
    public bool isSpeedDown;
    public bool isTurnLeft;
    public bool isTurnRight;
    public bool isRightPressed;
    public bool isLeftPressed;
    public bool RotateRight;
    public bool RotateLeft;
    public float UpDownRotationFactor;
    /// <summary>
    /// Height at which lift and descent force both fall to zero.
    /// </summary>
    public float EffectiveHeight = 100.0f;
    /// <summary>
    /// Lift acceleration at ground level, multiplied by mass. The slider flags move it by 1 a
    /// frame, with a floor of 0 and no increase once it reaches 100.
    /// </summary>
    public float EngineForce = 30.0f;
    public GameObject startEngineButton;
    public GameObject TakeOffButton;
    public GameObject RaceButton;
    public GameObject BrakeButton;
    public GameObject PauseButton;
    public GameObject SwitchCamButton;
    public GameObject Throttle;
    public GameObject SpeedBar;
    public Slider UpDownSlider;
    public float LiftVaue;
    float brakeAngle;
    Vector2 hMove = Vector2.zero;
    /// <summary>
    /// Yaw degrees added each banking frame; it ramps by 0.1 toward ±TurnFactor and resets to 0
    /// when both side flags are clear.
    /// </summary>
    public float TurnVal;
    public float TurnFactor;

    /// <summary>
    /// Target angles that persist between frames. InputAccelerometer accumulates yaw in y and eases
    /// x and z toward tilt-derived values.
    /// </summary>
    private Vector3 euler = Vector3.zero;
    public float speed = 5.0f;
    public float RotationSpeed = 10f;
    /// <summary>
    /// Multiplier on forward force. The start, boost and brake coroutines raise or lower it over
    /// time.
    /// </summary>
    public float movingSpeed = 200;
    public float maxSpeed = 500;
    public float xRot = 5;
    /// <summary>
    /// LerpTime is the fraction of the gap closed each frame. maxTurnLean and maxTilt scale the
    /// lean and pitch targets.
    /// </summary>
    public float LerpTime, maxTurnLean, maxTilt;
    /// <summary>
    /// Neutral device orientation captured by SetDefaultY. Only defaultZ enters the pitch formula.
    /// </summary>
    public float defaultY, defaultZ;
    bool IsTakenOff;
    bool IsTakenDown;
    public float turnSpeed;
    bool isStarted;
    public float newforwardForce;
    Vector3 StartV3;
    Vector3 FinalV3;
    Vector3 FinalInput;
    /// <summary>
    /// Step applied to movingSpeed on each boost or brake coroutine tick.
    /// </summary>
    public int moving_velocity;
    public GameObject NosParticle;
    public GameObject Car_contols;
    public bool is_takenOff;
	/// <summary>
	/// Records the current x and z acceleration as a vector and logs it.
	/// </summary>
	public void okClicked()
    {
        StartV3 = new Vector3(Input.acceleration.x, Input.acceleration.z, 0);
        Debug.Log("Ok Clicked");
        Debug.Log("StartV3" + StartV3);
    }
    void Start()
    {
        // Seeds yaw from the current heading, so the first InputAccelerometer frame doesn't snap
        // the yaw to 0.
        euler.y = transform.eulerAngles.y;
       
    }
    IEnumerator Tutorial()
    {
        yield return new WaitForSeconds(1f);

       
    }
    IEnumerator Turorial2()
    {
        // Runs only on a first play, when the "isPlayed" key is missing or 1, and only if the
        // engine has started when the coroutine begins.
        if (PlayerPrefs.GetInt("isPlayed", 1) == 1)
            if (isStarted)
            {
                Debug.Log("is started");
                yield return new WaitForSeconds(0f);

       
            }
    }
    IEnumerator Tutorial3()
    {
        // Waits 18 seconds in all after take-off, then stores 0 in "isPlayed" so the first-play
        // check fails on later runs.
        if(PlayerPrefs.GetInt("isPlayed", 1) == 1)
            if (IsTakenOff)
            {
                yield return new WaitForSeconds(1f);

              
                yield return new WaitForSeconds(5f);

                
                yield return new WaitForSeconds(7f);

              
                yield return new WaitForSeconds(5f);

                PlayerPrefs.SetInt("isPlayed", 0);
     
              
            }
    }
    IEnumerator StartButton()
    {
        // Shows the engine start button after a 3-second delay.
        yield return new WaitForSeconds(3f);
        startEngineButton.SetActive(true);
        StopCoroutine("StartButton");
    }
    public void TakeOff()
    {
        // One call applies the large force for a single physics step only, as a launch kick. The
        // continuing climb comes from LiftProcess.
        transform.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(Vector3.up * 50000f));
        // This flag makes FixedUpdate run LiftProcess from now on.
        IsTakenOff = true;
        StartCoroutine(StartMovingDrone());
        RaceButton.SetActive(true);
        BrakeButton.SetActive(true);
        PauseButton.SetActive(true);
        SwitchCamButton.SetActive(true);
    }
    IEnumerator Waitfor_takeoff()
    {
        yield return new WaitForSeconds(2f);
        is_takenOff = true;
    }
    /// <summary>
    /// Ramps movingSpeed by 10 every 0.05 s while it is below 100. Starting from 0 after StartGame,
    /// it reaches 100 in 10 steps, about half a second. From the default of 200, the loop is
    /// skipped.
    /// </summary>
    IEnumerator StartMovingDrone()
    {
        isForward = true;
        IsOnGround = false;
        while (movingSpeed < 100)
        {
            yield return new WaitForSeconds(0.05f);
            movingSpeed += 10;
        }
        Debug.Log(defaultY);

    }
    /// <summary>
    /// Call this while the device is held in the neutral pose; later pitch is measured relative to
    /// it.
    /// </summary>
    public void SetDefaultY()
    {
        defaultY = Input.acceleration.normalized.y;
        defaultZ = Input.acceleration.normalized.z;
    }
    private void FixedUpdate()
    {
        if (IsTakenOff)
            LiftProcess();
        if (IsTakenDown)
            LiftDownProcess();
    }
    void LiftProcess()
    {
        if (!IsOnGround)
        {
            Debug.Log("Fixed Update Lift Process");
            // Lift fades linearly with height. With EffectiveHeight 100, EngineForce 30 and y 25,
            // the factor is 1 - 0.25 = 0.75, and the lerp gives 22.5 times mass. At y ≥ 100 it is
            // zero, and below 0 the clamp gives full force.
            float Force = 1.0f - Mathf.Clamp(transform.position.y / EffectiveHeight, 0.0f, 1.0f);
            Force = Mathf.Lerp(0f, EngineForce, Force) * GetComponent<Rigidbody>().mass;
            GetComponent<Rigidbody>().AddForce(Vector3.up * Force);
        }
    }
    /// <summary>
    /// Swaps the flags so that FixedUpdate stops lifting and starts pushing down.
    /// </summary>
    void LiftDown()
    {
        IsTakenOff = false;
        IsTakenDown = true;

    }
    void LiftDownProcess()
    {
        // Same fading magnitude as lift but applied downward, so it too drops to zero at or above
        // EffectiveHeight.
        float Force = 1.0f - Mathf.Clamp(transform.position.y / EffectiveHeight, 0.0f, 1.0f);
        Force = Mathf.Lerp(0f, EngineForce, Force) * GetComponent<Rigidbody>().mass;
        GetComponent<Rigidbody>().AddForce(-Vector3.up * Force);
    }
    public void ThrottleControls()
    {
  
        isThrottle = true;
        // StartGame zeroes movingSpeed, so StartMovingDrone later ramps up from 0.
        StartGame();
    }
    public void AccelerometerControls()
    {
        // Captures the baseline before tilt control starts, so pitch begins level from the current
        // hold.
        SetDefaultY();
    
        isThrottle = false;
        isStarted = true;
    }
    public void StartGame()
    {
        isStarted = true;
       movingSpeed = 0;
    }

    public void SwitchControls()
    {
        // Leaving throttle mode recaptures the tilt baseline, so the device's current pose becomes
        // level.
        if (isThrottle)
        {
            Throttle.SetActive(false);
            SetDefaultY();
            isThrottle = false;
        }
        else
        {
            Throttle.SetActive(true);
            isThrottle = true;
        }
    }
    public void BrakeButtonPressed()
    {
        // Started by name so that StopCoroutine with the same string can stop it on release; the
        // string overload only stops coroutines started that way.
        StartCoroutine("BrakeApplied");

    }
    public void BrakeButtonReleased()
    {
        StopCoroutine("BrakeApplied");
    }
    public void RaceButtonPressed()
    {
        print("Pressed ....");

        NosParticle.SetActive(true);
        // Like the brake, started by name so RaceButtonReleased can stop it.
        StartCoroutine("BrakeReleased");

    }
    public void RaceButtonReleased()
    {
        print("released ....");
        NosParticle.SetActive(false);
        StopCoroutine("BrakeReleased");
    }
    IEnumerator BrakeApplied()
    {
        // The tiny wait means about one step per frame. The check comes before the subtraction, so
        // the result can go below 50: from 200 with a step of 20, it stops at 40.
        while (movingSpeed > 50)
        {
            movingSpeed = movingSpeed - moving_velocity;
            brakeAngle++;
            yield return new WaitForSeconds(0.001f);
        }
    }
    IEnumerator BrakeReleased()
    {
        // Rises by moving_velocity per frame until it reaches or passes maxSpeed, and can
        // overshoot it by up to one step.
        while (movingSpeed < maxSpeed)
        {
            movingSpeed = movingSpeed + moving_velocity;
            brakeAngle--;
            yield return new WaitForSeconds(0.001f);
        }
        StopCoroutine("BrakeReleased");
    }
    public void StartEngineClicked()
    {
        // Hides the start button and shows take-off, so take-off is reached only after starting
        // the engine.
        startEngineButton.SetActive(false);
        TakeOffButton.SetActive(true);
    }
    IEnumerator StartDroneSound()
    {
        yield return new WaitForSeconds(0.4f);
        yield return new WaitForSeconds(0.4f);
        yield return new WaitForSeconds(0.4f);
        yield return new WaitForSeconds(0.4f);
    }
    void Update()
    {
        // Orientation from the accelerometer is set first. The banking steps that follow overwrite
        // the transform angles again, and their RotationZ replaces this frame's lean whenever a
        // band applies.
        InputAccelerometer();
        DroneMovementHandler();
        // Tilt within ±0.06 leaves both side flags at their previous values instead of clearing
        // them.
        if (Input.acceleration.x > 0.06)
        {
            isRightPressed = true;
            isLeftPressed = false;
          
        }
        else if (Input.acceleration.x < -0.06)
        {
            isRightPressed = false;
            isLeftPressed = true;
       
        }

        // Runs every frame, but it only moves the slider while a reset is pending.
        ResetSliderFunc();

    }
    public void DroneMovementHandler()
    {
        float XMovement = 0f;
        float ZMovement = 0f;

        // hMove changes only when it is already nonzero, moving by one fixed step toward zero per
        // frame.
        if (hMove.y > 0.0f)
            XMovement = -Time.fixedDeltaTime;
        else if (hMove.y < 0.0f)
            XMovement = Time.fixedDeltaTime;

        if (hMove.x > 0.0f)
            ZMovement = -Time.fixedDeltaTime;
        else if (hMove.x < 0.0f)
            ZMovement = Time.fixedDeltaTime;

        // Holding the slider changes EngineForce by 1 per frame, so the rate depends on frame
        // rate.
        if (isSpeedUp)
        {
            if (EngineForce < 100)
            {
                EngineForce++;
            }
        }
        if (isSpeedDown)
        {
            EngineForce--;
            if (EngineForce < 0)
            {
                EngineForce = 0;
            }
        }
        if (isForward)
        {
            if (!IsOnGround)
            {
                // Forward force is newforwardForce × movingSpeed along the drone's local forward
                // axis. The backward branch uses the same size with the opposite sign.
                transform.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(Vector3.forward * newforwardForce * movingSpeed));
            }
        }
        if (isBackwards)
        {
            if (!IsOnGround)
            {
                transform.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(Vector3.forward * newforwardForce * -movingSpeed));
            }
        }
        if (isLeftPressed)
        {
            if (!IsOnGround)
            {
            
            // Each band moves RotationZ by 2 toward a range, from 5–10 up to 50–60, and leaves it
            // alone inside that range. For example, at x = -0.3 the 30–40 band lifts RotationZ
            // from 0 by 2 per frame until it reaches 32. This first band catches tilt back inside
            // the dead zone while the left flag is still set.
            if (Input.acceleration.x > -0.06)
            {
                if (RotationZ <= 5)
                {

                    RotationZ = RotationZ + 2;

                }
                else if (RotationZ > 10)
                {

                    RotationZ = RotationZ - 2;
                }
                // TurnVal moves 0.1 per frame toward -TurnFactor, and the yaw below adds it each
                // frame, so the turn rate builds up gradually.
                if (TurnVal > -TurnFactor)
                {
                    TurnVal = TurnVal - 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x > -0.12)
            {
                if (RotationZ <= 10)
                {

                    RotationZ = RotationZ + 2;

                }
                else if (RotationZ > 20)
                {

                    RotationZ = RotationZ - 2;
                }
                if (TurnVal > -TurnFactor)
                {
                    TurnVal = TurnVal - 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x > -0.24)
            {
                if (RotationZ <= 20)
                {

                    RotationZ = RotationZ + 2;

                }
                else if (RotationZ > 30)
                {

                    RotationZ = RotationZ - 2;
                }
                if (TurnVal > -TurnFactor)
                {
                    TurnVal = TurnVal - 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x > -0.36)
            {
                if (RotationZ <= 30)
                {

                    RotationZ = RotationZ + 2;

                }
                else if (RotationZ > 40)
                {

                    RotationZ = RotationZ - 2;
                }
                if (TurnVal > -TurnFactor)
                {
                    TurnVal = TurnVal - 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x > -0.48)
            {
                if (RotationZ <= 40)
                {

                    RotationZ = RotationZ + 2;

                }
                else if (RotationZ > 50)
                {

                    RotationZ = RotationZ - 2;
                }
                if (TurnVal > -TurnFactor)
                {
                    TurnVal = TurnVal - 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x > -0.6)
            {
                if (RotationZ <= 50)
                {

                    RotationZ = RotationZ + 2;

                }
                else if (RotationZ > 60)
                {

                    RotationZ = RotationZ - 2;
                }
                if (TurnVal > -TurnFactor)
                {
                    TurnVal = TurnVal - 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x > -1.0)
            {
                // The last band only raises RotationZ toward 60 and never lowers it. Tilt at or
                // below -1.0 matches no band, so nothing changes.
                if (RotationZ < 60)
                {

                    RotationZ = RotationZ + 2;
                }
                if (TurnVal > -TurnFactor)
                {
                    TurnVal = TurnVal - 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }

        }

        }
        if (isRightPressed)
        {
            if (!IsOnGround)
            {


            // This mirrors the left side with negative bank angles and a rising TurnVal. The first
            // band steps by 1 instead of 2.
            if (Input.acceleration.x < 0.06)
            {
                if (RotationZ > -5)
                {

                    RotationZ = RotationZ - 1;

                }
                else if (RotationZ < -10)
                {

                    RotationZ = RotationZ + 1;
                }
                if (TurnVal < TurnFactor)
                {
                    TurnVal = TurnVal + 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x < 0.12)
            {
                if (RotationZ > -10)
                {

                    RotationZ = RotationZ - 2;

                }
                else if (RotationZ < -20)
                {

                    RotationZ = RotationZ + 2;
                }
                if (TurnVal < TurnFactor)
                {
                    TurnVal = TurnVal + 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x < 0.24)
            {
                if (RotationZ > -20)
                {

                    RotationZ = RotationZ - 2;

                }
                else if (RotationZ < -30)
                {

                    RotationZ = RotationZ + 2;
                }
                if (TurnVal < TurnFactor)
                {
                    TurnVal = TurnVal + 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x < 0.36)
            {
                if (RotationZ > -30)
                {

                    RotationZ = RotationZ - 2;

                }
                else if (RotationZ < -40)
                {

                    RotationZ = RotationZ + 2;
                }
                if (TurnVal < TurnFactor)
                {
                    TurnVal = TurnVal + 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x < 0.48)
            {
                if (RotationZ > -40)
                {

                    RotationZ = RotationZ - 2;

                }
                else if (RotationZ < -50)
                {

                    RotationZ = RotationZ + 2;
                }
                if (TurnVal < TurnFactor)
                {
                    TurnVal = TurnVal + 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x < 0.6)
            {
                if (RotationZ > -50)
                {

                    RotationZ = RotationZ - 2;

                }
                else if (RotationZ < -60)
                {

                    RotationZ = RotationZ + 2;
                }
                if (TurnVal < TurnFactor)
                {
                    TurnVal = TurnVal + 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            else if (Input.acceleration.x < 1.0)
            {
                if (RotationZ > -60)
                {

                    RotationZ = RotationZ - 2;
                }
                if (TurnVal < TurnFactor)
                {
                    TurnVal = TurnVal + 0.1f;
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);

            }
            }
        }
        // With neither side flag set, bank returns to level 1 degree per frame and the yaw rate
        // stops at once.
        if (!isRightPressed && !isLeftPressed)
        {
            TurnVal = 0f;
            if (RotationZ < 0)
            {
                RotationZ = RotationZ + 1;
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, RotationZ);
            }
            if (RotationZ > 0)
            {
                RotationZ = RotationZ - 1;
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, RotationZ);

            }

        }
        if (isTurnRight)
        {
            if (IsOnGround)
            {
                print("Cant Turn Right On Ground");
            }
            else
            {
                print("Turning Right");
                // With turnForcePercent 1.3 and hMove.y 0, torque is 1.3 × mass around the local y
                // axis. At |hMove.y| = 1 it drops to 0.3 × mass.
                float TurnForce = (turnForcePercent - Mathf.Abs(hMove.y)) * GetComponent<Rigidbody>().mass;
                GetComponent<Rigidbody>().AddRelativeTorque(0, TurnForce, 0);
            }
        }
        if (isTurnLeft)
        {
            if (IsOnGround)
            {
                print("Cant Turn Left On Ground");
            }
            else
            {
                print("Turning Left");
                float TurnForce = -(turnForcePercent - Mathf.Abs(hMove.y)) * GetComponent<Rigidbody>().mass;
                GetComponent<Rigidbody>().AddRelativeTorque(0, TurnForce, 0);
            }
        }

        hMove.x += ZMovement;
        // Clamping keeps hMove within -1..1, which also bounds the torque reduction above.
        hMove.x = Mathf.Clamp(hMove.x, -1.0f, 1.0f);

        hMove.y += XMovement;
        hMove.y = Mathf.Clamp(hMove.y, -1.0f, 1.0f);

     

    }

    /// <summary>
    /// Meant for the slider's release event; from then on, ResetSliderFunc eases the slider toward
    /// zero.
    /// </summary>
    public void OnSliderUp()
    {
        ResetSlider = true;
    }
    void ResetSliderFunc()
    {
        if (ResetSlider)
        {
            // With ResetValue 0.1 and the slider at 0.35, it moves 0.35 → 0.25 → 0.15 → 0.05, then
            // snaps to 0 because it lies within ±0.1, and the reset ends.
            if (UpDownSlider.value < -ResetValue)
            {
                UpDownSlider.value = UpDownSlider.value + ResetValue;

            }
            else if (UpDownSlider.value > ResetValue)
            {
                UpDownSlider.value = UpDownSlider.value - ResetValue;

            }
            else
            {
                UpDownSlider.value = 0;
            }
            if (UpDownSlider.value == 0)
            {
                ResetSlider = false;
            }
        }
    }
    /// <summary>
    /// Negative slider values mean up and speed up, positive values mean down and slow down, and
    /// zero clears all four flags.
    /// </summary>
    public void SliderValChange()
    {
        if (UpDownSlider.value < 0)
        {
            isUpPressed = true;
            isDownPressed = false;
            isSpeedUp = true;
            isSpeedDown = false;
        }
        else if (UpDownSlider.value > 0)
        {
            isDownPressed = true;
            isUpPressed = false;
            isSpeedUp = false;
            isSpeedDown = true;
        }
        else if (UpDownSlider.value == 0)
        {
            isUpPressed = false;
            isDownPressed = false;
            isSpeedUp = false;
            isSpeedDown = false;
        }

    }
    public void InputAccelerometer()
    {
        if (!IsOnGround)
        {
            // Yaw accumulates only for |x| under 0.9. Multiplying by timeScale freezes steering
            // while the game is paused at scale 0.
            if (Input.acceleration.x < 0.9)
                if (Input.acceleration.x > -0.9)
                {
                    print("value of x is :" + Input.acceleration.x);
                    euler.y += Input.acceleration.x * turnSpeed * Time.timeScale;
                }

            if (isThrottle)
            {
                // In throttle mode, the pitch target is half the slider value times maxTilt. For
                // example, slider -0.5 with maxTilt 10 gives -2.5.
                euler.x = Mathf.Lerp(euler.x, (UpDownSlider.value / 2) * maxTilt * Time.timeScale, LerpTime);
            }
            else
            {
                // Raw z within ±0.05 leaves pitch where it is. Outside that, pitch eases toward
                // the negated offset from defaultZ.
                if (Input.acceleration.z > 0.05 || Input.acceleration.z < -0.05)
                {
                    print("value of z is :" + Input.acceleration.z);
                    euler.x = Mathf.Lerp(euler.x, -(Input.acceleration.z - defaultZ) * maxTilt * Time.timeScale, LerpTime);

                }
            }
            euler.z = Mathf.Lerp(euler.z, Input.acceleration.x * maxTurnLean * Time.timeScale, LerpTime);
            // Pitch is amplified 9 times and lean 3 times with its sign flipped before they reach
            // the transform.
            transform.eulerAngles = new Vector3(euler.x * 9, euler.y, -euler.z * 3);
        }

    }
}
