/*
 * Tracks a player passing through one level's checkpoints in a fixed order, then decides pass or
 * fail once all of them are taken. The "Selectedlevel" PlayerPrefs value picks an entry of Points,
 * and that entry's children are the checkpoints. Start counts them into the static
 * PointsChildCount. Each trigger entry is matched by name against the next expected child. A match
 * plays the ring sound, hides the checkpoint and advances Count. When Count reaches the child
 * count, the stored "XPS" value is compared with a per-level threshold and GPS shows the completed
 * or failed dialog. Hitting an "envi"-tagged object shakes the camera and takes 50 off "XPS".
 */
using UnityEngine;
using UnityEngine.UI;
public class OnTriggerEnterCheck : MonoBehaviour
{
    // support  2 functions:
    // collision set unactive
    // collision counter;

    // This array include different Points which each one of them is a level
    public GameObject[] Points;
    /// <summary>
    /// Static, so every instance shares one value. It is overwritten by whichever instance runs
    /// Start last.
    /// </summary>
    public static int PointsChildCount;


  
  
    public GamePlayScript GPS;
    public Text IndicatorMessage;

    public GameObject cameraShake;
    /// <summary>
    /// Index of the next checkpoint child expected, which is also the number already collected.
    /// </summary>
    int Count;


    // Use this for initialization
    void Start()
    {
        Count = 0;

        // Points needs an element at the stored level index. For example, "Selectedlevel" 12 needs
        // at least 13 entries. The count covers direct children only.
        PointsChildCount = Points[PlayerPrefs.GetInt("Selectedlevel")].transform.GetChildCount();
    }

    // Update is called once per frame
    void Update()
    {
       
    }




    void OnTriggerEnter(Collider other)
    {


        // Keeps GetChild(Count) inside the child range; once all are collected, no more matching
        // happens.
        if (Count != PointsChildCount)
        {
            // Only the child at position Count can match, so entering a later ring early does
            // nothing. The match is by object name, so the collider's object must carry the same
            // name as that child.
            if (other.name == Points[PlayerPrefs.GetInt("Selectedlevel")].transform.GetChild(Count).name)
            {

                GameObject.Find("RingSound").GetComponent<AudioSource>().Play();
                // Hiding the ring keeps the same checkpoint from being counted twice.
                other.gameObject.SetActive(false);
                Count++;
            }

        }
        // This runs in the same call right after the last increment, so the final ring shows a
        // dialog at once. It also runs again on every trigger entry after that.
        if (Count == PointsChildCount)
        {
            // Thresholds by level are 0→250, 1→300, 2→400, 3→500, 4→600, 5→700, 12→750, 13→900,
            // 14→1400, 15→1200, 16→1400, 17→1600. Any other index matches no branch and shows no
            // dialog. For example, level 2 with XPS 350 fails because 350 < 400.
            if (PlayerPrefs.GetInt("Selectedlevel") == 0)
            {
                if (PlayerPrefs.GetInt("XPS") >= 250)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 250)
                {

                    GPS.LevelFaild_Dialog();
                }
            }
            else
             if (PlayerPrefs.GetInt("Selectedlevel") == 1)
            {

                if (PlayerPrefs.GetInt("XPS") >= 300)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 300)
                {
                    GPS.LevelFaild_Dialog();
                }
            }
            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 2)
            {
                if (PlayerPrefs.GetInt("XPS") >= 400)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 400)
                {
                    GPS.LevelFaild_Dialog();
                }
            }

            else
               if (PlayerPrefs.GetInt("Selectedlevel") == 3)
            {
                if (PlayerPrefs.GetInt("XPS") >= 500)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 500)
                {
                    GPS.LevelFaild_Dialog();
                }
            }

            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 4)
            {
                if (PlayerPrefs.GetInt("XPS") >= 600)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 600)
                {
                    GPS.LevelFaild_Dialog();
                }
            }

            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 5)
            {
                if (PlayerPrefs.GetInt("XPS") >= 700)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 700)
                {
                    GPS.LevelFaild_Dialog();
                }
            }
            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 12)
            {
                if (PlayerPrefs.GetInt("XPS") >= 750)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 750)
                {
                    GPS.LevelFaild_Dialog();
                }
            }
            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 13)
            {
                if (PlayerPrefs.GetInt("XPS") >= 900)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 900)
                {
                    GPS.LevelFaild_Dialog();
                }
            }
            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 14)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1400)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 1400)
                {
                    GPS.LevelFaild_Dialog();
                }
            }
            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 15)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1200)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 1200)
                {
                    GPS.LevelFaild_Dialog();
                }
            }
            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 16)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1400)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 1400)
                {
                    GPS.LevelFaild_Dialog();
                }
            }
            else
              if (PlayerPrefs.GetInt("Selectedlevel") == 17)
            {
                if (PlayerPrefs.GetInt("XPS") >= 1600)
                {
                    GPS.LevelComleted_Dialog();
                }
                else
                if (PlayerPrefs.GetInt("XPS") < 1600)
                {
                    GPS.LevelFaild_Dialog();
                }
            }

        }

    }

    /// <summary>
    /// Environment hits give a feedback shake and an XP penalty.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "envi")
        {
            // Sets the shake length on the cameraShake component; that component is expected to
            // count it down.
            cameraShake.GetComponent<cameraShake>().shakeDuration = 0.3f;
            GameObject.Find("GamePlayScript").GetComponent<GamePlayScript>().MyText.text = "Crashed -50Xp";
            GameObject.Find("GamePlayScript").GetComponent<GamePlayScript>().MyText.gameObject.SetActive(true);
            // The penalty is written back to PlayerPrefs with no lower bound, so 20 becomes -30.
            PlayerPrefs.SetInt("XPS", PlayerPrefs.GetInt("XPS") - 50);
            // Refreshes the shown XP so it matches the stored value just written.
            GameObject.Find("GamePlayScript").GetComponent<GamePlayScript>().XP.text = " XP: " + PlayerPrefs.GetInt("XPS");
        }
    }

}
