/*
 * Runs the main menu. It shows energy, tips cards and the next level, builds a level-select grid
 * and a hero-name list, and starts a game by closing itself and raising GameBegin. Progress and
 * currencies live in the PlayerData singleton. This panel reads it on open, on each GameUpdateInfo
 * event, and every frame for the energy countdown. When energy is zero, the start and level
 * buttons open the shared addNum window instead, with btn_ok rebound to the matching ad action in
 * UIAddWindow. Listeners on the fixed buttons are added in OnInit; per-item listeners are added as
 * items are built.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using QFramework;


namespace QFramework.Example
{
	public class UIMainPanel : UIPanel
	{
		public const string NAME = "UIMainPanel";
		private List<GameObject> heroNameItemList = new List<GameObject>();

		[SerializeField]
		public Text txt_energy;
		[SerializeField]
		public Button energy_add;
		[SerializeField]
		public Text txt_time;

		[SerializeField]
		public Text txt_tips;
		[SerializeField]
		public Button tips_add;

		[SerializeField]
		public HeroNameShow heroName;

		[SerializeField]
		public Button btn_start;

		[SerializeField]
		public Text txt_barrierNum;
		[SerializeField]
		public Button btn_choice;
		[SerializeField]
		public Button btn_collect;


		[SerializeField]
		public UIAddWindow addNum;

		[SerializeField]
		public RectTransform my_viewContent;
		[SerializeField]
		public RectTransform heroNameShowTc;
		[SerializeField]
		public RectTransform Content;

		public UIMainPanelData Data
		{
			get
			{
				return mData;
			}
		}

		UIMainPanelData mPrivateData = null;

		private UIMainPanelData mData
        {
			get
            {
				return mPrivateData ?? (mPrivateData = new UIMainPanelData());
            }

            set
            {
				mUIData = value;
				mPrivateData = value;
            }
        }

		private string energyMinute;
		private string energySecond;

		private IDictionary<ConfigHeroNameType, string> heroNameInfo;

        protected override void ClearUIComponents()
		{
			txt_energy = null;
			energy_add = null;
			txt_time = null;

			txt_tips = null;
			tips_add = null;

			heroName = null;

			btn_start = null;
			txt_barrierNum = null;

			btn_choice = null;
			btn_collect = null;

			addNum = null;

			my_viewContent = null;
			heroNameShowTc = null;
			Content = null;
			mData = null;

		}

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UIMainPanelData ?? new UIMainPanelData();
			btn_start.onClick.AddListener(onStartGame);
			energy_add.onClick.AddListener(watchAddEnergy);
			tips_add.onClick.AddListener(watchAddTipsCard);
			btn_collect.onClick.AddListener(ButtonClick_Collect);
			addNum.btn_no.onClick.AddListener(addNum.CloseUI);
		}
		protected override void OnOpen(IUIData uiData)
		{
			// updateInfo resets curBarrierNum to historyBarrierNum. onStartGame does not set it,
			// while onSelectBarrier overwrites it with the chosen index.
			updateInfo();
			updateList();
			UpdateHeroInfo();
			UpdateCollectInfo();
			Singleton<PlayerData>.Instance.passLevel = 0;
			Singleton<ADMgr>.Instance.CheckRewardVideoAdState();
		}
		protected override void OnShow()
		{
			// Removed first, so showing again without closing keeps one registration for close
			// to remove.
			TypeEventSystem.UnRegister<GameUpdateInfo>(updateInfo);
			TypeEventSystem.Register<GameUpdateInfo>(updateInfo);
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
			TypeEventSystem.UnRegister<GameUpdateInfo>(updateInfo);
		}

		/// <summary>
		/// The optional parameter lets the same method serve as the GameUpdateInfo handler and also
		/// be called directly from OnOpen.
		/// </summary>
		void updateInfo(GameUpdateInfo gameUpdateInfo = null)
        {
			Singleton<PlayerData>.Instance.curBarrierNum = Singleton<PlayerData>.Instance.historyBarrierNum;
			// The shown level is historyBarrierNum + 1, capped at the number of ConfigQuestionKey
			// values. With 20 values, history 5 shows 6 and history 20 shows 20.
			int num = Singleton<PlayerData>.Instance.historyBarrierNum + 1 > Enum.GetValues(typeof(ConfigQuestionKey)).Length ? Singleton<PlayerData>.Instance.historyBarrierNum : Singleton<PlayerData>.Instance.historyBarrierNum + 1;
			txt_barrierNum.text = "第"+ num + "关";

			Debug.Log(Singleton<PlayerData>.Instance.energyNum);


			txt_energy.text = Singleton<PlayerData>.Instance.energyNum + "";
			txt_tips.text = Singleton<PlayerData>.Instance.tipsCards + "";

		}


        /// <summary>
        /// Runs every frame. The countdown text is shown only while energy is below 2 and
        /// getEnergyTimer() is positive; otherwise it is hidden. The activeSelf checks skip
        /// SetActive when the state already matches.
        /// </summary>
        private void Update()
        {
            if (Singleton<PlayerData>.Instance.energyNum < 2)
			{
                if (Singleton<PlayerData>.Instance.getEnergyTimer() > 0)
				{
					if (!txt_time.gameObject.activeSelf)
					{
						txt_time.gameObject.SetActive(true);
					}
					// Splits the timer into minutes (/60) and seconds (%60) and pads each with a
					// leading zero when below 10. A whole-number timer of 125 gives 02:05.
					if (Singleton<PlayerData>.Instance.getEnergyTimer() / 60 < 10)
					{
						energyMinute = "0"+ Singleton<PlayerData>.Instance.getEnergyTimer() / 60;
                    }
                    else
                    {
						energyMinute = "" + Singleton<PlayerData>.Instance.getEnergyTimer() / 60;
					}
					if (Singleton<PlayerData>.Instance.getEnergyTimer() % 60 < 10)
					{
						energySecond = "0"+ Singleton<PlayerData>.Instance.getEnergyTimer() % 60;
					}
					else
					{
						energySecond = "" + Singleton<PlayerData>.Instance.getEnergyTimer() % 60;
					}
					txt_time.text = energyMinute + ":" + energySecond;
                }
                else
                {
                    if (txt_time.gameObject.activeSelf)
                    {
						txt_time.gameObject.SetActive(false);
					}
                }
            }
            else
            {
				if (txt_time.gameObject.activeSelf) {
					txt_time.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Builds one grid item per ConfigQuestionKey value, labelled i + 1. Index i is playable
		/// when i &lt;= historyBarrierNum, so history 0 unlocks only the first level; the other
		/// items show barrier_lock.
		/// </summary>
		private void updateList()
        {
			int total = Enum.GetValues(typeof(ConfigQuestionKey)).Length;
            var item = Resources.Load("Prefabs/barrierChoicePrefabs") as GameObject;

            for (int i = 0; i < total; ++i)
            {
				var itemPrefabs = Instantiate(item, my_viewContent.transform);
                if (i <= Singleton<PlayerData>.Instance.historyBarrierNum)
                {
					// Copies the loop variable because all closures share a C# for-loop variable;
					// without the copy, every button would see the final value of i.
					var temp = i;
					itemPrefabs.GetComponent<Button>().onClick.AddListener(() => { onSelectBarrier(temp); });
                }
                else
                {
					itemPrefabs.transform.Find("barrier_lock").gameObject.SetActive(true);
                }
				itemPrefabs.transform.Find("barrierBox_num").GetComponent<Text>().text = ""+(i+1);
            }
			// Rows hold five items and are 150 tall each. For 12 levels, 12 / 5 = 2 full rows plus
			// a remainder of 2, so 3 rows and a height of 450.
			int totalLine = total / 5;
            var line = total % 5;
            if (line > 0)
            {
				totalLine++;
            }
			my_viewContent.SetSizeHeight(totalLine*150);
		}

		/// <summary>
		/// barrierNum is the zero-based grid index. With no energy the ad prompt opens and the
		/// selection is dropped.
		/// </summary>
		void onSelectBarrier(int barrierNum)
        {
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
            if (Singleton<PlayerData>.Instance.energyNum <= 0)
            {
				watchADEnterGame();
				return;
            }
			Singleton<PlayerData>.Instance.curBarrierNum = barrierNum;
			CloseSelf();
			TypeEventSystem.Send<GameBegin>();
		}
		public void onStartGame()
        {
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			if (Singleton<PlayerData>.Instance.energyNum <= 0)
			{
				watchADEnterGame();
				return;
			}
			CloseSelf();
			TypeEventSystem.Send<GameBegin>();
		}

		/// <summary>
		/// Reuses the single addNum window. Clearing btn_ok first keeps only this prompt's action,
		/// since watchAddEnergy and watchAddTipsCard rebind the same button.
		/// </summary>
		public void watchADEnterGame()
        {
			addNum.gameObject.SetActive(true);
			addNum.txt_add.text = "体力不足，是否观看广告增加 1 点体力";
			addNum.btn_ok.onClick.RemoveAllListeners();
			addNum.btn_ok.onClick.AddListener(addNum.WatchADEnterGame);
		}

		public void watchAddEnergy()
		{
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			addNum.gameObject.SetActive(true);
			addNum.txt_add.text = "是否观看广告增加 1 点体力";
			addNum.btn_ok.onClick.RemoveAllListeners();
			addNum.btn_ok.onClick.AddListener(addNum.WatchADAddEnery);
		}


		public void watchAddTipsCard()
		{
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			addNum.gameObject.SetActive(true);
			addNum.txt_add.text = "是否观看广告增加 1 次提示";
			addNum.btn_ok.onClick.RemoveAllListeners();
			addNum.btn_ok.onClick.AddListener(addNum.WatchADAdTipsCard);
		}

		/// <summary>
		/// Closes the menu before raising GameShowSignInUI, whereas ButtonClick_Collect keeps the
		/// menu open while raising GameShowCollectUI.
		/// </summary>
		public void ButtonClick_SignIn()
		{
			playBtnAudio();
			CloseSelf();
			TypeEventSystem.Send<GameShowSignInUI>();
		}

		
		public void ButtonClick_Collect()
        {
			playBtnAudio();
			TypeEventSystem.Send<GameShowCollectUI>();
		}

		public void playBtnAudio()
        {
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
        }


		/// <summary>
		/// The collect button appears only when collectMonsterNum is above zero.
		/// </summary>
		private void UpdateCollectInfo()
        {
			if (Singleton<PlayerData>.Instance.collectMonsterNum <= 0)
            {
				btn_collect.gameObject.SetActive(false);
				return;
            }
			btn_collect.gameObject.SetActive(true);
		}

		/// <summary>
		/// Entry A1's unlockLevel gates the whole badge: below it the badge stays hidden and no
		/// list is built. Otherwise the badge shows the name for key "A" + curHeroNameLevel. The
		/// list gets one item per ConfigHeroNameKey value, keyed A1 up to A and the count.
		/// </summary>
		private void UpdateHeroInfo()
		{
			heroNameInfo = Singleton<DataConfigHeroName>.Instance.GetContentByKey("A1");
			if (Singleton<PlayerData>.Instance.historyBarrierNum < DXUtils.StringToInt(heroNameInfo[ConfigHeroNameType.unlockLevel]))
            {
				heroName.gameObject.SetActive(false);
				return;
            }
			heroNameInfo = Singleton<DataConfigHeroName>.Instance.GetContentByKey("A" + Singleton<PlayerData>.Instance.curHeroNameLevel);
			heroName.Text.text = heroNameInfo[ConfigHeroNameType.name];
			heroName.btn_change.onClick.RemoveAllListeners();
			heroName.btn_change.onClick.AddListener(OpenHeroNameShowTc);

			var total = Enum.GetValues(typeof(ConfigHeroNameKey)).Length;
			var item = Resources.Load("Prefabs/heroNameItemPrefabs") as GameObject;
            GameObject itemPrefabs;

			for (int i = 1; i < total+1; ++i)
			{
				var temp = i;
				itemPrefabs = Instantiate(item, Content.transform);
				heroNameInfo = Singleton<DataConfigHeroName>.Instance.GetContentByKey("A"+i);
				itemPrefabs.transform.Find("txt_des").GetComponent<Text>().text = heroNameInfo[ConfigHeroNameType.nameDes];
                // Levels up to maxHeroNameLevel show the coloured name and a btn_got that selects
                // that level. Higher levels show ??? and the unGet marker.
                if (i <= Singleton<PlayerData>.Instance.maxHeroNameLevel)
                {
					itemPrefabs.transform.Find("txt_name").GetComponent<Text>().text = "<color=#FF701C>" + heroNameInfo[ConfigHeroNameType.name] + "</color>";
					var btn = itemPrefabs.transform.Find("btn_got").GetComponent<Button>();
					btn.onClick.AddListener(()=> { SelectHeroNameLevel(temp); });
					btn.gameObject.SetActive(true);

				} else
                {
					itemPrefabs.transform.Find("txt_name").GetComponent<Text>().text = "<color=#FFFFFF>???</color>";
					itemPrefabs.transform.Find("unGet").gameObject.SetActive(true);
				}
			}
			heroName.gameObject.SetActive(true);
		}

		void OpenHeroNameShowTc()
        {
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			heroNameShowTc.gameObject.SetActive(true);
		}

		/// <summary>
		/// Stores the level through PlayerData, then rereads curHeroNameLevel to refresh the badge
		/// text, and closes the list.
		/// </summary>
		void SelectHeroNameLevel(int level)
        {
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			Singleton<PlayerData>.Instance.SetCurHeroNameLevel(level);
			heroNameInfo = Singleton<DataConfigHeroName>.Instance.GetContentByKey("A" + Singleton<PlayerData>.Instance.curHeroNameLevel);
			heroName.Text.text = heroNameInfo[ConfigHeroNameType.name];
			heroNameShowTc.gameObject.SetActive(false);
        }
	}
}
