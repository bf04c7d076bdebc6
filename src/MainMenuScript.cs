/*
 * Runs the main menu flow of main menu, mode selection, car selection and level selection by
 * turning panel GameObjects on and off from button handlers. Progress and purchases live in
 * PlayerPrefs: coins, per-car purchase flags keyed "IsCarPerchased" plus an index, the unlocked
 * level index, per-level star counts and the ad removal flag. Start seeds these on first run and
 * copies them into buttons and stars. The car field is shared by carChange, carChangeBack,
 * carBought, buyButton and CarSelcted, so CarsSelect and CarPrices are read in parallel by that
 * index. Choices go into PlayerPrefs (SelectedMode, GameMode, Car, Selectedlevel) before scene 1
 * is loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class MainMenuScript : MonoBehaviour
{


    public GameObject MainMenu;
    public GameObject LevelSelection;
    public GameObject carSelection;
    public GameObject carSelectionPanal;
    public GameObject ModeSelection;
    public GameObject LoadingPanal;
    public GameObject Relaxmode;
    public GameObject RedLight;

    public GameObject YellowLight;
    public GameObject GreenLight;
    public GameObject BuyButton;
    public GameObject OKButtonInCarSelect;
    public GameObject carPricePanal;
    public GameObject[] Levels;
    public GameObject[] CarsSelect;
    public GameObject[] Stars;
  public int[]     CarPrices;
    public GameObject CoinsText;
	public GameObject CarPriceText;
    public GameObject next;
    public GameObject back;
    bool logo;
    int car;
public GameObject RemoveAdsTZ;

    public GameObject RestoreMessageDialog;
    public Text RestoreMessagetext;
    /// <summary>
    /// Awake sets this to the latest awakened menu component, giving other code static access to
    /// it.
    /// </summary>
    public static MainMenuScript instance = null;
    void Awake() { instance = this; }

    void Start()
    {
	// Car 0 is marked purchased on every start, not only on first run, so the default car can
	// always be confirmed.
	PlayerPrefs.SetInt ("IsCarPerchased0", 1);
        logo = true;
        BuyButton.SetActive(false);
        // The "once" key makes this seeding run only on first launch; later launches keep the
        // stored flags untouched.
        if (!PlayerPrefs.HasKey("once"))
        {
		PlayerPrefs.SetInt ("IsCarPerchased0", 1);
            PlayerPrefs.SetInt("IsCarPerchased1", 0);
            PlayerPrefs.SetInt("IsCarPerchased2", 0);
            PlayerPrefs.SetInt("IsCarPerchased3", 0);
            PlayerPrefs.SetInt("IsCarPerchased4", 0);
            PlayerPrefs.SetInt("IsCarPerchased5", 0);
            PlayerPrefs.SetInt("IsCarPerchased6", 0);
            PlayerPrefs.SetInt("once", 1);
            PlayerPrefs.SetInt("RemoveAdsTZ", 0);
        }

        CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
        // Unlocked_levels is the highest unlocked index, and the loop below includes it. A value
        // of 0 opens one level, so Levels and Stars need one entry more than the value.
        int unlocked_levels = PlayerPrefs.GetInt("Unlocked_levels", 0);
        // The relax mode button opens only when Unlocked_levels is 5 or more.
        if (unlocked_levels <= 4)
        {
            Relaxmode.GetComponent<Button>().interactable = false;
        }
        else
        {
            Relaxmode.GetComponent<Button>().interactable = true;
        }

        for (int i = 0; i <= unlocked_levels; i++)
        {
            Levels[i].GetComponent<Button>().interactable = true;

            // Star keys are 1-based while the arrays are 0-based, so Levels[0] reads
            // "Level1Stars". Any stored count other than 1, 2 or 3, including an unset 0, lights
            // no stars.
            int j = i + 1;
            if (PlayerPrefs.GetInt("Level" + j + "Stars") == 1)
            {
                Stars[i].transform.GetChild(0).gameObject.SetActive(true);


            }
            if (PlayerPrefs.GetInt("Level" + j + "Stars") == 2)
            {
                Stars[i].transform.GetChild(0).gameObject.SetActive(true);
                Stars[i].transform.GetChild(1).gameObject.SetActive(true);

            }
            if (PlayerPrefs.GetInt("Level" + j + "Stars") == 3)
            {
                Stars[i].transform.GetChild(0).gameObject.SetActive(true);
                Stars[i].transform.GetChild(1).gameObject.SetActive(true);
                Stars[i].transform.GetChild(2).gameObject.SetActive(true);

            }
        }

        // Both coroutines run side by side; LogoOn_Off keeps rescheduling itself for as long as
        // this component runs.
        StartCoroutine(LogoOn_Off());
        StartCoroutine(Loading(3f));
    }



 	/// <summary>
 	/// The flag is saved and the button hidden only when Billing.Buy returns true; otherwise
 	/// nothing changes.
 	/// </summary>
 	public void BuyRemoveAds()
    {
        if (Billing.Buy("RemoveAds"))
        {
            PlayerPrefs.SetInt("RemoveAdsTZ", 1);
            RemoveAdsTZ.SetActive(false);
        }
    }
    /// <summary>
    /// The dialog opens in both cases, with the message chosen by whether Billing.Owns reports the
    /// item.
    /// </summary>
    public void RestorPurchases()
    {
        if (Billing.Owns("RemoveAds"))
        {
            PlayerPrefs.SetInt("RemoveAdsTZ", 1);
            RemoveAdsTZ.SetActive(false);
            RestoreMessagetext.text = "Purchases restored";
        }
        else
        {
            RestoreMessagetext.text = "No purchases to restore";
        }
        RestoreMessageDialog.SetActive(true);
    }

    public void RestoreMessageOK()
    {
        RestoreMessageDialog.SetActive(false);
    }

    void Update()
    {

    }

    /// <summary>
    /// Steps the lights every half second, red to yellow to green and back to red. If none is
    /// active, none is turned on, but a new pass is still started.
    /// </summary>
    IEnumerator LogoOn_Off()
    {
        yield return new WaitForSeconds(0.5f);
        if (GreenLight.activeSelf == true)
        {
            YellowLight.SetActive(false);
            GreenLight.SetActive(false);
            RedLight.SetActive(true);
        }
        else if (YellowLight.activeSelf == true)
        {
            YellowLight.SetActive(false);
            GreenLight.SetActive(true);
            RedLight.SetActive(false);
        }
        else if (RedLight.activeSelf == true)
        {
            YellowLight.SetActive(true);
            GreenLight.SetActive(false);
            RedLight.SetActive(false);
        }
        StartCoroutine(LogoOn_Off());
    }

    /// <summary>
    /// Shows the loading panel for w seconds, then requests the banner unless ads were removed,
    /// then hides the panel.
    /// </summary>
    IEnumerator Loading(float w)
    {
        LoadingPanal.SetActive(true);
        yield return new WaitForSeconds(w);
        if (PlayerPrefs.GetInt("RemoveAdsTZ") == 0)
        {
            ConsoliAds.Instance.ShowBanner(1);
        }
        
        
        LoadingPanal.SetActive(false);
    }

    public void Play_Button()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        ModeSelection.SetActive(true);
        MainMenu.SetActive(false);
    }

    /// <summary>
    /// SelectedMode is always stored, but GameMode is written only for 1 or 2, so any other value
    /// keeps the previous GameMode.
    /// </summary>
    public void Mode_Button(int mode)
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("SelectedMode", mode);
        ModeSelection.SetActive(false);
        carSelection.SetActive(true);
        carSelectionPanal.SetActive(true);


        if (mode == 1)
        {
            PlayerPrefs.SetInt("GameMode", 1);
        }
        else if (mode == 2)
        {
            PlayerPrefs.SetInt("GameMode", 2);

        }

    }
    /// <summary>
    /// Hides the current car, moves forward and shows the back button, then shows the new car and
    /// refreshes its buy state and price. For example, with 7 cars, moving from 5 to 6 reaches
    /// Length - 1 and hides next.
    /// </summary>
    public void carChange()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        if (car < CarsSelect.Length)
        {
            CarsSelect[car].SetActive(false);
            car++;
            back.SetActive(true);
        }
        CarsSelect[car].SetActive(true);
        carBought();


		CarPriceText.GetComponent<Text> ().text = CarPrices[car] + " $";

        if (car == CarsSelect.Length -1 )
        {
            next.SetActive(false);

        }
    }
    /// <summary>
    /// Steps back, stopping at index 0, where the back button is hidden; the next button reappears
    /// after any step back.
    /// </summary>
    public void carChangeBack()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        CarsSelect[car].SetActive(false);

        if (car > 0)
        {
            car--;
            next.SetActive(true);
        }

        if (car == 0)
        {
            back.SetActive(false);

        }
        CarsSelect[car].SetActive(true);
        carBought();


		CarPriceText.GetComponent<Text> ().text = CarPrices[car] + " $";
    }


    /// <summary>
    /// Picks one of three states for the current car. If it is not owned and affordable, Buy is
    /// enabled. If it is not owned and coins are short, Buy shows but is disabled (price 500, coins
    /// 300). If it is owned, Buy and the price hide and OK is enabled. A flag other than 0 or 1
    /// matches no branch and leaves the buttons as they were.
    /// </summary>
    public void carBought()
    {
        if (PlayerPrefs.GetInt("IsCarPerchased" + car) == 0 && PlayerPrefs.GetInt("Coins") >= CarPrices[car])
        {

            BuyButton.SetActive(true);
            carPricePanal.SetActive(true);
            BuyButton.GetComponent<Button>().interactable = true;
            OKButtonInCarSelect.GetComponent<Button>().interactable = false;
        }

        else if (PlayerPrefs.GetInt("IsCarPerchased" + car) == 0 && PlayerPrefs.GetInt("Coins") < CarPrices[car])
        {
            BuyButton.SetActive(true);
            carPricePanal.SetActive(true);
            BuyButton.GetComponent<Button>().interactable = false;
            OKButtonInCarSelect.GetComponent<Button>().interactable = false;

        }

        else if (PlayerPrefs.GetInt("IsCarPerchased" + car) == 1)
        {

            BuyButton.SetActive(false);
            carPricePanal.SetActive(false);
            OKButtonInCarSelect.GetComponent<Button>().interactable = true;
        }

    }

    /// <summary>
    /// In GameMode 2 scene 1 is loaded straight away with no level choice; in any other mode the
    /// level selection panel opens next.
    /// </summary>
    public void CarSelcted()
    {
        PlayerPrefs.SetInt("Car", car);
        if(PlayerPrefs.GetInt("GameMode") == 2)
        {
            Application.LoadLevel(1);
            StartCoroutine(Loading(1f));
        }

        carSelection.SetActive(false);
        LevelSelection.SetActive(true);
        carSelectionPanal.SetActive(false);
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Takes the price from the coins without checking them itself. It relies on carBought leaving
    /// Buy interactable only when coins are at least the price. Coins are saved before the text is
    /// refreshed, so the display shows the new balance.
    /// </summary>
    public void buyButton()
    {
        GameObject.Find("PurchaseSound").GetComponent<AudioSource>().Play();
        Debug.Log("In Buy Button");
        carPricePanal.SetActive(false);
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - CarPrices[car]);
        CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
        OKButtonInCarSelect.GetComponent<Button>().interactable = true;
        PlayerPrefs.SetInt("IsCarPerchased" + car, 1);
        BuyButton.SetActive(false);
        OKButtonInCarSelect.SetActive(true);
    }

    /// <summary>
    /// Back navigation shows an interstitial unless ads were removed.
    /// </summary>
    public void Back_Button_Mode_To_Menu()
    {
        if (PlayerPrefs.GetInt("RemoveAdsTZ") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        ModeSelection.SetActive(false);
        MainMenu.SetActive(true);
    }
    public void Back_Button_LevelSelection_To_Mode()
    {
        if (PlayerPrefs.GetInt("RemoveAdsTZ") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        ModeSelection.SetActive(true);
        MainMenu.SetActive(false);
        LevelSelection.SetActive(false);
    }



    /// <summary>
    /// The stored Selectedlevel is read back by TimeScriptStandard, which uses 1 when it is
    /// missing.
    /// </summary>
    public void Level_selection(int Selectedlevel)
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("Selectedlevel", Selectedlevel);
        Application.LoadLevel(1);

    }
    /// <summary>
    /// Opens whatever URL the ad SDK returns.
    /// </summary>
    public void More()
    {
       
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

    public void RateUs()
    {
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }


}
