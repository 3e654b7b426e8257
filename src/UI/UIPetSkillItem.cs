/*
 * Shows one skill slot: the skill's icon, a border sprite chosen by quality and a marker image for
 * one pet skill type, or an empty look when there is no skill. It also forwards pointer press and
 * release to the clickDown and clickUp events, which the grid layout uses to show and hide its
 * tips panel.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
	public class UIPetSkillItem : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public Image imageIcon;

		public Image imageAdd;

		public Image imageBorder;

		public Sprite skillBorderNone;

		public Sprite skillBorderZhu;

		public Sprite skillBorderBei;

		public Image imageZhu;

		public event UnityAction<UIPetSkillItem> clickDown;

		public event UnityAction<UIPetSkillItem> clickUp;

		public void Awake()
		{
		}

		public void UpdateUI(SkillDef skillDef)
		{
			if (this.imageBorder == null)
			{
				Debug.Log(base.gameObject.name + " " + base.gameObject.transform.parent.name);
			}
			// Null clears the slot: the icon, the add image and the marker are hidden, and the
			// border is set to skillBorderNone.
			if (skillDef == null)
			{
				this.imageIcon.gameObject.SetActive(false);
				if (this.imageAdd != null)
				{
					this.imageAdd.gameObject.SetActive(false);
				}
				this.imageBorder.sprite = this.skillBorderNone;
				this.imageZhu.gameObject.SetActive(false);
			}
			else
			{
				this.imageIcon.gameObject.SetActive(true);
				if (this.imageAdd != null)
				{
					this.imageAdd.gameObject.SetActive(false);
				}
				// A null icon name is replaced by an empty string before the asynchronous load,
				// and the icon sprite is set when the callback runs.
				string icon = (skillDef.m_icon != null) ? skillDef.m_icon : string.Empty;
				SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(icon, delegate(Sprite _sprite)
				{
					this.imageIcon.sprite = _sprite;
				}, true);
				// Quality 1 uses skillBorderZhu and any other quality uses skillBorderBei; the
				// marker shows only when m_petSkillType is 1.
				this.imageBorder.sprite = ((skillDef.m_quality != 1) ? this.skillBorderBei : this.skillBorderZhu);
				this.imageZhu.gameObject.SetActive(skillDef.m_petSkillType == 1);
			}
		}

		/// <summary>
		/// Events with no subscribers are skipped.
		/// </summary>
		public void OnPointerUp(PointerEventData eventData)
		{
			if (this.clickUp == null)
			{
				return;
			}
			this.clickUp(this);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			if (this.clickDown == null)
			{
				return;
			}
			this.clickDown(this);
		}
	}
}
