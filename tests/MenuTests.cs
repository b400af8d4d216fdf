using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the static state that the menu, the engine stand-in and the other stand-ins keep.
/// </summary>
public class MenuTest
{
    protected StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test. The shared
    /// static state is also why parallel test runs are disabled.
    /// </summary>
    public MenuTest()
    {
        PlayerPrefs.DeleteAll();
        GameManager.next = false;
        GameManager.lvlcomplete = false;
        // CurrentBike is static and survives from one scene to the next.
        MM_Manager.CurrentBike = 0;
        Application.quitting = false;
        Application.levelToLoad = -1;
        AudioListener.pause = false;
        AdNetworks.shown.Clear();
        AdNetworks.bannerUp = false;
        Store.paid = false;
        // Console output is captured so that tests can read what is printed.
        Console.SetOut(output);
    }
}

public class MenuTests : MenuTest
{
    [Fact]
    public void OpeningShowsSavedProgress()
    {
        PlayerPrefs.SetInt("totalcoins", 1500);
        PlayerPrefs.SetInt("lives", 7);
        // A levels value of 2 opens levels 1 to 3, and thirdfive adds 11 to 15.
        PlayerPrefs.SetInt("levels", 2);
        PlayerPrefs.SetString("Control", "arrow");
        PlayerPrefs.SetInt("thirdfive", 1);
        PlayerPrefs.SetInt("bike", 2);
        MenuScene scene = new MenuScene();

        Assert.Contains("active: Mainmenu_panel arrowing soundonimg", scene.State());
        // Coin texts carry a " $" suffix.
        Assert.Contains("CarNames[2] | coins 1500 $ | coinsmenu 1500 $ | totalstars 7 |", scene.State());
        Assert.Contains("| levels 1 2 3 11 12 13 14 15 |", scene.State());
    }

    [Fact]
    public void OpeningFromALevelGoesWhereTheFlagsSay()
    {
        PlayerPrefs.SetInt("nextToLevel", 1);
        MenuScene scene = new MenuScene();
        Assert.True(scene.menu.levels_panel.activeSelf);
        Assert.False(scene.menu.selection_panel.activeSelf);
        // nextToLevel is used up when it is read.
        Assert.Equal(0, PlayerPrefs.GetInt("nextToLevel"));

        GameManager.next = true;
        scene = new MenuScene();
        Assert.True(scene.menu.selection_panel.activeSelf);
        Assert.False(scene.menu.Mainmenu_panel.activeSelf);
        Assert.True(scene.menu.Bikes[0].activeSelf);
        Assert.True(scene.menu.playbutton.activeSelf);
    }

    [Fact]
    public void FinishedLevelCoinsAreAddedOnce()
    {
        PlayerPrefs.SetInt("coins", 500);
        PlayerPrefs.SetInt("totalcoins", 1000);
        GameManager.lvlcomplete = true;
        // The second scene must not add the coins again: 1000 + 500 gives 1500, not 2000.
        new MenuScene();
        MenuScene scene = new MenuScene();

        Assert.Equal(1500, PlayerPrefs.GetInt("totalcoins"));
        Assert.Equal("1500 $", scene.menu.coins.text);
        Assert.False(GameManager.lvlcomplete);
    }

