/*
 * Runs one driving level scene. On load it reads the saved car, game mode and level choice from
 * PlayerPrefs, enables the matching car, level, weather and parking targets, and sets the
 * objective text. Play then moves from a timed loading screen to the objective panel, the tutorial
 * pages and finally the driving controls, each step opened by a UI button handler. During driving,
 * button handlers and Update add or deduct XP for indicator, seatbelt and wiper use, keeping the
 * running total in the "XPS" key and mirroring it in the XP label. Completion, failure, pause and
 * the navigation buttons freeze or restore Time.timeScale, save progress counters and load other
 * scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GamePlayScript : MonoBehaviour
{

    /// <summary>
    /// Panels switched on and off to move between the loading, objective, tutorial, driving, pause
    /// and result screens.
    /// </summary>
    public GameObject PausePanal;
    public GameObject LevelCompleted;
    public GameObject LevelFailed;
    public GameObject LoadingPanal;

    public GameObject timePanal;
    public GameObject StarsPanal;
    /// <summary>
    /// The Text on this object receives the coin bonus in CoinsCollect.
    /// </summary>
    public GameObject TotaleBonus;
    public GameObject StarsBouns;

    public GameObject ObjectivePlanal;
    public GameObject GamePlayButons;
    public GameObject TutorialPanal;

    /// <summary>
    /// Indexed by the saved "Selectedlevel" value. In mode 1 only that entry is activated, and the
    /// array length is also the last-level bound in NextLevel_Button.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// cars, Rain, Reverse, Staright and Parallel are all indexed by the saved "Car" value, so each
    /// needs an entry for every selectable car index.
    /// </summary>
    public GameObject[] cars;
    public GameObject[] Tutorial;
    public GameObject carsCamera;
    public GameObject carsCanvas;

    public TimeScriptStandard Leveltime;

    /// <summary>
    /// Only indices 0 and 1 are used, chosen per level in Start.
    /// </summary>
    public Material[] sky;
    public GameObject[] Rain;

    public GameObject[] Reverse;
    public GameObject[] Staright;
    public GameObject[] Parallel;


    /// <summary>
    /// Each pair belongs to the level whose "Selectedlevel" value is one less than its suffix:
    /// level 6 uses pair 7, and level 18 uses pair 19. Car indices 1 and 4 get the bus object, and
    /// indices 0, 2 and 3 get the car object.
    /// </summary>
    public GameObject parkingCar7;
    public GameObject ParkingBus7;

    public GameObject parkingCar8;
    public GameObject ParkingBus8;

    public GameObject parkingCar9;
    public GameObject ParkingBus9;

    public GameObject parkingCar10;
    public GameObject ParkingBus10;

    public GameObject parkingCar11;
    public GameObject ParkingBus11;

    public GameObject parkingCar12;
    public GameObject ParkingBus12;

    public GameObject parkingCar19;
    public GameObject ParkingBus19;

    public GameObject parkingCar20;
    public GameObject ParkingBus20;

    /// <summary>
    /// Set by rainy levels in Start. It enables the wiper reward and the no-wiper penalty.
    /// </summary>
    private bool IsRaining;
    private int LevelCompleteCoins;
    private int TotaleStars;

    private int novice = 5;
    private int enthusiast = 20;
    private int expert = 50;

    private int flunked = 5;

    private int fatal = 20;
    private int catastrophe = 50;
    public Text MyText;

    public Text ObjectiveText, WipersText;

    public Text XP;
    /// <summary>
    /// Cleared after the first no-seatbelt penalty, so Update deducts that penalty at most once per
    /// scene.
    /// </summary>
    private bool SeatBeltCheckOnStart = true;
    private bool wipersOnOffONStart = true;
    private int previousLevelCount;
    private int previousFailCount;
    private int finalLevelCount;
    private int finalFailCount;
    /// <summary>
    /// Index of the next tutorial page to show; TutorialNext hides the page just before it.
    /// </summary>
    private int tutorialPage =1;
    private float steerInput;

  /// <summary>
  /// Controller of the active car, assigned in Start. Its speed and steerInput drive the indicator
  /// and seatbelt checks.
  /// </summary>
  public RCC_CarControllerV3 carScript;

    public RCC_UIController RccUICTLeft;

    public RCC_UIController RccUICTRight;

    /// <summary>
    /// Its pressing flag is polled in Update to detect gas presses.
    /// </summary>
    public RCC_UIController RccUIGas;

    public RCC_UIDashboardButton IndicatorLeft;

    public RCC_UIDashboardButton IndicatorRight;

    /// <summary>
    /// isclicked is true while the indicator button is held. IdicatorFlag arms one scoring check
    /// and is cleared after any indicator message.
    /// </summary>
    private bool isclicked;
    private bool IdicatorFlag;
    private float seconds;
    /// <summary>
    /// Set once the wipers are used in rain. It blocks both further wiper XP and the no-wiper
    /// penalty in Update.
    /// </summary>
    private bool wippersClickedOnce;
    /// <summary>
    /// SeatBeltOnOnce is the current belt state toggled by SeatBelt. SeatBeltOnOnceXP makes sure
    /// the fasten reward is paid only once.
    /// </summary>
    private bool SeatBeltOnOnce;
    private bool SeatBeltOnOnceXP;

    private int TotleXP;
    // Use this for initialization
    void Start()
    {
        // Ads are shown only while "RemoveAdsTZ" is 0 or absent, because GetInt returns 0 for a
        // missing key.
        if(PlayerPrefs.GetInt("RemoveAdsTZ") == 0)
        {
            ConsoliAds.Instance.ShowBanner(1);
        }
        // The XP total restarts at 0 on every load of this scene, including restarts and
        // next-level reloads.
        PlayerPrefs.SetInt("XPS", 0);
        XP.text = " XP: " + PlayerPrefs.GetInt("XPS", 0);


        // Time.timeScale is static and survives scene loads, so it is reset here in case the scene
        // was left while paused or on a result panel.
        Time.timeScale = 1;

        // TotaleStars is set to 3 here and nothing below changes it, so every completed level
        // saves 3 stars.
        LevelCompleteCoins = 75;

        TotaleStars = 3;


        // The selected car is activated and wired to the dashboard inputs and the follow camera. A
        // saved index outside the cars array throws here.
        cars[PlayerPrefs.GetInt("Car")].SetActive(true);
        carScript = cars[PlayerPrefs.GetInt("Car")].GetComponent<RCC_CarControllerV3>();

            carsCanvas.GetComponent<RCC_DashboardInputs>().currentCarController = cars[PlayerPrefs.GetInt("Car")].GetComponent<RCC_CarControllerV3>();
            carsCamera.GetComponent<RCC_Camera>().playerCar = cars[PlayerPrefs.GetInt("Car")].transform;

        // Camera distance and height by car index: indices 0, 2 and 3 use 5 and 2, index 1 uses 12
        // and 3, and index 4 uses 6 and 4. Any other index keeps the camera's own values.
        if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
        {
            carsCamera.GetComponent<RCC_Camera>().distance = 5;
            carsCamera.GetComponent<RCC_Camera>().height = 2;
        }
        else if (PlayerPrefs.GetInt("Car") == 1 )
        {
            carsCamera.GetComponent<RCC_Camera>().distance = 12;
            carsCamera.GetComponent<RCC_Camera>().height =3;
          
        }
        else if (PlayerPrefs.GetInt("Car") == 4)
        {
            carsCamera.GetComponent<RCC_Camera>().distance = 6;
            carsCamera.GetComponent<RCC_Camera>().height = 4;

        }

        // Mode 2 runs without the timer: its script is disabled as well as hidden, and the stars
        // panel is also hidden.
        if (PlayerPrefs.GetInt("GameMode") == 2)
        {
            timePanal.GetComponent<TimeScriptStandard>().enabled = false;
            timePanal.SetActive(false);
            StarsPanal.SetActive(false);


        }
        else
        {
            timePanal.SetActive(true);

        }

        Debug.Log("car" + PlayerPrefs.GetInt("Car"));

        // Level setup runs only in mode 1. In other modes no level object is activated, and the
        // car stays where the scene placed it.
        if (PlayerPrefs.GetInt("GameMode") == 1)
        {
         // This bound check guards only the activation. The branches below still run for any value
         // from 0 to 19.
         if(PlayerPrefs.GetInt("Selectedlevel") < Levels.Length)
            {
                Levels[PlayerPrefs.GetInt("Selectedlevel")].SetActive(true);
            }
           

            if (PlayerPrefs.GetInt("Selectedlevel") == 0)
            {
                RenderSettings.skybox = sky[0];

                ObjectiveText.text = "Collect 250XP before reaching the destination";

            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 1)
            {
                // Rain objects are indexed by car, not by level, so the rain effect is tied to the
                // selected car's object.
                IsRaining = true;
                RenderSettings.skybox = sky[1];

                Rain[PlayerPrefs.GetInt("Car")].SetActive(true);
                ObjectiveText.text = "Collect 300XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 2)
            {
                RenderSettings.skybox = sky[0];
                ObjectiveText.text = "Collect 400XP and Reach to the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 3)
            {
                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 500XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 4)
            {
                IsRaining = true;
                Rain[PlayerPrefs.GetInt("Car")].SetActive(true);

                RenderSettings.skybox = sky[0];
                ObjectiveText.text = "Collect 600XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 5)
            {
                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 700XP before reaching the destination";

            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 6)
            {
                // Levels 6, 8 and 18 use the straight parking marker, 7 and 10 use the reverse
                // marker, and 9, 11 and 19 use the parallel marker. Each of these levels picks the
                // bus or car target from its parking pair.
                Staright[PlayerPrefs.GetInt("Car")].SetActive(true);


                // The two ifs cover car indices 0 to 4. Any other index leaves both objects in
                // their scene state.
                if (PlayerPrefs.GetInt("Car") == 1 || PlayerPrefs.GetInt("Car") == 4)
                {
                    parkingCar7.SetActive(false);
                    ParkingBus7.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
                {
                    parkingCar7.SetActive(true);
                    ParkingBus7.SetActive(false);
                }
                IsRaining = true;
                RenderSettings.skybox = sky[0];

                Rain[PlayerPrefs.GetInt("Car")].SetActive(true);
                ObjectiveText.text = "Collect 800XP and properly park the vehicle";

            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 7)
            {
                Reverse[PlayerPrefs.GetInt("Car")].SetActive(true);


                if (PlayerPrefs.GetInt("Car") == 1 || PlayerPrefs.GetInt("Car") == 4)
                {
                    parkingCar8.SetActive(false);
                    ParkingBus8.SetActive(true);

                }
                if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
                {
                    parkingCar8.SetActive(true);
                    ParkingBus8.SetActive(false);
                }



                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 900XP and make sure to park vehicle in reverse";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 8)
            {
                Debug.Log("1");
                Staright[PlayerPrefs.GetInt("Car")].SetActive(true);
                Debug.Log("2");
                if (PlayerPrefs.GetInt("Car") == 1 || PlayerPrefs.GetInt("Car") == 4)
                {
                    Debug.Log("3");
                    parkingCar9.SetActive(false);
                    ParkingBus9.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
                {
                    Debug.Log("4");

                    parkingCar9.SetActive(true);
                    ParkingBus9.SetActive(false);
                    Debug.Log("5");

                }
                Debug.Log("6");
                IsRaining = true;
                RenderSettings.skybox = sky[0];
                Rain[PlayerPrefs.GetInt("Car")].SetActive(true);

                ObjectiveText.text = "Collect 950XP and properly park the vehicle";
                Debug.Log("7");

            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 9)
            {
                Parallel[PlayerPrefs.GetInt("Car")].SetActive(true);

                if (PlayerPrefs.GetInt("Car") == 1 || PlayerPrefs.GetInt("Car") == 4)
                {
                    parkingCar10.SetActive(false);
                    ParkingBus10.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
                {
                    parkingCar10.SetActive(true);
                    ParkingBus10.SetActive(false);
                }


                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 1000XP and properly park the vehicle";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 10)
            {
                Reverse[PlayerPrefs.GetInt("Car")].SetActive(true);
                if (PlayerPrefs.GetInt("Car") == 1 || PlayerPrefs.GetInt("Car") == 4)
                {
                    parkingCar11.SetActive(false);
                    ParkingBus11.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
                {
                    parkingCar11.SetActive(true);
                    ParkingBus11.SetActive(false);
                }


                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 1000XP and make sure to park vehicle in reverse";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 11)
            {
                Parallel[PlayerPrefs.GetInt("Car")].SetActive(true);

                if (PlayerPrefs.GetInt("Car") == 1 || PlayerPrefs.GetInt("Car") == 4)
                {
                    parkingCar12.SetActive(false);
                    ParkingBus12.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
                {
                    parkingCar12.SetActive(true);
                    ParkingBus12.SetActive(false);
                }

                RenderSettings.skybox = sky[1];

                ObjectiveText.text = "Collect 1000XP and properly park the vehicle";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 12)
            {
              
                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 750XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 13)
            {

                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 900XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 14)
            {
            
                RenderSettings.skybox = sky[0];
                ObjectiveText.text = "Collect 1400XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 15)
            {

                RenderSettings.skybox = sky[0];
                ObjectiveText.text = "Collect 1200XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 16)
            {
                IsRaining = true;             

                Rain[PlayerPrefs.GetInt("Car")].SetActive(true);
                RenderSettings.skybox = sky[0];
                ObjectiveText.text = "Collect 1400XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 17)
            {
              
                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 1600XP before reaching the destination";
            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 18)
            {
                Staright[PlayerPrefs.GetInt("Car")].SetActive(true);


                if (PlayerPrefs.GetInt("Car") == 1 || PlayerPrefs.GetInt("Car") == 4)
                {
                    parkingCar19.SetActive(false);
                    ParkingBus19.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
                {
                    parkingCar19.SetActive(true);
                    ParkingBus19.SetActive(false);
                }
                IsRaining = true;
                RenderSettings.skybox = sky[0];

                Rain[PlayerPrefs.GetInt("Car")].SetActive(true);
                ObjectiveText.text = "Collect 1600XP and properly park the vehicle";

            }
            else
            if (PlayerPrefs.GetInt("Selectedlevel") == 19)
            {
                Parallel[PlayerPrefs.GetInt("Car")].SetActive(true);

                if (PlayerPrefs.GetInt("Car") == 1 || PlayerPrefs.GetInt("Car") == 4)
                {
                    parkingCar20.SetActive(false);
                    ParkingBus20.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Car") == 0 || PlayerPrefs.GetInt("Car") == 2 || PlayerPrefs.GetInt("Car") == 3)
                {
                    parkingCar20.SetActive(true);
                    ParkingBus20.SetActive(false);
                }

                RenderSettings.skybox = sky[1];
                ObjectiveText.text = "Collect 1700XP and properly park the vehicle";
            }

            // The car is moved after the level is activated, because GameObject.Find returns only
            // active objects. If no active object named "Spown" exists, Find returns null and this
            // line throws.
            cars[PlayerPrefs.GetInt("Car")].transform.position = GameObject.Find("Spown").transform.position;

            cars[PlayerPrefs.GetInt("Car")].transform.rotation = GameObject.Find("Spown").transform.rotation;

        }


        // Starts the screen sequence: the loading panel for 3 seconds, then the objective panel.
        StartCoroutine(Loading(3f));
    }
   /// <summary>
   /// Bound to the indicator button's press. While the button is held, Update calls CheckIndicator
   /// every frame.
   /// </summary>
   public void IsClickedDown()
    {
        isclicked = true;
    }
    /// <summary>
    /// Release arms one indicator check. Because isclicked turns false here, that check only runs
    /// on a later frame while the button is held again.
    /// </summary>
    public void IsClikedUp()
    {
        IdicatorFlag = true;
        isclicked = false;
    }
    /// <summary>
    /// Scores a turn made while the indicator button is held. A turn is steerInput beyond 0.5 in
    /// either direction at a speed above 5, and it counts only while IdicatorFlag is armed. The
    /// code pairs negative steering with the left indicator key.
    /// </summary>
    public void CheckIndicator()
    {

        if (PlayerPrefs.GetInt("IndicatorONLeft") == 1 || PlayerPrefs.GetInt("IndicatorONRight") == 1)
            if (carScript.steerInput > 0.5 && carScript.steerInput <= 1 || carScript.steerInput < -0.5 && carScript.steerInput >= -1)
            {
               if(IdicatorFlag && carScript.speed > 5)
                {
                    // A matching indicator and direction adds 30 XP, and the opposite one
                    // subtracts 30; the left key is tested first. Example: left key 1, steerInput
                    // -0.8, speed 10 and XPS 40 give 70 XP and disarm the flag.
                    if (PlayerPrefs.GetInt("IndicatorONLeft") == 1 && carScript.steerInput < -0.5 && carScript.steerInput >= -1 && IdicatorFlag )
                    {
                        MyText.text = "Indicator Used 30Xp";
                        MyText.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") + 30);
                        XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
                        IdicatorFlag = false;

                    }
                      else if (PlayerPrefs.GetInt("IndicatorONRight") == 1 && carScript.steerInput > 0.5 && carScript.steerInput <= 1 && IdicatorFlag)
                    {
                        MyText.text = "Indicator Used 30Xp";
                        MyText.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") + 30);
                        XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
                        IdicatorFlag = false;


                    }
                     else if (PlayerPrefs.GetInt("IndicatorONRight") == 1 && carScript.steerInput < -0.5 && carScript.steerInput >= -1 && IdicatorFlag)
                    {
                        MyText.text = "Wrong Indicator -30Xp";
                        MyText.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") - 30);
                        XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
                        IdicatorFlag = false;


                    }
                    else if (PlayerPrefs.GetInt("IndicatorONLeft") == 1 && carScript.steerInput > 0.5 && carScript.steerInput <= 1 && IdicatorFlag)
                    {
                        MyText.text = "Wrong Indicator -30Xp";
                        MyText.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") - 30);
                        XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
                        IdicatorFlag = false;


                    }
                    // Returning here stops the no-indicator branch from also firing in the same
                    // frame once an indicator key is on.
                    return;
                }
            }
        // A scoring turn reaches this branch only when neither indicator key is 1, since the block
        // above returns in that case. It shows a message without changing XP.
        if (PlayerPrefs.GetInt("IndicatorONLeft") == 0 || PlayerPrefs.GetInt("IndicatorONRight") == 0)
        {
            {
                if (carScript.steerInput > 0.5 && carScript.steerInput <= 1 || carScript.steerInput < -0.5 && carScript.steerInput >= -1)
                {
                    if (IdicatorFlag && carScript.speed > 5)
                    {

                        MyText.text = "No Indicator";
                        MyText.gameObject.SetActive(true);
                        IdicatorFlag = false;
                    }
                }

            }

        }
    }
    /// <summary>
    /// Shows the no-wipers message one second after the penalty. WaitForSeconds uses scaled time,
    /// so the wait stalls while Time.timeScale is frozen near zero.
    /// </summary>
    IEnumerator Showtext()
    {
        yield return new WaitForSeconds(1f);
        MyText.text = "No Wipers -20XP ";
        MyText.gameObject.SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {

        if (isclicked == true)
        {
            CheckIndicator();
        }
        

        // Deducts 20 XP on the first frame the gas is pressed while the belt is off. The check
        // stays armed until it fires once.
        if (RccUIGas.pressing  && !SeatBeltOnOnce && SeatBeltCheckOnStart)
        {
            PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") - 20);
            MyText.text = "No seatbelt -20XP ";
            MyText.gameObject.SetActive(true);

            XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
            SeatBeltCheckOnStart = false;
        }
        // Fires once on the first gas press in a raining level without the wipers on, and is then
        // blocked by wipersOnOffONStart.
        if (RccUIGas.pressing && IsRaining && !wippersClickedOnce && wipersOnOffONStart)
        {
            PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") - 20);
            StartCoroutine(Showtext());

            XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
            wipersOnOffONStart = false;
        }
        steerInput = carScript.steerInput;
        seconds += Time.deltaTime;
    }
    /// <summary>
    /// Waits in scaled time, so it relies on Start having set timeScale to 1. It ends with the
    /// objective panel up and the driving canvas and buttons hidden until ObjectiveOK and the
    /// tutorial finish.
    /// </summary>
    IEnumerator Loading(float w)
    {
        LoadingPanal.SetActive(true);
        carsCanvas.SetActive(false);
        yield return new WaitForSeconds(w);
        carsCanvas.SetActive(true);
        LoadingPanal.SetActive(false);
        ObjectivePlanal.SetActive(true);
        carsCanvas.SetActive(false);
        GamePlayButons.SetActive(false);
    }

    /// <summary>
    /// Called when the level is won. The dialog appears after a one-second delay, while coins,
    /// unlocks, stars, the ad and the counter are handled at once.
    /// </summary>
    public void LevelComleted_Dialog()
    {
        carsCanvas.SetActive(false);
        StartCoroutine(LevelComplete_Dialog_Delay());
        int unlocked_levels = PlayerPrefs.GetInt("Unlocked_levels", 0), selected_level = PlayerPrefs.GetInt("Selectedlevel", 0);


        CoinsCollect();

        // Only beating the highest unlocked level unlocks another; replaying an earlier level
        // leaves the count alone. Example: with 3 unlocked, selecting level 3 stores 4, while
        // selecting level 1 stores nothing.
        if (unlocked_levels == selected_level)
        {
            PlayerPrefs.SetInt("Unlocked_levels", unlocked_levels + 1);
        }
        // Star keys count from 1, so level 0 saves "Level1Stars".
        PlayerPrefs.SetInt("Level" + (selected_level + 1) + "Stars", TotaleStars);

        if(PlayerPrefs.GetInt("RemoveAdsTZ") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
        // LevelsCount is a running total of completions across sessions, kept separate from
        // Unlocked_levels.
        previousLevelCount = PlayerPrefs.GetInt("LevelsCount", 0);
        finalLevelCount = previousLevelCount + 1;
        Debug.Log("final level count-------" + finalLevelCount);
        PlayerPrefs.SetInt("LevelsCount", finalLevelCount);

    }
    /// <summary>
    /// A timeScale of 0.0000001 rather than 0 nearly freezes physics and scaled timers while the
    /// panel is shown. Restart, Home and Next set it back to 1.
    /// </summary>
    IEnumerator LevelComplete_Dialog_Delay()
    {
        yield return new WaitForSeconds(1.0f);
        Time.timeScale = 0.0000001f;

        LevelCompleted.SetActive(true);
    }


    /// <summary>
    /// Adds the 75-coin level bonus to the saved Coins total and shows it on the bonus label. It is
    /// called once per completion from LevelComleted_Dialog.
    /// </summary>
    public void CoinsCollect()
    {

        TotaleBonus.GetComponent<Text>().text = "Totle Bonus       " + LevelCompleteCoins;

        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + LevelCompleteCoins);

    }
   
    /// <summary>
    /// Failure path: it uses the same delayed dialog and ad as completion, but pays no coins,
    /// unlocks nothing and saves no stars. It only increments FailCount.
    /// </summary>
    public void LevelFaild_Dialog()
    {
        carsCanvas.SetActive(false);
        StartCoroutine(LevelFail_Dialog_Delay());

        if (PlayerPrefs.GetInt("RemoveAdsTZ") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
        previousFailCount = PlayerPrefs.GetInt("FailCount", 0);
        finalFailCount = previousFailCount + 1;
        Debug.Log("final level count-------" + finalFailCount);
        PlayerPrefs.SetInt("FailCount", finalFailCount);

    }
    IEnumerator LevelFail_Dialog_Delay()
    {
        yield return new WaitForSeconds(1.0f);
        Time.timeScale = 0.0000001f;

        LevelFailed.SetActive(true);
    }

    /// <summary>
    /// Shows an interstitial when ads are enabled, plays the shared button sound found by name, and
    /// nearly freezes time. Resume_Button undoes the time, panel and canvas changes.
    /// </summary>
    public void Pause_Button()
    {
        if (PlayerPrefs.GetInt("RemoveAdsTZ") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Time.timeScale = 0.000001F;
        PausePanal.SetActive(true);
        carsCanvas.SetActive(false);

    }
    public void Resume_Button()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        PausePanal.SetActive(false);
        carsCanvas.SetActive(true);

    }
    /// <summary>
    /// tutorialPage starts at 1, so the first call hides page 0 and shows page 1. After page 3 is
    /// shown, tutorialPage reaches 4 and the tutorial closes, so Tutorial needs at least 4 entries.
    /// </summary>
    public void TutorialNext()
    {
        Tutorial[tutorialPage-1].SetActive(false);
        Tutorial[tutorialPage].SetActive(true);
        tutorialPage++;
        if (tutorialPage == 4 )
        {
            TutorialClose();
        }
        

    }
    /// <summary>
    /// Ends the sequence started by Loading. The driving buttons first appear here, either from the
    /// close button or after the last tutorial page.
    /// </summary>
    public void TutorialClose()
    {
        GamePlayButons.SetActive(true);
        carsCanvas.SetActive(true);
        TutorialPanal.SetActive(false);
    }
    /// <summary>
    /// Second step of the sequence: hides the objective panel and opens the tutorial panel.
    /// </summary>
    public void ObjectiveOK()
    {        
        TutorialPanal.SetActive(true);
        ObjectivePlanal.SetActive(false);

    }

    /// <summary>
    /// Reloads the current scene by name. timeScale is reset first because it carries over into the
    /// reloaded scene.
    /// </summary>
    public void Restart_Button()
    {


        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();

        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
    }
    /// <summary>
    /// Loads build index 0 after an optional interstitial, with the button sound started just
    /// before the load.
    /// </summary>
    public void Home_Button()
    {
        if (PlayerPrefs.GetInt("RemoveAdsTZ") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        Time.timeScale = 1;
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Advances the saved level and reloads this scene, whose Start then sets up the new level.
    /// Example: with 20 levels, level 19 becomes 20, which equals the length, so Unlocked_levels is
    /// lowered by one and scene 0 loads. If the saved level is already at or past the length, only
    /// the sound and timeScale change.
    /// </summary>
    public void NextLevel_Button()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("Selectedlevel", 0) < Levels.Length)
        {
            PlayerPrefs.SetInt("Selectedlevel", PlayerPrefs.GetInt("Selectedlevel", 0) + 1);

            if (PlayerPrefs.GetInt("Selectedlevel") == Levels.Length)
            {
                PlayerPrefs.SetInt("Unlocked_levels", PlayerPrefs.GetInt("Unlocked_levels") - 1);
                Application.LoadLevel(0);
            }
            else
            {
                Application.LoadLevel(Application.loadedLevelName);

            }

        }


    }
    /// <summary>
    /// Loads build index 2 directly.
    /// </summary>
    public void Car_Fly()
    {
        Application.LoadLevel(2);
    }
    /// <summary>
    /// In rain, the first press adds 20 XP and shows the new total, and later presses report that
    /// the wipers are already on. In dry levels it only shows a message and never sets
    /// wippersClickedOnce.
    /// </summary>
    public void Wippers()
    {


        if (IsRaining && !wippersClickedOnce)
        {
            PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") + 20);
            MyText.text = PlayerPrefs.GetInt("XPS") + "XP";

            XP.text = " XP: " + PlayerPrefs.GetInt("XPS");

            MyText.gameObject.SetActive(true);
            // Also disarms the no-wiper penalty in Update if the gas has not been pressed yet.
            wippersClickedOnce = true;
        }
        else if (!wippersClickedOnce && !IsRaining)
        {
            MyText.text = "No Need for wipers";
            MyText.gameObject.SetActive(true);
        }
        else
        {
            MyText.text = "Wipers already on";
            MyText.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Toggles the belt by speed. If the belt is off below 15, it fastens and pays 20 XP only the
    /// first time. If it is off above 20, it fastens with a 20 XP penalty, which applies on every
    /// such fastening. Any other case, including a press while the belt is on, unfastens it.
    /// Example: off at speed 17 stays off and shows the off message.
    /// </summary>
    public void SeatBelt()
    {

        if (carScript.speed < 15 && !SeatBeltOnOnce)
        {
            if (!SeatBeltOnOnceXP)
            {
                PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") + 20);
                MyText.text = "20XP awarded";

                MyText.gameObject.SetActive(true);
                SeatBeltOnOnceXP = true;
                XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
            }
            else
            {
                MyText.text = "Seatbelt on";
                MyText.gameObject.SetActive(true);
            }



            SeatBeltOnOnce = true;
        }
        else if (carScript.speed > 20 && !SeatBeltOnOnce)
        {
            PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") - 20);
            MyText.text = "Late seatbelt  -20XP";

            MyText.gameObject.SetActive(true);
            SeatBeltOnOnce = true;
            XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
        }
        else
        {
            MyText.text = "Seatbelt is off";
            MyText.gameObject.SetActive(true);
            SeatBeltOnOnce = false;
        }
    }
}
