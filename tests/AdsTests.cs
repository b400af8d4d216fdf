using UnityEngine;
using Xunit;

public class AdsTests : MenuTest
{
    [Fact]
    public void LevelPickShowsInterstitialAndBannerUnlessAdsAreRemoved()
    {
        // Opening all levels keeps the pick from being held by the unlock-all-levels offer.
        PlayerPrefs.SetInt("levels", 29);
        new MenuScene().menu.levelSelection_btn(1);
        Assert.Equal(new[] { "interstitial" }, AdNetworks.shown);
        Assert.True(AdNetworks.bannerUp);

        AdNetworks.shown.Clear();
        // The ad counters are static and outlive a scene, so they are cleared by hand here.
        AdNetworks.bannerUp = false;
        PlayerPrefs.SetInt("Removeads", 1);
        new MenuScene().menu.levelSelection_btn(1);
        Assert.Empty(AdNetworks.shown);
        Assert.False(AdNetworks.bannerUp);
    }

    [Fact]
    public void QuitButtonShowsTheQuitAdLater()
    {
        MenuScene scene = new MenuScene();
        Assert.False(AdNetworks.bannerUp);
        scene.menu.MM_Buttons("quit");
        // The quit ad falls due between 0.15 and 0.25 seconds after the click.
        scene.Wait(0.15f);
        Assert.Empty(AdNetworks.shown);
        scene.Wait(0.1f);
        Assert.Equal(new[] { "quit ad" }, AdNetworks.shown);
        Assert.True(AdNetworks.bannerUp);
    }

    [Fact]
    public void RewardedVideosGiveTheirReward()
    {
        PlayerPrefs.SetInt("totalcoins", 500);
        PlayerPrefs.SetInt("lives", 2);
        MM_Manager menu = new MenuScene().menu;
        menu.videoforcoins();
        Assert.Equal(1500, PlayerPrefs.GetInt("totalcoins"));
        Assert.False(MM_Manager.iscoinsreward);

        menu.videoforstar();
        // Coins stay at 1500 because the coins flag was cleared by the first video.
        Assert.Equal(1500, PlayerPrefs.GetInt("totalcoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("lives"));
        Assert.Equal("3", menu.totalstars.text);
        Assert.False(MM_Manager.isstarreward);
    }
}
