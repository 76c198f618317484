// Stand-in for the ConsoliAds ad plug-in, an ad service: it shows no ads and prints what it would
// show. The scene sets its settings.
using System;
using UnityEngine;

public class ConsoliAds
{
    static ConsoliAds instance;
    public static ConsoliAds Instance => instance ??= new ConsoliAds();

    public string moreFunURL, rateUsURL, supportEmail;
    public bool bannerShown;

    /// <summary>Raised when the ad network reports a rewarded video watched to its end.</summary>
    public event Action<int> OnSuperSonicRewardedVideoAdReward;

    public void ShowBanner()
    {
        bannerShown = true;
        Debug.Log("Ads: banner shown");
    }

    public void HideBanner()
    {
        bannerShown = false;
        Debug.Log("Ads: banner hidden");
    }

    public void ShowSequence(int sequence) => Debug.Log("Ads: sequence " + sequence);
    public void LogScreen(string screen) => Debug.Log("Ads: screen " + screen);
    public string MoreFunURL() => moreFunURL;
    public string RateUsURL() => rateUsURL;

    /// <summary>The ad network's report; the host's reward command and the tests call it.</summary>
    public void RewardedVideoWatched(int amount) => OnSuperSonicRewardedVideoAdReward?.Invoke(amount);
}
