// Stand-in for the ad service: no ad is shown; each call is logged, and a rewarded video counts
// as watched, so its callback runs.
using System;
using UnityEngine;

public class MoPubAdManager
{
    public static MoPubAdManager Instance { get; } = new MoPubAdManager();

    public void ShowRewardedVideo(Action _onRewarded)
    {
        Debug.Log("Ad: rewarded video");
        _onRewarded();
    }

    public void ShowInterstitialAd() => Debug.Log("Ad: interstitial");
    public void ShowBanner() => Debug.Log("Ad: banner shown");
    public void HideBanner() => Debug.Log("Ad: banner hidden");
}
