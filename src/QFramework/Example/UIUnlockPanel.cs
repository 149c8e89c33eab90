/*
 * Shows the title the player has just unlocked, from the hero-name table row for the current
 * maxHeroNameLevel, and closes on OK. It reads PlayerData on each open, so opening it after
 * AddMaxHeroNameLevel shows the new title.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using QFramework;


namespace QFramework.Example
{
	public class UIUnlockPanel : UIPanel
	{
		public const string NAME = "UIUnlockPanel";

		[SerializeField]
		public Text txt_name;
		[SerializeField]
		public Text txt_des;
		[SerializeField]
		public Button btn_ok;

		protected override void ClearUIComponents()
		{
			txt_name = null;
			txt_des = null;
			btn_ok = null;
		}

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData)
		{
			// OK only destroys the panel and sends no event.
			btn_ok.onClick.AddListener(CloseSelf);
		}

		/// <summary>
		/// Shows the newest title, "A" + maxHeroNameLevel.
		/// </summary>
		protected override void OnOpen(IUIData uiData)
		{
			// maxHeroNameLevel 3 reads the row "A3".
			var heroNameInfo = Singleton<DataConfigHeroName>.Instance.GetContentByKey("A" + Singleton<PlayerData>.Instance.maxHeroNameLevel);
			txt_name.text = heroNameInfo[ConfigHeroNameType.name];
			txt_des.text = heroNameInfo[ConfigHeroNameType.nameDes];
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
	}
}
