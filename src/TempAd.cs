/*
 * Forwards calls to the MoPubAdManager singleton to show a rewarded video, show an interstitial,
 * or show and hide a banner. The rewarded video callback only logs a message.
 */
using UnityEngine;

public class TempAd : MonoBehaviour
{
    static UnityEngine.Events.UnityAction hi;

    public void ShowRv() {
        MoPubAdManager.Instance.ShowRewardedVideo(() => { Debug.Log("show rv"); });

    }

    public void  ShowIs() {
        MoPubAdManager.Instance.ShowInterstitialAd();
    }

    public void ShowBn()
    {
        MoPubAdManager.Instance.ShowBanner();
    }

    public void HideBn()
    {
        MoPubAdManager.Instance.HideBanner();
    }

}
