/*
 * Holds the Inspector-assigned references for the popup shown after the gift ad: energy and tips
 * icons with count texts, a share button and a back button. Each time UIGiftPanel opens the popup,
 * it shows one icon, sets both counts and rebinds both buttons. Clear drops every reference.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class GotGiftAndShareTc : UIElement
    {
        [SerializeField]
        public Image energy;
        [SerializeField]
        public Text txt_energynum;
        [SerializeField]
        public Image tips;
        [SerializeField]
        public Text txt_tipsnum;

        [SerializeField]
        public Button btn_share;

        [SerializeField]
        public Button btn_back;

        public void Clear()
        {
            energy = null;
            txt_energynum = null;
            tips = null;
            txt_tipsnum = null;

            btn_share = null;

            btn_back = null;
        }



        public override string ComponentName
        {
            get { return "GotGiftAndShareTc"; }
        }

        private void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }
    }
}
