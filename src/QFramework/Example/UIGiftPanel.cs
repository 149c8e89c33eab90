/*
 * Runs the gift panel. On open it rolls which gift the player may win and how many, then offers a
 * rewarded ad. After the ad, the gift is granted and shown in GotGiftAndShareTc. From there, back
 * closes the panel with ScatterFlower. Share hides that popup, grants doubled energy and tips, and
 * shows GotDoubleAwardTc, whose back closes the panel with GameNext. The rolled type and counts
 * are fields set in OnOpen and read by the later button handlers.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using QFramework;


namespace QFramework.Example
{
	public class UIGiftPanel : UIPanel
	{
		public const string NAME = "UIGiftPanel";

		[SerializeField]
		public Button btn_watchAd;
		[SerializeField]
		public Button btn_back;

		[SerializeField]
		public GotGiftAndShareTc GotGiftAndShareTc;
		[SerializeField]
		public GotDoubleAwardTc GotDoubleAwardTc;


		public UIGiftPanelData Data
		{
			get
			{
				return mData;
			}
		}

		UIGiftPanelData mPrivateData = null;

		/// <summary>
		/// Setting also stores the value in the base class's mUIData. Reading creates an empty data
		/// object on first use, so Data is never null.
		/// </summary>
		private UIGiftPanelData mData
        {
			get
            {
				return mPrivateData ?? (mPrivateData = new UIGiftPanelData());
            }

            set
            {
				mUIData = value;
				mPrivateData = value;
            }
        }

        private Dictionary<ConfigGiftType, string> giftInfo;
		private GiftType giftType;
		private int energyNum;
		private int tipsNum;

        private enum GiftType
        {
			energy,
			tips
        }

		protected override void ClearUIComponents()
		{
			btn_watchAd = null;
			btn_back = null;
			GotGiftAndShareTc = null;
			GotDoubleAwardTc = null;
			mData = null;

		}

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIGiftPanelData ?? new UIGiftPanelData();
		}


        protected override void OnOpen(IUIData uiData)
		{
			ClearUI();
			// The cast has no fallback, so the caller must pass a UIGiftPanelData whose giftInfo
			// holds GiftWeight, Gift1Max and Gift2Max; otherwise the lookups below throw.
			giftInfo = (uiData as UIGiftPanelData).giftInfo;
			GotGiftAndShareTc.gameObject.SetActive(false);
			GotDoubleAwardTc.gameObject.SetActive(false);

			// Range(0, 10) on ints yields 0 to 9, so rate is 0.0 to 0.9 in steps of 0.1. With
			// GiftWeight "0.5", the values 0.0 to 0.4 pass, so energy is chosen in 5 of 10 cases.
			var  rate = UnityEngine.Random.Range(0, 10) * 0.1f;

            if (rate < DXUtils.StringToFloat(giftInfo[ConfigGiftType.GiftWeight]))
            {
				giftType = GiftType.energy;
            }
            else
            {
				giftType = GiftType.tips;
			}
			// The int Range excludes its upper bound, hence the +1: Gift1Max "3" gives 1, 2 or 3.
			// Both counts are rolled, though only the rolled type is granted first.
			energyNum = UnityEngine.Random.Range(1, DXUtils.StringToInt(giftInfo[ConfigGiftType.Gift1Max])+1);
			tipsNum = UnityEngine.Random.Range(1, DXUtils.StringToInt(giftInfo[ConfigGiftType.Gift2Max])+1);
			// Clearing before adding means a reopened panel keeps one handler per button.
			btn_back.onClick.RemoveAllListeners();
			btn_back.onClick.AddListener(BackToGame);
			btn_watchAd.onClick.RemoveAllListeners();
			btn_watchAd.onClick.AddListener(WatchAdGetGift);
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{

		}
		protected override void OnClose()
		{
		}

		void ClearUI()
        {
			GotGiftAndShareTc.gameObject.SetActive(false);
			GotDoubleAwardTc.gameObject.SetActive(false);
		}

		void NextGame()
        {
			CloseSelf();
			TypeEventSystem.Send<GameNext>();
        }
		void BackToGame()
        {
			CloseSelf();
			TypeEventSystem.Send<ScatterFlower>();
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
        }

		void WatchAdGetGift()
        {
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			Singleton<ADMgr>.Instance.PlayRewardVideoAd(WatchAdGetGiftCallback, 2);
		}

		void WatchAdGetGiftCallback()
        {
			Singleton<PlayerData>.Instance.AddGiftData();
			OpenGetAndShareTc();
        }

		void OpenGetAndShareTc()
        {
			GotGiftAndShareTc.txt_energynum.text = "x" + energyNum;
			GotGiftAndShareTc.txt_tipsnum.text = "x" + tipsNum;
			// Both icons are hidden first, then only the rolled type's icon is shown and only its
			// amount granted. Both count texts are still set.
			GotGiftAndShareTc.energy.gameObject.SetActive(false);
			GotGiftAndShareTc.tips.gameObject.SetActive(false);
            switch (giftType)
            {
                case GiftType.energy:
					GotGiftAndShareTc.energy.gameObject.SetActive(true);
					Singleton<PlayerData>.Instance.AddEnergy(energyNum);
                    break;
                case GiftType.tips:
					GotGiftAndShareTc.tips.gameObject.SetActive(true);
					Singleton<PlayerData>.Instance.AddTipsCard(tipsNum);
					break;
                default:
                    break;
            }
			GotGiftAndShareTc.btn_back.onClick.RemoveAllListeners();
			GotGiftAndShareTc.btn_back.onClick.AddListener(GetGiftAward);
			GotGiftAndShareTc.btn_share.onClick.RemoveAllListeners();
			GotGiftAndShareTc.btn_share.onClick.AddListener(ShareFirend);
			GotGiftAndShareTc.gameObject.Show();
                

		}

		void GetGiftAward()
        {
			BackToGame();
        }

		void ShareFirend()
        {
			OpenGetDoubleAwardTc();
		}

		/// <summary>
		/// Grants doubled energy and doubled tips whatever type was rolled, on top of what
		/// OpenGetAndShareTc granted. For example, energyNum 2 and tipsNum 3 add 4 energy and 6
		/// tips.
		/// </summary>
		void OpenGetDoubleAwardTc()
        {
			GotGiftAndShareTc.gameObject.SetActive(false);

			Singleton<PlayerData>.Instance.AddEnergy(energyNum*2);
			Singleton<PlayerData>.Instance.AddTipsCard(tipsNum*2);

			GotDoubleAwardTc.txt_energynum.text = "x" + (energyNum * 2);
			GotDoubleAwardTc.txt_tipsnum.text = "x" + (tipsNum * 2);

			if (energyNum <= 0)
            {
				GotDoubleAwardTc.energy.gameObject.SetActive(false);
            }

			if (tipsNum <= 0)
            {
				GotDoubleAwardTc.tips.gameObject.SetActive(false);
			}
			GotDoubleAwardTc.btn_back.onClick.RemoveAllListeners();
			GotDoubleAwardTc.btn_back.onClick.AddListener(NextGame);
			GotDoubleAwardTc.gameObject.Show();
		}
	}
}
