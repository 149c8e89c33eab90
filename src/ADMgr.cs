/*
 * Routes rewarded-video and interstitial ad requests to one ADModel held by this singleton;
 * OnSingletonInit creates that model and copies the platform ad IDs into it. Every other method
 * uses adModel without a null check, so initialization must come first. Rewarded plays also log an
 * analytics event naming where the ad was requested.
 */
using System;
using UnityEngine;
using QFramework;

public class ADMgr : Singleton<ADMgr>
{
    private ADModel adModel;

    private String rewardVideoID_android = "REWARD_VIDEO_ID_ANDROID";
    private String rewardVideoID_ios     = "REWARD_VIDEO_ID_IOS";

    private String interstitiaID_android = "INTERSTITIAL_ID_ANDROID";
    private String interstitiaID_ios     = "INTERSTITIAL_ID_IOS";

    /// <summary>
    /// Private so callers go through the Singleton&lt;ADMgr&gt; base instead of constructing their
    /// own instance.
    /// </summary>
    private ADMgr() { }

    public override void OnSingletonInit()
    {
        // The null check means a repeated init keeps the existing model and its state.
        if (this.adModel == null)
        {
            Debug.Log("init");
            this.adModel = new ADModel();

            adModel.rewardVideoID_android  = rewardVideoID_android;
            adModel.rewardVideoID_ios      = rewardVideoID_ios;
            adModel.interstitiaID_android  = interstitiaID_android;
            adModel.interstitiaID_ios      = interstitiaID_ios;
        } 
    }

    public void CheckRewardVideoAdState()
    {
        // Clearing the load callback first means this preload won't also show an ad queued by an
        // earlier PlayRewardVideoAd.
        adModel.rewardAdLoad_action.Clear();
        adModel.LoadExpressRewardAd();
    }

    public void PlayRewardVideoAd(Action completeAction,int type = 0)
    {
        // Type only picks the analytics label, e.g. 3 logs "dayAward"; a value outside 0 to 7 logs
        // nothing, but the ad still plays.
        switch (type)
        {
            case 0:
                UmengMgr.Instance.Event("WatchAD", "mainEnergy");
                break;
            case 1:
                UmengMgr.Instance.Event("WatchAD", "mainTips");
                break;
            case 2:
                UmengMgr.Instance.Event("WatchAD", "Gift");
                break;
            case 3:
                UmengMgr.Instance.Event("WatchAD", "dayAward");
                break;
            case 4:
                UmengMgr.Instance.Event("WatchAD", "gameEnergy");
                break;
            case 5:
                UmengMgr.Instance.Event("WatchAD", "completeTips");
                break;
            case 6:
                UmengMgr.Instance.Event("WatchAD", "emptyTips");
                break;
            case 7:
                UmengMgr.Instance.Event("WatchAD", "emptyEnergy");
                break;
        }
        // Set before either branch so the callback is in place whether the ad shows now or after
        // loading.
        adModel.rewardAdComplete_action.Set(completeAction);
        if(adModel.rewardAd != null && adModel.rewardAd.IsDownloaded)
        {
            this.adModel.ShowRewardAd();
        }
        else
        {
            // When the ad isn't downloaded yet, showing is deferred by registering ShowRewardAd as
            // the load callback.
            adModel.rewardAdLoad_action.Set(this.adModel.ShowRewardAd);
            adModel.LoadRewardAd();
        }
    }

    public void CheckInterstitiaAdState()
    {
        // Same as the rewarded preload: a pending load callback is dropped before loading.
        adModel.interstitiaAdLoad_action.Clear();
        adModel.LoadExpressInterstitialAd();
    }

    public void PlayInterstitialAd()
    {
        adModel.ShowExpressInterstitialAd();
    }

    public void DisposeRewardAd()
    {
        adModel.DisposeRewardAd();
    }
    public void DisposeInterstitialAd()
    {
        adModel.DisposeIntersititialAd();
    }
}
