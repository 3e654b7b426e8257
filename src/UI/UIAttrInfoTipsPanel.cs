/*
 * Shows the base or the fight info section, chosen by an index argument on open.
 */
using System;
using UIFrameWork;
using UnityEngine;

namespace UI {
	public class UIAttrInfoTipsPanel : UIBase {
		public GameObject baseInfoItem;
		public GameObject fightInfoItem;
		

		public override void PreShow (UIBase _pre_ui, params object[] _args) {
			base.PreShow (_pre_ui, _args);
			
			Int32 attrIndex = (Int32)_args [0];
			// Values other than 1 and 2 leave both sections as they were.
			if (attrIndex == 1) {
				baseInfoItem.SetActive(true);
				fightInfoItem.SetActive(false);
			} 
			else if (attrIndex == 2) {
				baseInfoItem.SetActive(false);
				fightInfoItem.SetActive(true);
			}
		}
	}
}
