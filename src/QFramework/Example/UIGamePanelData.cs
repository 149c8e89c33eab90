using UnityEngine;
using System.Collections.Generic;

namespace QFramework.Example
{
	/// <summary>
	/// Open arguments for UIGamePanel: the level's question row and its zero-based index.
	/// </summary>
	public class UIGamePanelData : UIPanelData
	{
		public Dictionary<ConfigQuestionType, string> barrierInfo;
		public int barrierNum;
	}
}
