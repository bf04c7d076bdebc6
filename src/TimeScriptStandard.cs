/*
 * Counts play time upward and shows both that clock and a countdown in UI Text. Awake reads the
 * selected level, seeds the clock from the inspector Hours, Minutes and Seconds, works out
 * remaining values against a limit of 8 and 29 (15 and 60 on level 5), and starts StartTimer. Each
 * tick advances the clock and calls Time, which formats the clock, recomputes the remaining
 * values, flashes the countdown in the last 30 seconds and, at the end, sets stop and asks
 * GamePlayHandler for the level failed dialog. The stop flag pauses the ticks and makes Time
 * return early.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TimeScriptStandard : MonoBehaviour
{

    /// <summary>
    /// Backing fields for the hours, minutes and seconds properties.
    /// </summary>
    private int _minutes;
    private int _hours;
    private int _seconds;
    public string CurrentTime;
    public string CurrentTimeRemains;
    public string TimeRemains;
    public int Hours, Minutes, Seconds;
    public Text timeText;
    public int HoursRem, MinutesRem, SecondsRem;

    public Text TimeTextRem;
    int selectedLevel_Prefs;
    public GamePlayScript GamePlayHandler;
    public bool stop;
    bool isAnimStarted = false;
    int maxH, maxM;
    WaitForSeconds wait;

    /// <summary>
    /// Overwrites the clock only; the remaining values are not touched until the next Time call.
    /// </summary>
    public void settime(int H, int M, int S)
    {
        hours = H;
        minutes = M;
        seconds = S;
    }
    void Awake()
    {

        selectedLevel_Prefs = PlayerPrefs.GetInt("Selectedlevel", 1);
        hours = Hours;
        minutes = Minutes;
        seconds = Seconds;

		// These are the limits the remaining values are measured from. For example, Minutes 0 and
		// Seconds 0 start MinutesRem at 29 and SecondsRem at 60.
		maxH = 8;
		maxM = 29;

        if (selectedLevel_Prefs == 5)
        {
            maxH = 15;
            maxM = 60;
        }
        // SecondsRem is 60 minus seconds, so with seconds rolling from 1 to 59 it runs from 59
        // down to 1 rather than reaching 0.
        HoursRem = maxH - hours;
        MinutesRem = maxM - minutes;
        SecondsRem = 60 - seconds;
        StartCoroutine(this.StartTimer());
    }


    public int seconds
    {
        get
        {
            return _seconds;
        }
        set
        {
            _seconds = value;
        }
    }

    public int minutes
    {
        get
        {
            return _minutes;
        }
        set
        {
            _minutes = value;
        }
    }

    public int hours
    {
        get
        {
            return _hours;
        }
        set
        {
            _hours = value;
        }
    }

    /// <summary>
    /// Ticks once a second and restarts itself; while stop is set it waits and does not count.
    /// Seconds roll from 59 to 1 and minutes the same way, and hours wrap to 1 after 24.
    /// </summary>
    IEnumerator StartTimer()
    {

        while (stop)
            yield return null;

        wait = new WaitForSeconds(1);
        yield return wait;
        if (seconds < 59)
        {
            seconds++;
        }
        else
        {
            seconds = 1;
            if (minutes < 59)
            {
                minutes++;
            }
            else
            {
                minutes = 1;
                if (hours < 24)
                {
                    hours++;
                }
                else
                {
                    hours = 1;
                }
            }
        }
        Time();
        StartCoroutine(this.StartTimer());
    }

    public void Time()
    {

        if (stop)
            return;

        // Abs drops any sign, so the text never shows a minus.
        int Hrs = Mathf.Abs(hours);
        int Mins = Mathf.Abs(minutes);
        int Secs = Mathf.Abs(seconds);

        string TimeLevelHrs = Hrs.ToString();
        string TimeLevelMin = Mins.ToString();
        string TimeLevelSec = Secs.ToString();

        if (Hrs < 10)
        {
            TimeLevelHrs = "0" + TimeLevelHrs;
        }

        if (Mins < 10)
        {
            TimeLevelMin = "0" + TimeLevelMin;
        }

        if (Secs < 10)
        {
            TimeLevelSec = "0" + TimeLevelSec;
        }
        CurrentTime = TimeLevelHrs + ":" + TimeLevelMin + ":" + TimeLevelSec;

        Hours = hours;
        Minutes = minutes;
        Seconds = seconds;

        // HoursRem is recomputed only while above 0, and MinutesRem is held at 0 once it reaches
        // 0, so neither climbs back. With maxH 8, hours reaching 8 freezes HoursRem at 0.
        if (HoursRem > 0)
			HoursRem = maxH - hours;

        if (MinutesRem > 0)
			MinutesRem = maxM - minutes;
        else
            MinutesRem = 0;
        if (SecondsRem > -1)
			SecondsRem = 60 - seconds;

        // Example: seconds at 59 gives SecondsRem 1, which shows "0:0", stops the tick sound and the
        // timer, and fails the level.
        if (HoursRem == 0 && MinutesRem == 0 && SecondsRem <= 1)
        {
            Debug.Log("Hours Remaining inside ---" + HoursRem + "Minutes Remaining" + MinutesRem + "Seconds Remaining ----" + SecondsRem);
            CurrentTimeRemains = "0:0";
            TimeTextRem.text = CurrentTimeRemains;
            GameObject.Find("TICTOC").GetComponent<AudioSource>().Stop();
            stop = true;
            StartCoroutine(delayed_levelFail());
        }

        // The red color starts in the final 30 seconds; isAnimStarted makes the flash loop and the
        // tick sound start only once.
        if (HoursRem == 0 && MinutesRem == 0 && SecondsRem <= 30)
        {
            TimeTextRem.color = Color.red;
            if (!isAnimStarted)
            {
                isAnimStarted = true;
                GameObject.Find("TICTOC").GetComponent<AudioSource>().Play();
                StartCoroutine(delayed_TimeLeftAnim());
            }
        }

        timeText.text = CurrentTime;

        // Once time is up the "0:0" above stays.
        if (stop)
            return;

        // Pads minutes and seconds under 10: MinutesRem 5 and SecondsRem 7 give "05:07".
        if (SecondsRem < 10)
        {
            CurrentTimeRemains = Mathf.Abs(MinutesRem).ToString("00") + ":" + "0" + Mathf.Abs(SecondsRem);
        }
        else
        {
            CurrentTimeRemains = Mathf.Abs(MinutesRem).ToString("00") + ":" + Mathf.Abs(SecondsRem);
        }
        TimeTextRem.text = CurrentTimeRemains;

    }

    /// <summary>
    /// Hides and then shows the countdown text one second apart, restarting itself so the flashing
    /// keeps going.
    /// </summary>
    IEnumerator delayed_TimeLeftAnim()
    {
        wait = new WaitForSeconds(1);
        yield return wait;
        TimeTextRem.gameObject.SetActive(false);
        wait = new WaitForSeconds(1);
        yield return wait;
        TimeTextRem.gameObject.SetActive(true);
        StartCoroutine(delayed_TimeLeftAnim());
    }

    /// <summary>
    /// Waits 0.4 seconds after time runs out before asking GamePlayHandler for the failed dialog.
    /// </summary>
    IEnumerator delayed_levelFail()
    {
        wait = new WaitForSeconds(0.4f);
        yield return wait;
        GamePlayHandler.LevelFaild_Dialog();
    }

    void Update()
    {

    }


}
