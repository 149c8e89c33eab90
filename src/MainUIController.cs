using System;
using QFramework;
using QFramework.Example;
using UnityEngine;
using Random = UnityEngine.Random;

public class MainUIController : MonoBehaviour
{
    private void Awake()
    {
        // Initialised before Start opens any panel.
        ResMgr.Init();
        TypeEventSystem.Register<GameShowMainUI>(ShowMainUI);
        TypeEventSystem.Register<GameShowSignInUI>(ShowSignInUI);
        TypeEventSystem.Register<GameShowCollectUI>(ShowCollectUI);
        TypeEventSystem.Register<GameShowUnlockUI>(ShowUnlockUI);
        TypeEventSystem.Register<GameShowGiftUI>(ShowGiftUI);
    }

    private void OnDestroy()
    {
        TypeEventSystem.UnRegister<GameShowMainUI>(ShowMainUI);
        TypeEventSystem.UnRegister<GameShowSignInUI>(ShowSignInUI);
        TypeEventSystem.UnRegister<GameShowCollectUI>(ShowCollectUI);
        TypeEventSystem.UnRegister<GameShowUnlockUI>(ShowUnlockUI);
        TypeEventSystem.UnRegister<GameShowGiftUI>(ShowGiftUI);
    }

    private void Start()
    {
        // Refreshed before isSignIn is read, so the choice between the sign-in panel and the main
        // panel uses the updated state.
        Singleton<PlayerData>.Instance.UpdateLoginTimer();
        if (Singleton<PlayerData>.Instance.isSignIn)
        {
            ShowMainUI();
        }
        else
        {
            ShowSignInUI();
        }

        AudioController.PlayBgMusic(AudioEnum.BGMusic);
    }


    /// <summary>
    /// 显示主UI
    /// </summary>
    private void ShowMainUI(GameShowMainUI gameShowMainUI = null)
    {
        UIKit.OpenPanel<UIMainPanel>();
    }

    /// <summary>
    /// 显示签到UI
    /// </summary>
    private void ShowSignInUI(GameShowSignInUI gameShowSignInUI = null)
    {
        UIKit.OpenPanel<UISignInPanel>();
    }

    /// <summary>
    /// 显示收集UI
    /// </summary>
    private void ShowCollectUI(GameShowCollectUI gameShowCollectUI = null)
    {
        UIKit.OpenPanel<UICollectPanel>();
    }
    
    private void ShowUnlockUI(GameShowUnlockUI gameShowUnlockUI = null)
    {
        UIKit.OpenPanel<UIUnlockPanel>();
    }

    /// <summary>
    /// The gift follows the gifts taken so far, held at the last row once all are taken.
    /// </summary>
    private void ShowGiftUI(GameShowGiftUI gameShowGiftUI = null)
    {
        int giftLevel = Math.Min(Singleton<PlayerData>.Instance.historyGiftLevel, Enum.GetValues(typeof(ConfigGiftKey)).Length - 1);
        UIKit.OpenPanel<UIGiftPanel>(new UIGiftPanelData()
        {
            giftInfo = Singleton<DataConfigGift>.Instance.GetContentByKey((ConfigGiftKey)giftLevel)
        });
    }
    
    /// <summary>
    /// Runs every frame. Below 2 energy the refill step runs; at 2 or more setAddEnergyTimer is
    /// called instead.
    /// </summary>
    private void Update()
    {
        if (Singleton<PlayerData>.Instance.energyNum < 2)
        {           
            Singleton<PlayerData>.Instance.UpdateEnergyNum();
        }
        else
        {
            Singleton<PlayerData>.Instance.setAddEnergyTimer();
        }
    }

}
