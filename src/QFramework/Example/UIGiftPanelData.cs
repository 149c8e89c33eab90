/*
 * Carries the gift config table that UIGiftPanel.OnOpen reads when the panel opens.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QFramework.Example
{
	public class UIGiftPanelData : UIPanelData
	{
		public Dictionary<ConfigGiftType, string> giftInfo;
	}
}
