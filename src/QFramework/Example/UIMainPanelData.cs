/*
 * An empty data type passed to UIMainPanel; it carries no fields.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class UIMainPanelData : UIPanelData
	{

	}
}
