/*
 * Plays one level. OnOpen fills the question, the hint and one button per option from the level's
 * question row. Each option click travels as a GameSeleteOption event to OnSeleteOption, which
 * judges it against the answer column and updates PlayerData. Three event handlers are registered
 * in OnInit and removed in OnClose: GameUpdateInfo refreshes the counters and ScatterFlower shows
 * the win view. A right answer sends GameShowGiftUI, and sometimes GameShowUnlockUI, for other
 * code to handle.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using QFramework;


namespace QFramework.Example
{
	public class UIGamePanel : UIPanel
	{
		public const string NAME = "UIGamePanel";

		[SerializeField]
		public Text txt_barrierNum;
		[SerializeField]
		public Text txt_energy;
		[SerializeField]
		public Button btn_energy;
		[SerializeField]
		public Text txt_tips;
		[SerializeField]
		public Button btn_tips;
		[SerializeField]
		public Button btn_home;

		[SerializeField]
		public Text txt_question;
		[SerializeField]
		public Text txt_tipsInfo;
		[SerializeField]
		public RectTransform optionContent;

		[SerializeField]
		public RectTransform errorView;
		[SerializeField]
		public Button btn_error;
		[SerializeField]
		public RectTransform winView;
		[SerializeField]
		public Button btn_next;

		/// <summary>
		/// Set by OnOpen; OnSeleteOption reads the answer and the level index from it.
		/// </summary>
		private UIGamePanelData mData;
		/// <summary>
		/// The option texts split on '|'. A button's index points into this array: "A|B|C" gives
		/// three buttons, and index 2 is "C".
		/// </summary>
		private string[] options;

		protected override void ClearUIComponents()
		{
			txt_barrierNum = null;
			txt_energy = null;
			btn_energy = null;
			txt_tips = null;
			btn_tips = null;
			btn_home = null;

			txt_question = null;
			txt_tipsInfo = null;
			optionContent = null;

			errorView = null;
			btn_error = null;
			winView = null;
			btn_next = null;
			mData = null;
		}

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData)
		{
			btn_energy.onClick.AddListener(WatchAdAddEnergy);
			btn_tips.onClick.AddListener(LookTips);
			btn_home.onClick.AddListener(BackToMain);
			btn_error.onClick.AddListener(() => { errorView.gameObject.SetActive(false); });
			btn_next.onClick.AddListener(NextBarrier);
			// CloseSelf runs OnClose, which removes these handlers, so a rebuilt panel is left
			// with one handler per event.
			TypeEventSystem.Register<GameUpdateInfo>(updateInfo);
			TypeEventSystem.Register<GameSeleteOption>(OnSeleteOption);
			TypeEventSystem.Register<ScatterFlower>(ShowWinView);
		}

		/// <summary>
		/// One button per option, in the order of the options column; a click sends its index.
		/// </summary>
		protected override void OnOpen(IUIData uiData)
		{
			mData = uiData as UIGamePanelData;
			// Shown one-based: barrierNum 4 is shown as level 5.
			txt_barrierNum.text = "第" + (mData.barrierNum + 1) + "关";
			txt_question.text = mData.barrierInfo[ConfigQuestionType.question];
			// Filled now; LookTips sets it active when a tip card is spent.
			txt_tipsInfo.text = mData.barrierInfo[ConfigQuestionType.tips];
			options = mData.barrierInfo[ConfigQuestionType.options].Split('|');
			var item = Resources.Load("Prefabs/optionItemPrefabs") as GameObject;
			for (int i = 0; i < options.Length; ++i)
			{
				var itemPrefabs = Instantiate(item, optionContent.transform);
				// Each lambda captures its own copy. The loop's i is one variable shared by all
				// iterations, and every click would read its final value, options.Length.
				var temp = i;
				itemPrefabs.GetComponent<Button>().onClick.AddListener(() => { TypeEventSystem.Send(new GameSeleteOption() { optionNum = temp }); });
				itemPrefabs.transform.Find("txt_option").GetComponent<Text>().text = options[i];
			}
			// Called with no event, to show the current energy and tip counts straight away.
			updateInfo();
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
			TypeEventSystem.UnRegister<GameUpdateInfo>(updateInfo);
			TypeEventSystem.UnRegister<GameSeleteOption>(OnSeleteOption);
			TypeEventSystem.UnRegister<ScatterFlower>(ShowWinView);
		}

		/// <summary>
		/// The parameter is unused and defaults to null, so this one method serves both as the
		/// GameUpdateInfo handler and as a direct call from OnOpen.
		/// </summary>
		void updateInfo(GameUpdateInfo gameUpdateInfo = null)
		{
			txt_energy.text = Singleton<PlayerData>.Instance.energyNum + "";
			txt_tips.text = Singleton<PlayerData>.Instance.tipsCards + "";
		}

		void OnSeleteOption(GameSeleteOption gameSeleteOption)
		{
			var playerData = Singleton<PlayerData>.Instance;
			// With no energy the answer is not judged; the player is given one energy for an ad.
			if (playerData.energyNum <= 0)
			{
				Singleton<ADMgr>.Instance.PlayRewardVideoAd(() => { playerData.AddEnergy(1); }, 7);
				return;
			}
			// This is an exact string comparison, so the answer column must match one option's
			// text character for character.
			if (options[gameSeleteOption.optionNum] != mData.barrierInfo[ConfigQuestionType.answer])
			{
				AudioController.PlaySound(AudioEnum.ErrorBtnAudio);
				playerData.ChoiceError();
				// The error view stays up until btn_error hides it.
				errorView.gameObject.SetActive(true);
				return;
			}
			AudioController.PlaySound(AudioEnum.RightWinAudio);
			// A monster is collected only the first time a level is won.
			if (mData.barrierNum + 1 > playerData.historyBarrierNum && playerData.collectMonsterNum < playerData.maxCollectMonsterNum)
			{
				playerData.AddMonsterCollect();
			}
			// Gets the one-based level, 5 for barrierNum 4. The title check below reads
			// historyBarrierNum after this call.
			playerData.ChoiceRight(mData.barrierNum + 1);
			// The next title, "A" + (maxHeroNameLevel + 1), unlocks once the record reaches its unlockLevel.
			if (playerData.maxHeroNameLevel < Enum.GetValues(typeof(ConfigHeroNameKey)).Length
				&& playerData.historyBarrierNum >= DXUtils.StringToInt(Singleton<DataConfigHeroName>.Instance.GetContentByKeyAndType("A" + (playerData.maxHeroNameLevel + 1), ConfigHeroNameType.unlockLevel)))
			{
				// There is one check per right answer, so at most one title unlocks per answer.
				playerData.AddMaxHeroNameLevel();
				TypeEventSystem.Send<GameShowUnlockUI>();
			}
			// Sent on every right answer, after any unlock event.
			TypeEventSystem.Send<GameShowGiftUI>();
		}

		void LookTips()
		{
			// With a card, one is spent and the hint shown. With none, the ad only grants a card,
			// and a second press is needed to see the hint.
			if (Singleton<PlayerData>.Instance.tipsCards > 0)
			{
				Singleton<PlayerData>.Instance.LookTips();
				txt_tipsInfo.gameObject.SetActive(true);
				return;
			}
			Singleton<ADMgr>.Instance.PlayRewardVideoAd(() => { Singleton<PlayerData>.Instance.AddTipsCard(1); }, 6);
		}

		void WatchAdAddEnergy()
		{
			Singleton<ADMgr>.Instance.PlayRewardVideoAd(() => { Singleton<PlayerData>.Instance.AddEnergy(1); }, 4);
		}

		void ShowWinView(ScatterFlower scatterFlower)
		{
			winView.gameObject.SetActive(true);
		}

		void NextBarrier()
		{
			AudioController.PlaySound(AudioEnum.RightBtnAudio);
			TypeEventSystem.Send<GameNext>();
		}

		void BackToMain()
		{
			// CloseSelf runs OnClose first, so this panel's handlers are gone before
			// GameShowMainUI goes out.
			CloseSelf();
			TypeEventSystem.Send<GameShowMainUI>();
		}
	}
}
