using UnityEngine;

/// <summary>
/// The banner, interstitials, the ad that comes with the quit dialog and rewarded videos, handed
/// on to the ad networks. The reward of a watched video is granted here.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void hideBanner()
    {
        AdNetworks.HideBanner();
    }

    public void showBanner()
    {
        AdNetworks.ShowBanner();
    }

    public void ShowInterstitail()
    {
        AdNetworks.Show("interstitial");
    }

    public void showUnityAdmob()
    {
        AdNetworks.Show("quit ad");
    }

    public void ShowRewardedUnityADS()
    {
        AdNetworks.ShowRewardedVideo(RewardedVideoWatched);
    }

    /// <summary>
    /// videoforcoins and videoforstar set the flag that tells which reward the video was for.
    /// </summary>
    void RewardedVideoWatched()
    {
        if (MM_Manager.iscoinsreward)
        {
            PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 1000);
            MM_Manager.iscoinsreward = false;
        }
        else if (MM_Manager.isstarreward)
        {
            PlayerPrefs.SetInt("lives", PlayerPrefs.GetInt("lives") + 1);
            MM_Manager.instance.totalstars.text = PlayerPrefs.GetInt("lives").ToString();
            MM_Manager.isstarreward = false;
        }
    }
}
