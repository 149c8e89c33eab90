/*
 * Offers the daily sign-in award. OnOpen looks up the next day's row in the day-award table and
 * shows its two amounts, hiding the claim buttons once today is signed in. A claim adds the
 * amounts once, or twice after a reward ad, records the sign-in in PlayerData and closes the
 * panel. Closing sends GameShowMainUI, and the close button does the same without any award.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using QFramework;


namespace QFramework.Example
{
	public class UISignInPanel : UIPanel
	{
		public const string NAME = "UISignInPanel";

		[SerializeField]
		public Text txt_day;
		[SerializeField]
		public Text txt_coin;
		[SerializeField]
		public Text txt_hear;

		[SerializeField]
		public Button btn_get;
		[SerializeField]
		public Button btn_double;
		[SerializeField]
		public Button btn_close;

		/// <summary>
		/// Set by OnOpen and read by GetAward, so it holds the row of the day being shown.
		/// </summary>
		private Dictionary<ConfigDayAwardType, string> dayAward;

		protected override void ClearUIComponents()
		{
			txt_day = null;
			txt_coin = null;
			txt_hear = null;

			btn_get = null;
			btn_double = null;
			btn_close = null;
		}

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData)
		{
			btn_get.onClick.AddListener(() => { GetAward(1); });
			btn_double.onClick.AddListener(WatchAdGetDouble);
			btn_close.onClick.AddListener(CloseUI);
		}

		/// <summary>
		/// Shows the award of the day to claim, the one after signInDayNum; once signed in today
		/// nothing can be claimed.
		/// </summary>
		protected override void OnOpen(IUIData uiData)
		{
			// After 2 sign-ins, day is 3 and the row key is "Day3".
			int day = Singleton<PlayerData>.Instance.signInDayNum + 1;
			dayAward = Singleton<DataConfigDayAward>.Instance.GetContentByKey("Day" + day);
			txt_day.text = "第" + day + "天";
			txt_coin.text = "x" + dayAward[ConfigDayAwardType.coin];
			txt_hear.text = "x" + dayAward[ConfigDayAwardType.hear];
			// Both claim buttons follow isSignIn, so neither is offered after today's sign-in.
			btn_get.gameObject.SetActive(!Singleton<PlayerData>.Instance.isSignIn);
			btn_double.gameObject.SetActive(!Singleton<PlayerData>.Instance.isSignIn);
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

		void WatchAdGetDouble()
		{
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			// GetAward(2) runs only from the ad's completion callback.
			Singleton<ADMgr>.Instance.PlayRewardVideoAd(() => { GetAward(2); }, 3);
		}

		/// <summary>
		/// coin is tip cards and hear is energy.
		/// </summary>
		void GetAward(int times)
		{
			// An amount is parsed from the table's text: coin "5" with times 2 adds 10 tip cards.
			Singleton<PlayerData>.Instance.AddTipsCard(DXUtils.StringToInt(dayAward[ConfigDayAwardType.coin]) * times);
			Singleton<PlayerData>.Instance.AddEnergy(DXUtils.StringToInt(dayAward[ConfigDayAwardType.hear]) * times);
			// Recorded only after both amounts are added, then the panel closes.
			Singleton<PlayerData>.Instance.UpdateSignInInfo();
			CloseUI();
		}

		void CloseUI()
		{
			CloseSelf();
			TypeEventSystem.Send<GameShowMainUI>();
		}
	}
}
