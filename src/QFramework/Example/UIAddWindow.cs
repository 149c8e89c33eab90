/*
 * Backs the confirmation window that offers a rewarded video ad in exchange for energy, a tips
 * card, or energy plus an immediate game start. UIMainPanel sets the prompt text and binds btn_ok
 * to one of the three public Watch methods. Each of these plays the click sound and asks ADMgr to
 * play an ad. It passes a private callback that hides the window and grants the reward once the ad
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UIAddWindow : UIElement
    {

        [SerializeField]
        public Text txt_add;
        [SerializeField]
        public Button btn_ok;
        [SerializeField]
        public Button btn_no;

        public void Clear()
        {
            txt_add = null;
            btn_ok = null;
            btn_no = null;
        }

        public override string ComponentName
        {
            get { return "UIAddWindow"; }
        }

        private void Awake()
        {
        }

        public void WatchADAddEnery()
		{
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			Singleton<ADMgr>.Instance.PlayRewardVideoAd(WatchADAddEneryCallBack, 0);
		}

		void WatchADAddEneryCallBack()
		{
			gameObject.SetActive(false);
			Singleton<PlayerData>.Instance.AddEnergy(1);
		}

		public void WatchADAdTipsCard()
		{
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			Singleton<ADMgr>.Instance.PlayRewardVideoAd(WatchADAddTipsCallBack, 1);
		}

		void WatchADAddTipsCallBack()
		{
			gameObject.SetActive(false);
			Singleton<PlayerData>.Instance.AddTipsCard(1);
		}


        public void WatchADEnterGame()
        {
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			Singleton<ADMgr>.Instance.PlayRewardVideoAd(WatchADEnterGameCallBack, 0);
		}

        /// <summary>
        /// Besides granting one energy, this closes the main panel and raises GameBegin, so the
        /// game starts without a second press on start.
        /// </summary>
        void WatchADEnterGameCallBack()
        {
			gameObject.SetActive(false);
			Singleton<PlayerData>.Instance.AddEnergy(1);
			UIKit.ClosePanel<UIMainPanel>();
			TypeEventSystem.Send<GameBegin>();
		}

		public void CloseUI()
        {
			AudioController.PlaySound(AudioEnum.BtnClickAudio);
			gameObject.SetActive(false);
		}




		protected override void OnBeforeDestroy()
        {
        }
    }
}
