// Stand-in for the ad SDK's model (not the SDK): no ads can be had here, so loading succeeds at
// once and a shown reward ad counts as watched to its end.
using UnityEngine;

public class ADModel
{
    public string rewardVideoID_android;
    public string rewardVideoID_ios;
    public string interstitiaID_android;
    public string interstitiaID_ios;

    public DAction rewardAdLoad_action = new DAction();
    public DAction rewardAdComplete_action = new DAction();
    public DAction interstitiaAdLoad_action = new DAction();

    public RewardAd rewardAd;
    bool interstitialLoaded;

    public class RewardAd
    {
        public bool IsDownloaded;
    }

    public void LoadRewardAd()
    {
        rewardAd = new RewardAd { IsDownloaded = true };
        rewardAdLoad_action.Invoke();
    }

    public void LoadExpressRewardAd() => LoadRewardAd();

    public void ShowRewardAd()
    {
        Debug.Log("reward ad " + rewardVideoID_android + " watched");
        rewardAdComplete_action.Invoke();
    }

    public void DisposeRewardAd() => rewardAd = null;

    public void LoadExpressInterstitialAd()
    {
        interstitialLoaded = true;
        interstitiaAdLoad_action.Invoke();
    }

    public void ShowExpressInterstitialAd() => Debug.Log(interstitialLoaded ? "interstitial ad shown" : "no interstitial ad loaded");

    public void DisposeIntersititialAd() => interstitialLoaded = false;
}