    [Fact]
    public void MenuButtonsSwitchPanels()
    {
        MM_Manager menu = new MenuScene().menu;
        menu.MM_Buttons("play");
        Assert.True(menu.selection_panel.activeSelf && menu.Bikes[0].activeSelf && menu.playbutton.activeSelf);
        Assert.False(menu.Mainmenu_panel.activeSelf || menu.buybutton.activeSelf);
        menu.MM_Buttons("selectionback");
        Assert.True(menu.Mainmenu_panel.activeSelf);
        Assert.False(menu.selection_panel.activeSelf || menu.Bikes[0].activeSelf);
        menu.MM_Buttons("setting");
        Assert.True(menu.settingpanel.activeSelf);
        menu.MM_Buttons("settingback");
        Assert.False(menu.settingpanel.activeSelf);
        menu.MM_Buttons("dailyreward");
        Assert.True(menu.dailyreward_panel.activeSelf);
        // No button opens the in-app panel here, so it is opened by hand.
        menu.inappspanel.SetActive(true);
        menu.MM_Buttons("inappback");
        Assert.False(menu.inappspanel.activeSelf);
        menu.MM_Buttons("quit");
        Assert.True(menu.quit_panel.activeSelf);
        menu.MM_Buttons("no");
        Assert.True(menu.Mainmenu_panel.activeSelf);
        Assert.False(menu.quit_panel.activeSelf || Application.quitting);
        menu.MM_Buttons("yes");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void LevelListOffersAllCarsWhileSomeAreLocked()
    {
        MenuScene scene = new MenuScene();
        scene.menu.MM_Buttons("play");
        scene.menu.MM_Buttons("selectionplay");
        Assert.True(scene.menu.levels_panel.activeSelf);
        Assert.False(scene.menu.selection_panel.activeSelf || scene.menu.Bikes[0].activeSelf);
        // The all-cars offer appears between 0.9 and 1.1 seconds after the level list opens.
        scene.Wait(0.9f);
        Assert.False(scene.menu.unlockallcarsdialog.activeSelf);
        scene.Wait(0.2f);
        Assert.True(scene.menu.unlockallcarsdialog.activeSelf);
        scene.menu.MM_Buttons("levelsback");
        Assert.True(scene.menu.selection_panel.activeSelf && scene.menu.Bikes[0].activeSelf);
        Assert.False(scene.menu.levels_panel.activeSelf);

        // With all 4 vehicles bought, the offer never appears.
        PlayerPrefs.SetInt("car", 4);
        scene = new MenuScene();
        scene.menu.MM_Buttons("selectionplay");
        scene.Wait(2);
        Assert.False(scene.menu.unlockallcarsdialog.activeSelf);
    }

    [Fact]
    public void EscapeTogglesBetweenMainMenuAndQuitDialog()
    {
        MenuScene scene = new MenuScene();
        scene.Command("escape");
        Assert.True(scene.menu.quit_panel.activeSelf);
        Assert.False(scene.menu.Mainmenu_panel.activeSelf);
        scene.Command("escape");
        Assert.True(scene.menu.Mainmenu_panel.activeSelf);
        Assert.False(scene.menu.quit_panel.activeSelf);
        // This extra frame checks that the escape key does not carry over.
        scene.Frame();
        Assert.True(scene.menu.Mainmenu_panel.activeSelf);
    }

    [Fact]
    public void ClickedDialogsCloseThemselves()
    {
        MenuScene scene = new MenuScene();
        scene.menu.nocoins.SetActive(true);
        // closeerror closes whichever object the last click selected.
        scene.Command("select nocoins");
        scene.Command("closeerror");
        Assert.False(scene.menu.nocoins.activeSelf);
        bool inapp = MM_Manager.inappbool;
        scene.Command("select removeadsbtn");
        scene.Command("closeinapppenal");
        Assert.False(scene.menu.removeadsbtn.activeSelf);
        Assert.NotEqual(inapp, MM_Manager.inappbool);
    }

    [Fact]
    public void NextAndPreviousWrapAndShowPriceStatsAndBuyOrPlay()
    {
        PlayerPrefs.SetInt("unlock1", 1);
        MenuScene scene = new MenuScene();
        // Previous from vehicle 0 wraps to 4, and Next from 4 wraps back to 0.
        scene.menu.Previous();
        Assert.Equal(4, MM_Manager.CurrentBike);
        Assert.Contains("buybutton", scene.State());
        Assert.Contains("CarNames[4] Bikes[4] | coins 0 $ | coinsmenu 0 $ | totalstars 0 | vehicleprice 500000 $ | speed 75 handling 95 brakes 85 |", scene.State());
        scene.menu.Next();
        Assert.Contains("playbutton", scene.State());
        Assert.Contains("CarNames[0] Bikes[0] | coins 0 $ | coinsmenu 0 $ | totalstars 0 | vehicleprice 0 $ | speed 15 handling 19 brakes 17 |", scene.State());
        scene.menu.Next();
        Assert.True(scene.menu.playbutton.activeSelf);
        Assert.False(scene.menu.buybutton.activeSelf);
        Assert.Equal("100000 $", scene.menu.vehicleprice.text);
        // The shown vehicle is saved as "bike".
        Assert.Equal(1, PlayerPrefs.GetInt("bike"));
    }

    [Fact]
    public void PurchasBikeWithEnoughAndTooFewCoins()
    {
        PlayerPrefs.SetInt("totalcoins", 250000);
        MM_Manager menu = new MenuScene().menu;
        menu.Next();
        menu.Next();
        // Vehicle 2 costs 200000, so 250000 leaves 50000. That is too little for vehicle 3.
        menu.PurchasBike();
        Assert.Equal(50000, PlayerPrefs.GetInt("totalcoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock2"));
        Assert.Equal(1, PlayerPrefs.GetInt("car"));
        Assert.True(menu.playbutton.activeSelf);
        Assert.False(menu.buybutton.activeSelf);

        menu.Next();
        menu.PurchasBike();
        Assert.True(menu.nocoins.activeSelf && menu.buybutton.activeSelf);
        Assert.Equal(50000, PlayerPrefs.GetInt("totalcoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("unlock3"));
        menu.close_nocoinsdialog();
        Assert.False(menu.nocoins.activeSelf);
        Assert.True(menu.getcoinsdialog.activeSelf);
        menu.opencloseinapp();
        Assert.True(menu.inappspanel.activeSelf);
        Assert.False(menu.getcoinsdialog.activeSelf);
        menu.opencloseinapp();
        Assert.False(menu.inappspanel.activeSelf);
    }

    [Fact]
    public void LevelLoadsFourSecondsAfterItIsPicked()
    {
        PlayerPrefs.SetInt("levels", 29);
        MenuScene scene = new MenuScene();
        scene.menu.levelSelection_btn(3);
        Assert.True(scene.menu.loading_panel.activeSelf);
        Assert.False(scene.menu.unlockalllevelsdialog.activeSelf);
        Assert.Equal(3, MM_Manager.lvlnumber);
        // The load falls due between 3.9 and 4.1 seconds. levelToLoad is the scene index, while
        // lvlnumber holds the picked level.
        scene.Wait(3.9f);
        Assert.Equal(-1, Application.levelToLoad);
        scene.Wait(0.2f);
        Assert.Equal(1, Application.levelToLoad);
    }

    [Fact]
    public void UnlockAllLevelsOfferHoldsTheLoadUntilClosed()
    {
        MenuScene scene = new MenuScene();
        scene.menu.levelSelection_btn(2);
        Assert.True(scene.menu.unlockalllevelsdialog.activeSelf);
        // The offer holds the load for as long as it stays open. Closing it starts the 4 seconds.
        scene.Wait(10);
        Assert.Equal(-1, Application.levelToLoad);
        scene.menu.closeunlockalllevels();
        Assert.False(scene.menu.unlockalllevelsdialog.activeSelf);
        scene.Wait(4.1f);
        Assert.Equal(1, Application.levelToLoad);
    }

    [Fact]
    public void GatedLevelWithoutAVehicleShowsUnlockAlert()
    {
        PlayerPrefs.SetInt("levels", 29);
        MenuScene scene = new MenuScene();
        scene.menu.MM_Buttons("play");
        scene.menu.MM_Buttons("selectionplay");
        // Level 5 needs a bought vehicle, and none is bought here.
        scene.menu.levelSelection_btn(5);
        Assert.True(scene.menu.unlockalert.activeSelf);
        Assert.False(scene.menu.loading_panel.activeSelf);
        scene.Wait(5);
        Assert.Equal(-1, Application.levelToLoad);
        scene.menu.close_unlockalert();
        Assert.False(scene.menu.unlockalert.activeSelf || scene.menu.levels_panel.activeSelf);
        Assert.True(scene.menu.selection_panel.activeSelf && scene.menu.Bikes[0].activeSelf && scene.menu.CarNames[0].activeSelf);
    }

    [Fact]
    public void ControlSettingAndSound()
    {
        MenuScene scene = new MenuScene();
        scene.Command("Controlsetting tilt");
        Assert.True(scene.menu.tiltimg.activeSelf);
        Assert.False(scene.menu.steeringimg.activeSelf || scene.menu.arrowing.activeSelf);
        Assert.Equal("tilt", PlayerPrefs.GetString("Control"));

        scene.Command("MM_Buttons sound");
        Assert.True(AudioListener.pause);
        Assert.True(scene.menu.soundoffimag.activeSelf);
        scene.Command("MM_Buttons sound");
        Assert.False(AudioListener.pause);
        Assert.True(scene.menu.soundonimg.activeSelf);
    }

    [Fact]
    public void LinksReachTheStandIns()
    {
        MM_Manager menu = new MenuScene().menu;
        menu.MM_Buttons("rateus");
        menu.MM_Buttons("more");
        menu.RateFtn();
        menu.MM_Buttons("share");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.driving.simulator\n"
            + "OpenURL https://play.google.com/store/apps/details?id=com.example.driving.game\n"
            + "OpenURL https://play.google.com/store/apps/details?id=com.example.driving.simulator\n"
            + "Share Offroad Jeep Driving Fun: https://play.google.com/store/apps/details?id=com.example.driving.simulator", output.ToString());
    }

    [Fact]
    public void StartTakesCommandsUntilALevelLoadsAndSavesPrefs()
    {
        string prefs = Path.GetTempFileName();
        File.WriteAllText(prefs, "totalcoins=300000\nlevels=29\n");
        // Vehicle 1 costs 100000, so 300000 becomes 200000. The final Next follows the level load
        // and is never read, so CurrentBike stays 1.
        MenuScene.Run(prefs, new StringReader("MM_Buttons play\nNext\nPurchasBike\nbogus\nMM_Buttons selectionplay\nlevelSelection_btn 1\nwait 5\nNext\n"));

        Assert.Contains("Unknown command: bogus", output.ToString());
        Assert.EndsWith("Loading scene 1, MM_Manager.lvlnumber 1\n", output.ToString());
        Assert.Equal(1, MM_Manager.CurrentBike);
        string saved = File.ReadAllText(prefs);
        File.Delete(prefs);
        Assert.Contains("totalcoins=200000\n", saved);
        Assert.Contains("bike=1\n", saved);
    }

    [Fact]
    public void ChosenVehicleIsShownWhenTheMenuOpensAgain()
    {
        MenuScene scene = new MenuScene();
        scene.menu.Next();
        scene.menu.Next();
        scene.menu.Next();
        // The saved "bike" pref, not the static CurrentBike, decides the vehicle shown.
        MM_Manager.CurrentBike = 0;
        scene = new MenuScene();
        scene.menu.MM_Buttons("play");
        Assert.True(scene.menu.Bikes[3].activeSelf && scene.menu.CarNames[3].activeSelf);
        Assert.False(scene.menu.Bikes[0].activeSelf || scene.menu.CarNames[0].activeSelf);
    }
}
