/*
 * Tests of the main menu scene that call its button handlers and then read PlayerPrefs, which
 * objects are active and the recorded ad, billing and URL requests. They cover the first-run
 * defaults, level locks and stars, the loading lights and banner, the move from mode to car to
 * level, buying and browsing cars, back buttons with interstitials, and remove-ads purchase and
 * restore. Menu() loads scene 0 and runs its first frame, so start code has already run before
 * each check.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    static MainMenuScript Menu()
    {
        Load(0);
        return Get<MainMenuScript>("MainMenuScript");
    }

    [Fact]
    public void Menu_opens_with_first_run_defaults_levels_stars_lights_then_loading_and_banner()
    {
        // Unlocked_levels of 1 leaves Level2 playable and Level3 locked, so the count unlocks one
        // more level than its value.
        PlayerPrefs.SetInt("Unlocked_levels", 1);
        PlayerPrefs.SetInt("Coins", 120);
        PlayerPrefs.SetInt("Level1Stars", 2);
        Menu();
        // With no "once" key the first run sets it to 1 and writes 0 to the purchase and
        // remove-ads flags; the -1 defaults prove the keys were really written.
        Assert.Equal(1, PlayerPrefs.GetInt("once"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsCarPerchased1", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAdsTZ", -1));
        Assert.Equal("120", Get<Text>("CoinsText").text);
        Assert.True(Get<Button>("Level2").interactable);
        Assert.False(Get<Button>("Level3").interactable);
        Transform stars = Obj("Stars1").transform;
        // A Level1Stars value of 2 lights children 0 and 1 of Stars1 and leaves child 2 dark.
        Assert.True(stars.GetChild(1).gameObject.activeSelf);
        Assert.False(stars.GetChild(2).gameObject.activeSelf);
        Assert.False(Get<Button>("Relaxmode").interactable);
        Assert.True(Obj("LoadingPanal").activeSelf);
        // No ad is requested while the loading panel is up; one banner is requested only after the
        // panel closes, which happens by the 3 second mark.
        Assert.Empty(ConsoliAds.Instance.requests);

        Engine.Wait(0.5f);
        Assert.True(Obj("YellowLight").activeSelf);
        Assert.False(Obj("RedLight").activeSelf);
        Engine.Wait(2.5f);
        Assert.False(Obj("LoadingPanal").activeSelf);
        Assert.Equal(new[] { "banner 1" }, ConsoliAds.Instance.requests);
    }

    [Fact]
    public void Later_runs_keep_purchases()
    {
        // With "once" already set the first-run defaults are skipped, so the owned flag of 1
        // survives.
        PlayerPrefs.SetInt("once", 1);
        PlayerPrefs.SetInt("IsCarPerchased1", 1);
        Menu();
        Assert.Equal(1, PlayerPrefs.GetInt("IsCarPerchased1"));
    }

    [Theory]
    [InlineData(4, false)]
    [InlineData(5, true)]
    public void Relax_mode_opens_from_five_unlocked_levels(int unlocked, bool open)
    {
        PlayerPrefs.SetInt("Unlocked_levels", unlocked);
        Menu();
        Assert.Equal(open, Get<Button>("Relaxmode").interactable);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void A_level_lights_as_many_stars_as_it_saved(int saved)
    {
        PlayerPrefs.SetInt("Level1Stars", saved);
        Menu();
        for (int i = 0; i < 3; i++)
            Assert.Equal(i < saved, Obj("Stars1").transform.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void Play_opens_the_modes_and_a_mode_opens_the_cars()
    {
        MainMenuScript m = Menu();
        m.Play_Button();
        Assert.True(Obj("ModeSelection").activeSelf);
        Assert.False(Obj("MainMenu").activeSelf);
        m.Mode_Button(2);
        Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
        Assert.True(Obj("carSelection").activeSelf);
        Assert.False(Obj("ModeSelection").activeSelf);
    }

    [Fact]
    public void A_mode_other_than_1_or_2_leaves_the_game_mode()
    {
        PlayerPrefs.SetInt("GameMode", 2);
        // Mode 3 is saved only as SelectedMode, while GameMode keeps its earlier 2.
        Menu().Mode_Button(3);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedMode"));
        Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
    }

    [Fact]
    public void Browsing_cars_shows_price_and_buy_or_ok_by_ownership_and_coins()
    {
        PlayerPrefs.SetInt("Coins", 300);
        MainMenuScript m = Menu();
        // The first carChange moves from car 0 to car 1, priced 300, so 300 coins just pay for it.
        // The next car is locked out with the same coins.
        m.carChange();
        Assert.True(Obj("CarSelect1").activeSelf);
        Assert.False(Obj("CarSelect0").activeSelf);
        Assert.True(Obj("back").activeSelf);
        Assert.Equal("300 $", Get<Text>("CarPriceText").text);
        Assert.True(Obj("BuyButton").activeSelf);
        Assert.True(Get<Button>("BuyButton").interactable);
        Assert.False(Get<Button>("OKButtonInCarSelect").interactable);
        m.carChange();
        Assert.False(Get<Button>("BuyButton").interactable);
        m.carChange();
        // Four steps forward reach the last car, which hides next. Four steps back return to car
        // 0, which needs no buying, so the buy button hides and OK opens.
        m.carChange();
        Assert.False(Obj("next").activeSelf);
        for (int i = 0; i < 4; i++)
            m.carChangeBack();
        Assert.False(Obj("back").activeSelf);
        Assert.True(Obj("next").activeSelf);
        Assert.False(Obj("BuyButton").activeSelf);
        Assert.True(Get<Button>("OKButtonInCarSelect").interactable);
    }

    [Fact]
    public void Buying_a_car_pays_and_marks_it_owned()
    {
        PlayerPrefs.SetInt("Coins", 500);
        MainMenuScript m = Menu();
        m.carChange();
        // 500 - 300 leaves 200 coins, which are saved and shown at once, and the car is marked
        // owned.
        m.buyButton();
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("200", Get<Text>("CoinsText").text);
        Assert.Equal(1, PlayerPrefs.GetInt("IsCarPerchased1"));
        Assert.False(Obj("BuyButton").activeSelf);
        Assert.True(Get<Button>("OKButtonInCarSelect").interactable);
    }

    [Fact]
    public void Confirming_the_car_opens_levels_in_mode_1_and_drives_at_once_in_mode_2()
    {
        MainMenuScript m = Menu();
        m.Mode_Button(1);
        m.carChange();
        m.CarSelcted();
        Assert.Equal(1, PlayerPrefs.GetInt("Car"));
        Assert.True(Obj("LevelSelection").activeSelf);
        // In mode 1 the scene stays MainMenu after a frame, because a level must still be chosen.
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);

        m.Mode_Button(2);
        m.CarSelcted();
        // In mode 2 CarSelcted loads GamePlay on the next frame without a level choice.
        Engine.Frame();
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void Choosing_a_level_saves_it_and_loads_the_game()
    {
        PlayerPrefs.SetInt("GameMode", 1);
        Menu().Level_selection(3);
        Assert.Equal(3, PlayerPrefs.GetInt("Selectedlevel"));
        Engine.Frame();
        Assert.Equal("GamePlay", Application.loadedLevelName);
        // The second frame runs the level's start code, and level index 3 shows the object Level4.
        Engine.Frame();
        Assert.True(Obj("Level4").activeSelf);
    }

    [Fact]
    public void Back_buttons_go_back_with_an_interstitial()
    {
        MainMenuScript m = Menu();
        m.Play_Button();
        m.Back_Button_Mode_To_Menu();
        Assert.True(Obj("MainMenu").activeSelf);
        Assert.False(Obj("ModeSelection").activeSelf);
        // CarSelcted here only opens level selection and asks for no ad, so the two back buttons
        // account for the two interstitials.
        m.CarSelcted();
        m.Back_Button_LevelSelection_To_Mode();
        Assert.True(Obj("ModeSelection").activeSelf);
        Assert.False(Obj("LevelSelection").activeSelf);
        Assert.Equal(new[] { "interstitial 1", "interstitial 1" }, ConsoliAds.Instance.requests);
    }

    [Fact]
    public void More_games_and_rate_us_open_the_store_addresses()
    {
        MainMenuScript m = Menu();
        m.More();
        m.RateUs();
        Assert.Contains("OpenURL https://example.com/more-games", Engine.Lines);
        Assert.Contains("OpenURL https://example.com/rate-us", Engine.Lines);
    }

    [Fact]
    public void Remove_ads_unpaid_leaves_ads_on_and_restore_says_so()
    {
        MainMenuScript m = Menu();
        m.BuyRemoveAds();
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAdsTZ"));
        Assert.True(Obj("RemoveAdsTZ").activeSelf);
        m.RestorPurchases();
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAdsTZ"));
        Assert.True(Obj("RestoreMessageDialog").activeSelf);
        Assert.Equal("No purchases to restore", Get<Text>("RestoreMessagetext").text);
        m.RestoreMessageOK();
        Assert.False(Obj("RestoreMessageDialog").activeSelf);
    }

    [Fact]
    public void Remove_ads_paid_removes_them_and_restore_brings_that_back()
    {
        Billing.MarkPaid("RemoveAds");
        MainMenuScript m = Menu();
        m.BuyRemoveAds();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdsTZ"));
        Assert.False(Obj("RemoveAdsTZ").activeSelf);

        // Wiping PlayerPrefs and loading the menu again stands for a new install, so restore alone
        // has to bring the flag back from billing.
        PlayerPrefs.DeleteAll();
        m = Menu();
        m.RestorPurchases();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdsTZ"));
        Assert.False(Obj("RemoveAdsTZ").activeSelf);
        Assert.Equal("Purchases restored", Get<Text>("RestoreMessagetext").text);
    }

    [Fact]
    public void No_ad_is_asked_for_once_ads_are_removed()
    {
        // "once" keeps the first-run defaults from writing 0 over the remove-ads flag, and the 3.1
        // second wait passes the point where a banner would be asked for.
        PlayerPrefs.SetInt("once", 1);
        PlayerPrefs.SetInt("RemoveAdsTZ", 1);
        MainMenuScript m = Menu();
        Engine.Wait(3.1f);
        m.Back_Button_Mode_To_Menu();
        m.Back_Button_LevelSelection_To_Mode();
        GamePlayScript g = Drive(0);
        g.Pause_Button();
        g.LevelComleted_Dialog();
        g.LevelFaild_Dialog();
        g.Home_Button();
        Assert.Empty(ConsoliAds.Instance.requests);
    }
}
