/*
 * Holds the Inspector-assigned references for the double-award popup in the gift panel: the energy
 * and tips icons, their count texts and a back button. UIGiftPanel fills the texts, hides icons
 * and binds the back button, and Clear drops every reference.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class GotDoubleAwardTc : UIElement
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
        public Button btn_back;

        public void Clear()
        {
            energy = null;
            txt_energynum = null;
            tips = null;
            txt_tipsnum = null;

            btn_back = null;
        }



        public override string ComponentName
        {
            get { return "GotDoubleAwardTc"; }
        }

        private void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }
    }
}
