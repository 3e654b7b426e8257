/*
 * Fills the child skill slots of a pet skill grid from lists of skill ids, the fixed skills first
 * and then the random ones, and shows any slots left over as empty. A filled slot can be wired as
 * a toggle that records the chosen skill and reports it through a callback. It can also be wired
 * as a button with press-and-hold tips. The chosen skill is kept in selectSkillDef across Init
 * calls, so a rebuilt grid switches the same skill back on. After ResetSkillInfo clears it, the
 * next Init selects the first slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	public class UIPetSkillGridLayout : MonoBehaviour
	{
		/// <summary>
		/// When set, each slot gets press/release tips and a button click that passes its skill to
		/// the callback.
		/// </summary>
		public bool isAddOnClick;

		/// <summary>
		/// When set, each slot's Toggle is wired so that switching it on records that slot's skill
		/// as the selection.
		/// </summary>
		public bool isToggle;

		public GameObject skillTips;

		/// <summary>
		/// Last skill picked through a toggle; kept across Init calls so the same skill is switched
		/// back on after a rebuild.
		/// </summary>
		private SkillDef selectSkillDef;

		public void ResetSkillInfo()
		{
			this.selectSkillDef = null;
		}

		/// <summary>
		/// For a non-null skill with a tips panel, pressing shows the skill name inside 【】 brackets
		/// with its description, and releasing hides the panel. The Button click then calls action
		/// with skillDef, which is null for empty slots.
		/// </summary>
		private void AddTouchTips(GameObject skillItem, SkillDef skillDef, Action<SkillDef> action)
		{
			UIFrameWork.UIBase.RemoveEventTriggerListener(skillItem);
			if (skillDef != null && this.skillTips != null)
			{
				UIPetSkillItem component = skillItem.GetComponent<UIPetSkillItem>();
				component.clickDown += delegate(UIPetSkillItem x)
				{
					this.skillTips.transform.Find("TextTitle").GetComponent<Text>().text = string.Format("【{0}】", skillDef.m_name);
					this.skillTips.transform.Find("TextDesc").GetComponent<Text>().text = skillDef.m_des;
					this.skillTips.gameObject.SetActive(true);
				};
				component.clickUp += delegate(UIPetSkillItem x)
				{
					this.skillTips.gameObject.SetActive(false);
				};
			}
			Button component2 = skillItem.GetComponent<Button>();
			if (component2 != null)
			{
				// Earlier click handlers are dropped so that running Init again does not stack
				// calls on the same button.
				component2.onClick.RemoveAllListeners();
				component2.onClick.AddListener(delegate
				{
					if (action != null)
					{
						action(skillDef);
					}
				});
			}
		}

		/// <summary>
		/// Slots are filled in the order GetComponentsInChildren returns them, and a skill takes a
		/// slot only when its m_hotkey is -2. Example: fixed [a,b] where only a has -2, and random
		/// [c] with -2, fill slots 0 and 1; slots 2 onward are cleared. The grid needs at least as
		/// many child slots as there are qualifying skills.
		/// </summary>
		public void Init(List<int> fixedSkill, List<int> randomSkill, Action<SkillDef> action)
		{
			UIPetSkillItem[] componentsInChildren = base.GetComponentsInChildren<UIPetSkillItem>();
			int num = 0;
			foreach (int id in fixedSkill)
			{
				SkillDef skillDef = Util.BaseManager<PetAPI>.instance.GetSkillDef(id);
				if (skillDef.m_hotkey == -2)
				{
					UIPetSkillItem uipetSkillItem = componentsInChildren[num];
					uipetSkillItem.UpdateUI(skillDef);
					if (this.isToggle)
					{
						this.UpdateToggle(uipetSkillItem, skillDef, action);
					}
					if (this.isAddOnClick)
					{
						this.AddTouchTips(uipetSkillItem.gameObject, skillDef, action);
					}
					num++;
				}
			}
			foreach (int id2 in randomSkill)
			{
				SkillDef skillDef2 = Util.BaseManager<PetAPI>.instance.GetSkillDef(id2);
				if (skillDef2 != null && skillDef2.m_hotkey == -2)
				{
					UIPetSkillItem uipetSkillItem2 = componentsInChildren[num];
					uipetSkillItem2.UpdateUI(skillDef2);
					if (this.isToggle)
					{
						this.UpdateToggle(uipetSkillItem2, skillDef2, action);
					}
					if (this.isAddOnClick)
					{
						this.AddTouchTips(uipetSkillItem2.gameObject, skillDef2, action);
					}
					num++;
				}
			}
			// Remaining slots are shown empty; with toggles on, they get a null-skill listener and
			// are made non-interactable.
			for (int i = num; i < componentsInChildren.Length; i++)
			{
				UIPetSkillItem uipetSkillItem3 = componentsInChildren[num];
				uipetSkillItem3.UpdateUI(null);
				if (this.isToggle)
				{
					this.UpdateToggle(uipetSkillItem3, null, action);
					Toggle component = uipetSkillItem3.GetComponent<Toggle>();
					component.interactable = false;
				}
				if (this.isAddOnClick)
				{
					this.AddTouchTips(uipetSkillItem3.gameObject, null, action);
				}
				num++;
			}
			// With no remembered selection, slot 0 is switched on and its handler is invoked
			// directly, so the callback fires even if the toggle was already on.
			if (this.selectSkillDef == null && this.isToggle)
			{
				Toggle component2 = componentsInChildren[0].GetComponent<Toggle>();
				component2.isOn = true;
				component2.onValueChanged.Invoke(true);
			}
		}

		public void UpdateUI(ProtoMessage.PetSkillInfo skillInfo, Action<SkillDef> action)
		{
			this.Init(skillInfo.fixedSkill, skillInfo.randomSkill, action);
		}

		/// <summary>
		/// Makes the toggle interactable and gives it a single listener that stores skillDef and
		/// passes it to action when switched on. The toggle is switched on here when its skill id
		/// matches the remembered selection.
		/// </summary>
		private void UpdateToggle(UIPetSkillItem skillItem, SkillDef skillDef, Action<SkillDef> action)
		{
			Toggle component = skillItem.GetComponent<Toggle>();
			component.interactable = true;
			component.onValueChanged.RemoveAllListeners();
			component.onValueChanged.AddListener(delegate(bool value)
			{
				if (value)
				{
					this.selectSkillDef = skillDef;
					if (action != null)
					{
						action(skillDef);
					}
				}
			});
			if (this.selectSkillDef != null && skillDef != null && this.selectSkillDef.m_skillId == skillDef.m_skillId)
			{
				component.isOn = true;
			}
		}
	}
}
