// Stand-in for the ad networks that AdsManager hands on to. It fetches and draws no ad: it prints
// what it is asked to show and keeps whether the banner is up and which ads were shown.
using System;
using System.Collections.Generic;

public static class AdNetworks
{
    public static bool bannerUp;
    public static List<string> shown = new List<string>();

    public static void ShowBanner()
    {
        bannerUp = true;
        Console.WriteLine("Ads: banner shown");
    }

    public static void HideBanner()
    {
        bannerUp = false;
        Console.WriteLine("Ads: banner hidden");
    }

    public static void Show(string ad)
    {
        shown.Add(ad);
        Console.WriteLine("Ads: " + ad + " shown");
    }

    // Every rewarded video is watched to the end.
    public static void ShowRewardedVideo(Action onWatched)
    {
        Show("rewarded video");
        onWatched();
    }
}
