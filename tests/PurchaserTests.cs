/*
 * Drives the menu's purchase handlers on an MM_Manager built by MenuScene, with Store.paid
 * deciding whether purchases go through. Unpaid calls must leave PlayerPrefs, the dialog and
 * Time.timeScale alone and log a failure, while paid calls are checked through the PlayerPrefs
 * keys they write and the menu's visible state.
 */
using UnityEngine;
using Xunit;

public class PurchaserTests : MenuTest
{
    [Fact]
    public void UnpaidPurchaseGrantsNothing()
    {
        MM_Manager menu = new MenuScene().menu;
        menu.levelSelection_btn(2);
        menu.unlockalllevelsfn();
        menu.removeadsfn();
        menu.fiftykcoins();
        Assert.False(menu.unlockalllevelsdialog.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // None of the three reward keys may exist after the failed purchases, not even with a zero
        // value.
        Assert.False(PlayerPrefs.HasKey("levels") || PlayerPrefs.HasKey("Removeads") || PlayerPrefs.HasKey("totalcoins"));
        Assert.Contains("Purchase failed: unlockalllevels", output.ToString());
    }

    [Fact]
    public void PaidUnlocksOfAdsLevelsAndCars()
    {
        Store.paid = true;
        MM_Manager menu = new MenuScene().menu;
        menu.removeadsfn();
        Assert.Equal(1, PlayerPrefs.GetInt("Removeads"));
        menu.unlockalllevelsfn();
        Assert.Equal(29, PlayerPrefs.GetInt("levels"));
        menu.unlockalcarsfn();
        Assert.Equal(4, PlayerPrefs.GetInt("car"));
        // The bitwise AND is 1 when all four unlock flags are 1.
        Assert.Equal(1, PlayerPrefs.GetInt("unlock1") & PlayerPrefs.GetInt("unlock2") & PlayerPrefs.GetInt("unlock3") & PlayerPrefs.GetInt("unlock4"));

        // Clearing every key shows that the combined purchase writes levels and car count by
        // itself, rather than leaving values from the earlier calls.
        PlayerPrefs.DeleteAll();
        menu.unlockalcars_alllevelsfn();
        Assert.Equal(29, PlayerPrefs.GetInt("levels"));
        Assert.Equal(4, PlayerPrefs.GetInt("car"));
    }

    [Fact]
    public void PaidChunkOpensItsLevelButtons()
    {
        Store.paid = true;
        MenuScene scene = new MenuScene();
        scene.menu.unlocksixtoten();
        Assert.Equal(1, PlayerPrefs.GetInt("secondfive"));
        Assert.Contains("| levels 1 6 7 8 9 10 |", scene.State());
    }

    [Fact]
    public void PaidVehicleIsUnlockedAndCounted()
    {
        Store.paid = true;
        PlayerPrefs.SetInt("car", 1);
        new MenuScene().menu.unlockthirdcar();
        Assert.Equal(1, PlayerPrefs.GetInt("unlock2"));
        // The car count goes from the preset 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("car"));
    }

    [Fact]
    public void PaidCoinsAndStarsAreAdded()
    {
        Store.paid = true;
        PlayerPrefs.SetInt("totalcoins", 100);
        PlayerPrefs.SetInt("lives", 5);
        MM_Manager menu = new MenuScene().menu;
        menu.thirtykcoins();
        menu.Getsixtystars();
        // The preset 100 plus 30000 bought gives 30100, and 5 lives plus 60 gives 65, which the
        // star label must also show.
        Assert.Equal(30100, PlayerPrefs.GetInt("totalcoins"));
        Assert.Equal(65, PlayerPrefs.GetInt("lives"));
        Assert.Equal("65", menu.totalstars.text);
    }
}
