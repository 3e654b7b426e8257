/*
 * Strength panel with no behaviour beyond its UIBase base.
 */
using UnityEngine;
using UIFrameWork;

namespace UI
{
	/// <summary>
	/// 强化面板
	/// </summary>
	public class UIStrengthPanel : UIBase
	{
		public UIStrengthPanel ()
		{

		}
	}
}
