/*
 * Holds inspector references for a panel with a name, an icon, toggles, skill name and description
 * texts, and a goods grid; no behaviour is defined.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UIFrameWork;
using ProtoMessage;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Game;
using Util;
using Util.Resources;

namespace UI
{
	public class UIShenWuPanel : UIBase
    {
		public Text textName;
		public Image imageIcon;
		public Toggle[] toggles;
		public Text textSkillName,textSkillDesc;
		public GridLayoutGroup gridLayoutGroup;
		public GoodsInfoItem gridLayoutItem;
	}
}
