/*
 * Shows the monster collection: a count of collected against the maximum, and one list item per
 * monster kind, with names and descriptions taken from the monster data table. All filling happens
 * in OnInit, which runs only when the panel is built. A second open of a panel that is already up
 * runs OnOpen only, so no items are added twice. The back button destroys the panel, so the next
 * open builds it again with fresh counts.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using QFramework;


namespace QFramework.Example
{
	public class UICollectPanel : UIPanel
	{
		public const string NAME = "UICollectPanel";

		[SerializeField]
		public Text txt_num;
		[SerializeField]
		public RectTransform Content;
		[SerializeField]
		public Button btn_back;

		protected override void ClearUIComponents()
		{
			txt_num = null;
			Content = null;
			btn_back = null;
		}

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		/// <summary>
		/// One item per monster; the first collectMonsterNum are collected and show their name and
		/// text, the rest "???". Nothing is collected while this panel is open.
		/// </summary>
		protected override void OnInit(IUIData uiData)
		{
			btn_back.onClick.AddListener(CloseSelf);
			// Reads as collected over maximum: 3 collected of 20 gives "3/20".
			txt_num.text = Singleton<PlayerData>.Instance.collectMonsterNum + "/" + Singleton<PlayerData>.Instance.maxCollectMonsterNum;
			var item = Resources.Load("Prefabs/monsterItemPrefabs") as GameObject;
			int i = 0;
			// Items follow the enum's value order, and i counts their positions. With
			// collectMonsterNum 3, the first three values are filled and every later one is
			// locked.
			foreach (ConfigGodMonsterKey key in Enum.GetValues(typeof(ConfigGodMonsterKey)))
			{
				var itemPrefabs = Instantiate(item, Content.transform);
				if (i < Singleton<PlayerData>.Instance.collectMonsterNum)
				{
					itemPrefabs.transform.Find("txt_name").GetComponent<Text>().text = Singleton<DataConfigGodMonster>.Instance.GetContentByKeyAndType(key, ConfigGodMonsterType.name);
					itemPrefabs.transform.Find("txt_des").GetComponent<Text>().text = Singleton<DataConfigGodMonster>.Instance.GetContentByKeyAndType(key, ConfigGodMonsterType.describe);
				}
				else
				{
					// Only the name is replaced, so txt_des keeps whatever text the prefab holds.
					itemPrefabs.transform.Find("txt_name").GetComponent<Text>().text = "???";
				}
				i++;
			}
		}
		protected override void OnOpen(IUIData uiData)
		{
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
