/*
 * Shows a parking progress slider while this object stays inside a trigger named "Straight",
 * "Reverse" or "Parallel", raising it by a fixed step on each stay callback. Once the slider
 * reaches 1, it compares the stored "XPS" score with the threshold for the stored "Selectedlevel"
 * and opens the completed or failed dialog on GPS. Leaving one of those triggers hides the slider
 * and resets the progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnTriggerSTAY : MonoBehaviour
{

    public Slider parkingS;
    public GamePlayScript GPS;
    /// <summary>
    /// Stays 0 until a result dialog has been opened, then becomes 1; only Start resets it, so
    /// later stays in a full zone open no second dialog.
    /// </summary>
    int flag;
    /// <summary>
    /// Progress written into the slider; it is kept while inside the zone and cleared only on exit.
    /// </summary>
    float sec;
    void Start()
    {
        flag = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.name == "Straight" || other.name == "Reverse" || other.name == "Parallel")
        {
            this.parkingS.gameObject.SetActive(true);
            // Each physics-step stay call adds 0.003, so reaching 1 from zero takes 334 calls (333
            // × 0.003 = 0.999).
            sec += 0.003f;
            parkingS.value = sec;
        }
        // This check runs on every stay call, even for colliders with other names, so a full
        // slider can trigger the result from any overlap.
        if (parkingS.value >= 1f)
        {
            // Thresholds by level: 6 needs 800, 7 needs 900, 8 needs 950, 9 to 11 need 1000, 18
            // needs 1600 and 19 needs 1700. For example, level 7 with XPS 850 fails. Any other
            // level opens no dialog and leaves flag at 0.
            if (PlayerPrefs.GetInt("Selectedlevel") == 6 && flag == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 800)
                {

                    GPS.LevelComleted_Dialog();
                }
                else if (PlayerPrefs.GetInt("XPS") < 800)
                {
                    GPS.LevelFaild_Dialog();

                }
                flag = 1;
            }
            else if (PlayerPrefs.GetInt("Selectedlevel") == 7 && flag == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 900)
                {

                    GPS.LevelComleted_Dialog();
                }
                else if (PlayerPrefs.GetInt("XPS") < 900)
                {
                    GPS.LevelFaild_Dialog();

                }
                flag = 1;
            }
            else if (PlayerPrefs.GetInt("Selectedlevel") == 8 && flag == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 950)
                {

                    GPS.LevelComleted_Dialog();
                }
                else if (PlayerPrefs.GetInt("XPS") < 950)
                {
                    GPS.LevelFaild_Dialog();

                }
                flag = 1;
            }
            else if (PlayerPrefs.GetInt("Selectedlevel") == 9 && flag == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1000)
                {

                    GPS.LevelComleted_Dialog();
                }
                else if (PlayerPrefs.GetInt("XPS") < 1000)
                {
                    GPS.LevelFaild_Dialog();

                }
                flag = 1;
            }
            else if (PlayerPrefs.GetInt("Selectedlevel") == 10 && flag == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1000)
                {

                    GPS.LevelComleted_Dialog();
                }
                else if (PlayerPrefs.GetInt("XPS") < 1000)
                {
                    GPS.LevelFaild_Dialog();

                }
                flag = 1;
            }
            else if (PlayerPrefs.GetInt("Selectedlevel") == 11 && flag == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1000)
                {

                    GPS.LevelComleted_Dialog();
                }
                else if (PlayerPrefs.GetInt("XPS") < 1000)
                {
                    GPS.LevelFaild_Dialog();

                }
                flag = 1;
            }
            else if (PlayerPrefs.GetInt("Selectedlevel") == 18 && flag == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1600)
                {

                    GPS.LevelComleted_Dialog();
                }
                else if (PlayerPrefs.GetInt("XPS") < 1600)
                {
                    GPS.LevelFaild_Dialog();

                }
                flag = 1;
            }
            else if (PlayerPrefs.GetInt("Selectedlevel") == 19 && flag == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1700)
                {

                    GPS.LevelComleted_Dialog();
                }
                else if (PlayerPrefs.GetInt("XPS") < 1700)
                {
                    GPS.LevelFaild_Dialog();

                }
                flag = 1;
            }
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.name == "Straight" || other.name == "Reverse" || other.name == "Parallel")
        {
            this.parkingS.gameObject.SetActive(false);
            // Only sec is cleared here; the slider keeps its old value until the next stay call
            // overwrites it.
            sec = 0;
        }

    }
}
