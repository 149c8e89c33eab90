/*
 * Holds the references for the hero-name badge on the main panel: a text that UIMainPanel sets to
 * the current name, and a button it binds to open the name list.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class HeroNameShow : UIElement
    {
        [SerializeField]
        public Button btn_change;
        [SerializeField]
        public Text Text;

        public void Clear()
        {
            btn_change = null;
            Text = null;
        }



        public override string ComponentName
        {
            get { return "HeroNameShow"; }
        }

        private void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }
    }
}
