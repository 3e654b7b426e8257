/*
 * Drives a two-page skill screen: a page of skill slots with a detail panel, level-up buttons and
 * drag-to-swap editing, and a page of talent nodes with their own detail panel. Skill slots are
 * rebuilt by UpdateSkillLearn from skillListNoSave, a local copy of the manager's skill groups,
 * and slot toggles or drag triggers call back into UpdateRightPanel and the SkillSelect handlers.
 * Drag edits change only that copy until the edit button is pressed again, which sends the copy in
 * a swap request. Level-up and talent events from GameEventManager re-read manager data, redraw,
 * and play a one-second effect guarded by isRuningEffect. The talent page is drawn by
 * OnTalentListUpdate, and UpdateSkillTalentRight keeps the selected node in _skillTalentItem for
 * later refreshes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UISkillPanel : UIBase
	{
		/// <summary>
		/// Skill slots in display order; UpdateSkillLearn fills them from index 0, and
		/// curSkillSelect indexes into this array.
		/// </summary>
		[SerializeField]
		UISkillItem[] items_Assassin;
		[SerializeField]
		Button closeButton;
		[SerializeField]
		Text textSkillIntroduce;
		[SerializeField]
		Text labelSkillNext;
		[SerializeField]
		Text textSkillDesc;
		[SerializeField]
		Image imageSkillIcon;
		[SerializeField]
		Text textSkillName;
		[SerializeField]
		Text textCd;
		[SerializeField]
		Text textRange;
		[SerializeField]
		Toggle[] togglePages;
		[SerializeField]
		Text textLevel;
		[SerializeField]
		Text nextNeedLevel;
		[SerializeField]
		Text nextNeedExpend;
		[SerializeField]
		Image nextNeedExpendIcon;
		[SerializeField]
		Button buttonUp;
		[SerializeField]
		Button buttonUpAll;
		[SerializeField]
		Button buttonSet;
		/// <summary>
		/// Shared overlay turned on for one second during both the skill and the talent level-up
		/// effects.
		/// </summary>
		[SerializeField]
		GameObject effectPanel;
		/// <summary>
		/// Panel-level effect used for talent nodes; OnTalentNodeLevelup moves it onto the node
		/// that leveled up.
		/// </summary>
		[SerializeField]
		GameObject FX_ui_jinengshengji;

		/// <summary>
		/// True while the edit button is in edit mode; it picks between drag triggers and
		/// click-to-select listeners in UpdateSkillLearn.
		/// </summary>
		bool isSkillEdit;
		/// <summary>
		/// Set for one second after a level-up effect starts; both level-up buttons ignore clicks
		/// while it is true.
		/// </summary>
		bool isRuningEffect;
		/// <summary>
		/// Local working copy of the skill groups; drag drops swap its entries, and it is sent to
		/// the server only when edit mode is left.
		/// </summary>
		List<SkillGroup> skillListNoSave;
		bool isDraging;
		/// <summary>
		/// Ensures the default icons and toggle listeners from init positions are attached once per
		/// panel instance.
		/// </summary>
		bool skillIconHasInit = false;
		/// <summary>
		/// Index of the selected slot; drag, drop and the detail panel all read it.
		/// </summary>
		int curSkillSelect;
		/// <summary>
		/// Time since the last SkillSelectDown; Update adds to it and SkillSelectDown resets it.
		/// </summary>
		float deltaTimeSkillSelect;

		Dictionary<int, int> hotKeys = new Dictionary<int, int>();
		#region 技能天赋
		[Header("技能天赋")]
		public Image skillTalentIcon;
		public Text skillTalentName;
		public Text skillTalentLevel;
		public Text skillTalentDesc;
		public Text textExperiencevalue;
		public Text textExpend;
		public Button buttonSkillTalentUp;
		public Button buttonReset;
		public Transform containerTalentItems;
		UISkillTalentNodeItem[] uiTalentItems;

		public GameObject canLevelupPanel;
		public GameObject noLevelupPanel;
		public Text textPlayerlevel;
		public Text textConditionLevel;
		public Text[] textEqualOrder;
		public GameObject imageTalentFinally;

		/// <summary>
		/// Talent node shown on the right; CurrencyChange, the talent level-up button and
		/// OnTalentNodeLevelup all depend on it being set.
		/// </summary>
		SkillTalentItem _skillTalentItem;
		#endregion

		/// <summary>
		/// The currency listener lives only while the panel is active, so costs refresh without a
		/// hidden panel reacting.
		/// </summary>
		private void OnEnable()
		{
			GameEventManager.Instance.AddEvent(GameEventEnum.Currency_Changed, CurrencyChange);
		}

		private void OnDisable()
		{
			GameEventManager.Instance.RemoveEvent(GameEventEnum.Currency_Changed, CurrencyChange);
		}

		public override void OnLoaded()
		{
			// Cloning keeps drag edits off the manager's list until they are submitted.
			base.OnLoaded();

			//记录局部说的技能等级
			skillListNoSave = Helper.Clone(BaseManager<MainCharacterSkillManager>.Instance.GetSkillSetList());

			closeButton.onClick.AddListener(() =>
			{
				HideSelf();
			});
			// Entering edit mode redraws the slots with drag triggers; leaving it submits the
			// reordered copy in one swap request.
			buttonSet.onClick.AddListener(() =>
			{
				isSkillEdit = !isSkillEdit;

				var text = buttonSet.transform.GetComponentInChildren<Text>();
				if (isSkillEdit)
				{
					text.text = Helper.GetLanguage(50010106);
					UpdateSkillLearn();
				}
				else
				{
					text.text = Helper.GetLanguage(50010107);
					BaseManager<MainCharacterSkillManager>.instance.RequestSkillListSwap(skillListNoSave);
				}
			});
			buttonReset.onClick.AddListener(OnSkillTalentReset);
			// Talent node widgets are found once here, in hierarchy order, and matched to talent
			// data by position.
			uiTalentItems = containerTalentItems.GetComponentsInChildren<UISkillTalentNodeItem>();
			OnTalentListUpdate();

			GameEventManager.Instance.AddEvent(GameEventEnum.SkillLearnUpdate, UpdateSkillLearn);
			GameEventManager.Instance.AddEvent(GameEventEnum.Skill_Hotkey_update, () =>
			{
				skillListNoSave = BaseManager<MainCharacterSkillManager>.Instance.GetSkillSetList();
				UpdateSkillLearn();
			});
			GameEventManager.Instance.AddEvent(GameEventEnum.Talent_List_Update, OnTalentListUpdate);
			GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnTalentListUpdate);
			GameEventManager.Instance.AddEvent<int>(GameEventEnum.Talent_Levelup_Pos, OnTalentNodeLevelup);
			// Each new level-up first hides all running effects and stops the pending timer, so
			// back-to-back level-ups restart the one-second effect cleanly.
			GameEventManager.Instance.AddEvent<List<SkillInfo>>(GameEventEnum.Skill_LevelUp, (List<SkillInfo> sInfos) =>
			{
				effectPanel.SetActive(false);
				Helper.StopTimerAction();
				foreach (var item in items_Assassin)
				{
					if (item.FX_ui_jinengshengji != null)
					{
						item.FX_ui_jinengshengji.SetActive(false);
					}
				}
				effectPanel.SetActive(true);
				// Lights the effect only on slots whose skill ID appears in the level-up list; the
				// inner break stops at the first matching slot.
				foreach (SkillInfo sInfo in sInfos)
				{
					foreach (var item in items_Assassin)
					{
						if (item.skillInfo.skillID == sInfo.skillID)
						{
							if (item.FX_ui_jinengshengji != null)
							{
								item.FX_ui_jinengshengji.SetActive(true);
							}
							break;
						}
					}
				}
				isRuningEffect = true;
				AudioHelper.PlaySFXOneShot(AudioOneShotEvent.技能升级);
				Helper.AddTimerAction(1f, () =>
				{
					isRuningEffect = false;
					effectPanel.SetActive(false);
					foreach (var item in items_Assassin)
					{
						if (item.FX_ui_jinengshengji != null)
						{
							item.FX_ui_jinengshengji.SetActive(false);
						}
					}
				});

				// Re-reads manager data because levels changed, then redraws the detail panel
				// explicitly for the selected slot.
				skillListNoSave = BaseManager<MainCharacterSkillManager>.Instance.GetSkillSetList();
				UpdateSkillLearn();

				var info = items_Assassin[curSkillSelect].skillInfo;
				var def = SkillDefManager.Instance.GetDataByID(info.skillID, info.level);
				UpdateRightPanel(def, curSkillSelect);
			});

			buttonUp.gameObject.SetActive(false);
			// Both level-up buttons start hidden; UpdateRightPanel shows them only when a next
			// level exists and the player level allows it.
			buttonUp.onClick.AddListener(() =>
			{
				if (isRuningEffect)
				{
					return;
				}

				var info = items_Assassin[curSkillSelect].skillInfo;
				BaseManager<MainCharacterSkillManager>.Instance.RequestSkillUpLevel(info, 1);
			});
			buttonUpAll.gameObject.SetActive(false);
			// Same request as the single level-up button but with argument 2.
			buttonUpAll.onClick.AddListener(() =>
			{
				if (isRuningEffect)
				{
					return;
				}

				var info = items_Assassin[curSkillSelect].skillInfo;
				BaseManager<MainCharacterSkillManager>.Instance.RequestSkillUpLevel(info, 2);
			});

			// Sends 0 and the position of the selected talent node, so a talent must have been
			// selected first.
			buttonSkillTalentUp.onClick.AddListener(() =>
			{
				BaseManager<SkillTalentInfoManager>.instance.RequestTalentNodeLevelup(0, _skillTalentItem.def.m_position);
			});
		}
		/// <summary>
		/// The currency bar is shown alongside this panel and hidden with it in OnHide.
		/// </summary>
		public override void OnShow(UIBase _pre_ui, params object[] _args)
		{
			base.OnShow(_pre_ui, _args);
			UIManager.Instance.ShowUI("ui_currency_panel");
			
		}
		public override void OnHide(UIBase _next_ui)
		{
			base.OnHide(_next_ui);
			UIManager.Instance.HideUI("ui_currency_panel", false);
		}

        /// <summary>
        /// 设置右侧面板消息
        /// </summary>
        void UpdateRightPanel(SkillDef def, int index)
		{
			// Looks up level+1 of the same skill: a null result means max level, a level
			// requirement above the player's shows the requirement in red, otherwise the cost is
			// shown.
			curSkillSelect = index;

			SkillDef next = SkillDefManager.Instance.GetDataByID(def.m_skillId, def.m_level + 1);
			if (next == null)
			{
				buttonUp.gameObject.SetActive(false);
				buttonUpAll.gameObject.SetActive(false);
				labelSkillNext.gameObject.SetActive(true);
				textSkillDesc.text = string.Empty;
				nextNeedLevel.text = Helper.GetLanguage(50010109);
				nextNeedLevel.color = GetEnableTextColor(true);
				// The cost group is the grandparent of the cost text, so the whole row with its
				// icon is hidden.
				nextNeedExpend.transform.parent.parent.gameObject.SetActive(false);
			}
			else
			{
				buttonUp.gameObject.SetActive(true);
				buttonUpAll.gameObject.SetActive(true);
				labelSkillNext.gameObject.SetActive(true);


				if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level < next.m_needLevel)
				{
					buttonUp.gameObject.SetActive(false);
					buttonUpAll.gameObject.SetActive(false);

					// A slot still showing the locked text has not been unlocked yet, so its
					// unlock level is shown instead of the next level's requirement.
					var text0 = items_Assassin[index].textLevel.text;
					if (text0 == Helper.GetLanguage(50010108))
					{
						nextNeedLevel.text = def.m_unLockLevel + Helper.GetLanguage(50020002);
					}
					else
					{
						nextNeedLevel.text = next.m_needLevel + Helper.GetLanguage(50020002);
					}
					nextNeedLevel.color = GetEnableTextColor(false);
					nextNeedExpend.transform.parent.parent.gameObject.SetActive(false);
				}
				else
				{
					buttonUp.gameObject.SetActive(true);
					buttonUpAll.gameObject.SetActive(true);

					nextNeedLevel.text = next.m_needLevel + Helper.GetLanguage(50020002);
					nextNeedLevel.color = GetEnableTextColor(true);
					nextNeedExpend.transform.parent.parent.gameObject.SetActive(true);

					// m_needMoney is "type,amount": the first part picks the currency icon and the
					// second is shown; without a comma only a log is written and the amount text
					// keeps its previous value.
					var array = next.m_needMoney.Split(',');
					int type;
					int.TryParse(array[0], out type);
					if (array.Length < 2)
					{
						Debug.Log($"技能id = {def.m_id}, needmoney字段有误");
					}
					if (array.Length > 1)
					{
						nextNeedExpend.text = array[1];
					}

					ResourceManager.Instance.LoadSpriteAsset(GameDefine.GetCurrencyIcon(type), (_sprite) =>
						{
							nextNeedExpendIcon.sprite = _sprite;
						}, true);

				}
			}

			// Builds the value substituted into the description's {0}, e.g. current "1500,2500"
			// and next "2000,2500" give "40%", then the next-level text with "45%" in a colored
			// tag.
			var sb = new StringBuilder();
			sb.Append(GetAttackCount(def.m_attackCount));
			if (next != null)
			{
                sb.Append($"({Helper.GetLanguage(50020028)}<color=#32F29F>");
				sb.Append(GetAttackCount(next.m_attackCount));
				sb.Append($"</color>)");
			}
			textSkillIntroduce.text = def.m_introduce;
			var contentSizeFitter = textSkillDesc.GetComponent<RectTransform>();
			textSkillDesc.text = string.Format(def.m_des, sb);
			// Resizes the description's height to its preferred height so the whole text fits
			// after the change.
			contentSizeFitter.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, textSkillDesc.preferredHeight);
			
			ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (_sprite) =>
				{
					imageSkillIcon.sprite = _sprite;
				}, false);
			textSkillName.text = def.m_name;
			textLevel.text = def.m_level + Helper.GetLanguage(50020002);
			// m_cd is scaled by 0.001, so 2500 is shown as "2.50".
			textCd.text = (def.m_cd * 0.001f).ToString("0.00") + " " + Helper.GetLanguage(50020008);
			textRange.text = def.attackRangeMax.ToString("0.00")+" " + Helper.GetLanguage(50020029);
		}
        /// <summary>
        /// 2个数是两个方向的攻击力，相加的和再除以100
        /// </summary>
		public static string GetAttackCount(string attackCountStr)
		{
			var array = attackCountStr.Split(',');

			int count = 0;
			foreach (var str in array)
			{
				int value;
				int.TryParse(str, out value);
				count += value;
			}

			return (int)Math.Round(count / 100f, MidpointRounding.AwayFromZero) + "%";
		}
		void UpdateSkillLearn()
		{
			//绘制列表的技能信息
			var infos = new List<SkillInfo>();
			foreach (var item in skillListNoSave)
			{
				var info = new SkillInfo();
				info.skillID = item.GetSkill(0).Info.m_skillId;
				info.level = item.GetSkill(0).Info.m_level;
				infos.Add(info);
			}

            // All slots start locked, showing the locked text and with position -1; slots without
            // data stay that way.
            foreach (var item in items_Assassin)
			{
				item.imageLock.gameObject.SetActive(true);
				item.imageRedPoint.gameObject.SetActive(false);
				item.textLevel.text = Helper.GetLanguage(50010108);
				item.imageEdit.enabled = false;
				item.position = -1;
			}

            //重置技能红点
            AutoRedPointCheck autoRedPointCheck = togglePages[0].GetComponent<AutoRedPointCheck>();
			autoRedPointCheck.ClearContainsKeyRed("Skill_Item_");

			// On the first call, slots from index 1 up get a default skill, icon and click
			// listener from the character's career and sex init positions.
			if (!skillIconHasInit)
			{
				//技能图片初始化
				var info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
				for (int i = 1; i < items_Assassin.Length; i++)
				{
					var def = SkillDefManager.instance.GetDataByInitPos(info.m_career, info.m_sex, i);
					if (def != null)
					{
						var info2 = new SkillInfo();
						info2.skillID = def.m_skillId;
						info2.level = def.m_level;
						items_Assassin[i].skillInfo = info2;
						var index = i;
						ResourceManager.instance.LoadSpriteAsset(def.m_icon, (sprite) =>
						{
							items_Assassin[index].imageIcon.sprite = sprite;
						}, true);
						items_Assassin[i].toggle.onValueChanged.AddListener((state) =>
						{
							if (state)
							{
								UpdateRightPanel(def, index);
							}
						});
					}
				}
				skillIconHasInit = true;
			}
			int count = 0;
			// count is the next free slot; groups whose hotkey is -1 are skipped without taking a
			// slot, so later skills move up, and filling stops when the slots run out.
			for (int i = 0; i < infos.Count; i++)
			{
				if (count >= items_Assassin.Length)
				{
					break;
				}

				SkillInfo info = infos[i];
				SkillDef def = SkillDefManager.Instance.GetDataByID(info.skillID, info.level);
				if (def != null)
				{
					if (def.m_hotkey == -1)
					{
						continue;
					}

					var info2 = new SkillInfo();
					info2.skillID = def.m_skillId;
					info2.level = def.m_level;
					items_Assassin[count].skillInfo = info2;
					items_Assassin[count].textLevel.text = def.m_level + Helper.GetLanguage(50020002);
					items_Assassin[count].position = count;
					//尝试解锁技能
					if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= def.m_unLockLevel)
					{
						items_Assassin[count].imageLock.gameObject.SetActive(false);
					}
					items_Assassin[count].imageEdit.enabled = isSkillEdit;
					items_Assassin[count].imageIcon.color = new Color32(255, 255, 255, 255);
					// The sprite callback uses a copy of count taken when it was queued, so it
					// targets this slot even if loading finishes after the loop moves on.
					int iconSlot = count;
					ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (_sprite) =>
						{
							items_Assassin[iconSlot].imageIcon.sprite = _sprite;
							items_Assassin[iconSlot].dragIcon.sprite = _sprite;
					}, false);
					// Clears earlier listeners so repeated redraws do not stack callbacks on the
					// same toggle.
					items_Assassin[count].toggle.onValueChanged.RemoveAllListeners();
					// A red point is registered only for skills with a nonzero hotkey.
					if (def.m_hotkey != 0)
					{
						autoRedPointCheck.AddDynamicRed(items_Assassin[count].imageRedPoint.gameObject, "Skill_Item_" + def.m_skillId);
					}
					var evt = items_Assassin[count].dragIcon.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>();
					// tempJ captures this slot index for the trigger and toggle callbacks, since
					// count changes as the loop goes on.
					int tempJ = count;
					// Drag triggers are added once per icon, when none exists yet, and later
					// redraws only enable or disable that trigger component.
					if (isSkillEdit)
					{
						if (evt == null)
						{
							//不显示数字的时候禁止拖动
							if (def.m_hotkey != 0)
							{
								UIBase.AddEventTrigger(items_Assassin[count].dragIcon.gameObject, UnityEngine.EventSystems.EventTriggerType.PointerDown, (UnityEngine.EventSystems.BaseEventData a) =>
								 {
									 SkillSelectDown(tempJ);
								 });
								UIBase.AddEventTrigger(items_Assassin[count].dragIcon.gameObject, UnityEngine.EventSystems.EventTriggerType.Drag, (UnityEngine.EventSystems.BaseEventData a) =>
								 {
									 SkillSelectDrag();
								 });
								UIBase.AddEventTrigger(items_Assassin[count].dragIcon.gameObject, UnityEngine.EventSystems.EventTriggerType.Drop, (UnityEngine.EventSystems.BaseEventData a) =>
								 {
									 SkillSelectDrop(tempJ);
								 });
								UIBase.AddEventTrigger(items_Assassin[count].dragIcon.gameObject, UnityEngine.EventSystems.EventTriggerType.EndDrag, (UnityEngine.EventSystems.BaseEventData a) =>
								 {
									 SkillSelectEndDrag(tempJ);
								 });
								UIBase.AddEventTrigger(items_Assassin[count].dragIcon.gameObject, UnityEngine.EventSystems.EventTriggerType.PointerUp, (UnityEngine.EventSystems.BaseEventData a) =>
								 {
									 SkillSelectUp(tempJ);
								 });
								UIBase.AddEventTrigger(items_Assassin[count].dragIcon.gameObject, UnityEngine.EventSystems.EventTriggerType.PointerEnter, (UnityEngine.EventSystems.BaseEventData a) =>
								 {
									 SkillPointerEnter(tempJ);
								 });
								UIBase.AddEventTrigger(items_Assassin[count].dragIcon.gameObject, UnityEngine.EventSystems.EventTriggerType.PointerExit, (UnityEngine.EventSystems.BaseEventData a) =>
								 {
									 SkillPointerExit(tempJ);
								 });
							}
						}
						else
						{
							evt.enabled = true;
						}
					}
					else
					{
						if (evt != null)
						{
							evt.enabled = false;
						}

						items_Assassin[count].toggle.onValueChanged.RemoveAllListeners();
						items_Assassin[count].toggle.onValueChanged.AddListener((state)=>
						{
							if (state)
							{
								UpdateRightPanel(def, tempJ);
							}
						});
					}
					count++;
				}
				else
				{
					items_Assassin[count].toggle.onValueChanged.RemoveAllListeners();
					items_Assassin[i].toggle.onValueChanged.AddListener((state) =>
					{
						textSkillName.text = Helper.GetLanguage(50020023);
						textSkillIntroduce.text = Helper.GetLanguage(50020023);
						textSkillDesc.text = Helper.GetLanguage(50020023);
						textCd.text = Helper.GetLanguage(50020023);
						textRange.text = Helper.GetLanguage(50020023);
						textLevel.text = String.Empty;

						buttonUp.gameObject.SetActive(false);
						buttonUpAll.gameObject.SetActive(false);
					});
				}
			}
			// Setting isOn on a toggle that is already on raises no change event, which is why
			// callers refresh the detail panel themselves afterwards.
			items_Assassin[curSkillSelect].toggle.isOn = true;
			BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Skill);
		}

		public void UpdateDraging()
		{
			// While dragging, every slot is greyed with its edit mark hidden; otherwise slots are
			// full color and edit marks follow edit mode.
			foreach (var item in items_Assassin)
			{
				if (isDraging)
				{
					item.imageEdit.enabled = false;
					item.imageIcon.color = new Color32(128, 128, 128, 255);
					continue;
				}
				item.imageIcon.color = new Color32(255, 255, 255, 255);
				item.imageEdit.enabled = isSkillEdit;
			}
		}
		public override void PreShow(UIBase _pre_ui, params object[] _args)
		{
			// Shows the page given by the first argument, or page 0; a failed parse also gives 0,
			// and the change event is raised by hand in case the toggle was already on.
			CurrencyChange();

			if (_args.Length > 0)
			{
				int page;
				int.TryParse(_args[0].ToString(), out page);
				togglePages[page].isOn = true;
				togglePages[page].onValueChanged.Invoke(true);
			}
			else
			{
				togglePages[0].isOn = true;
				togglePages[0].onValueChanged.Invoke(true);
			}

			skillListNoSave = skillListNoSave = Helper.Clone(BaseManager<MainCharacterSkillManager>.Instance.GetSkillSetList());
			UpdateSkillLearn();

			// Refreshes the detail panel for the selected slot, as selecting a toggle that is
			// already on would not trigger it.
			var info = items_Assassin[curSkillSelect].skillInfo;
			var def = SkillDefManager.Instance.GetDataByID(info.skillID, info.level);
			UpdateRightPanel(def, curSkillSelect);
		}

		/// <summary>
		/// Only a selected talent's cost display depends on currency, so nothing happens before a
		/// talent is selected.
		/// </summary>
		public void CurrencyChange()
		{
			if (_skillTalentItem != null)
			{
				UpdateSkillTalentRight(_skillTalentItem);
			}
		}
		/// <summary>
		/// Pointer down starts a drag: the slot is moved last among its siblings so it draws on
		/// top, its drag icon is made visible, and raycasts on it are turned off so the pointer can
		/// reach the icon beneath it.
		/// </summary>
		public void SkillSelectDown(int index)
		{
			deltaTimeSkillSelect = 0;
			curSkillSelect = index;
			items_Assassin[curSkillSelect].toggle.transform.SetAsLastSibling();
			items_Assassin[curSkillSelect].toggle.isOn = true;
			items_Assassin[curSkillSelect].dragIcon.color = new Color(1, 1, 1, 1);
			items_Assassin[curSkillSelect].dragIcon.raycastTarget = false;
			isDraging = true;
			UpdateDraging();
		}

		/// <summary>
		/// Ends the drag: the icon returns to the slot center, becomes transparent and receives
		/// raycasts again.
		/// </summary>
		public void SkillSelectUp(int index)
		{
			items_Assassin[index].dragIcon.rectTransform.localPosition = Vector3.zero;

			items_Assassin[index].dragIcon.raycastTarget = true;
			items_Assassin[curSkillSelect].dragIcon.color = new Color(1, 1, 1, 0);
			isDraging = false;

			UpdateDraging();
		}

		/// <summary>
		/// A drop on another slot swaps the two groups in the local copy and makes the target the
		/// selected slot; dropping on the same slot changes nothing.
		/// </summary>
		public void SkillSelectDrop(int index)
		{
			if (curSkillSelect == index)
			{
				return;
			}

			var info = skillListNoSave[curSkillSelect];
			var info2 = skillListNoSave[index];
			skillListNoSave[index] = info;
			skillListNoSave[curSkillSelect] = info2;
			curSkillSelect = index;
			UpdateSkillLearn();
		}

		/// <summary>
		/// Moves the dragged icon to the mouse position, converted through the UI camera onto the
		/// panel's plane; no move happens if the conversion fails.
		/// </summary>
		public void SkillSelectDrag()
		{
			if (RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, Input.mousePosition, UIManager.Instance.UICamera, out Vector3 worldPos))
			{
				items_Assassin[curSkillSelect].dragIcon.rectTransform.position = worldPos;
			}
		}
		public void SkillSelectEndDrag(int index)
		{
			items_Assassin[index].dragIcon.rectTransform.localPosition = Vector3.zero;
		}

		/// <summary>
		/// During a drag the slot under the pointer is lit up and shows its edit mark; leaving it
		/// greys it again.
		/// </summary>
		public void SkillPointerEnter(int index)
		{
			if (!isDraging)
			{
				return;
			}
			items_Assassin[index].imageIcon.color = new Color32(255, 255, 255, 255);
			items_Assassin[index].imageEdit.enabled = true;
		}

		public void SkillPointerExit(int index)
		{
			if (!isDraging)
			{
				return;
			}
			items_Assassin[index].imageIcon.color = new Color32(128, 128, 128, 255);
			items_Assassin[index].imageEdit.enabled = false;
		}

		private void Update()
		{
			deltaTimeSkillSelect += Time.deltaTime;
		}

		#region 技能天赋逻辑
		/// <summary>
		/// Redraws talent nodes: child lines are reset, old talent red points are cleared, and node
		/// i is filled with the manager's talent at index i+1.
		/// </summary>
		private void OnTalentListUpdate()
		{
			//重置连有
			foreach (var item in uiTalentItems)
			{
				item.ShowChildLine(false);
			}

			var autoRedPointCheck = togglePages[1].GetComponent<AutoRedPointCheck>();
			autoRedPointCheck.ClearContainsKeyRed("Talent_Item_");

			//更新节点
			for (int i = 0; i < uiTalentItems.Length; i++)
			{
				var tempItem = BaseManager<SkillTalentInfoManager>.Instance.GetTalentItemByIndex(i + 1);
				if (tempItem != null)
				{
					uiTalentItems[i].UpdateItem(tempItem, uiTalentItems, () =>
					{
						UpdateSkillTalentRight(tempItem);
					});

					// With no talent selected yet, each node that has data turns its toggle on,
					// whose callback shows that talent's details.
					if (_skillTalentItem == null)
						uiTalentItems[i].toggle.isOn = true;
				}
				else
				{
					uiTalentItems[i].UpdateItem(null, uiTalentItems, () =>
					{

					});
				}
			}
		}
		
		/// <summary>
		/// Global setting 132 gives the level needed to reset; below it a tip with that level is
		/// shown, and a failed parse gives 0, so any level passes.
		/// </summary>
		void OnSkillTalentReset()
        {
			var str = SingleInstance<GlobalDefManager>.Instance.GetDataByID(132).m_value;
			int value;
			int.TryParse(str, out value);
			if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= value)
			{
				BaseManager<SkillTalentInfoManager>.Instance.RequestTalentReset();
			}
			else
			{
				GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(50010110), value));
			}
		}
		void OnTalentNodeLevelup(int pos)
		{
			// m_panel_index is 1-based, so 1 maps to uiTalentItems[0]; an index outside the widget
			// array ends the method without an effect.
			int index = _skillTalentItem.def.m_panel_index - 1;
			if (index < 0 || index >= uiTalentItems.Length)
			{
				return;
			}

			// Stops any running effect and timer first so a new one can start from the beginning.
			effectPanel.SetActive(false);
			FX_ui_jinengshengji.SetActive(false);
			Helper.StopTimerAction();

			//如果升级的节点和当前选择的一致，则更新技能信息面板
			if (_skillTalentItem != null)
			{
				UpdateSkillTalentRight(_skillTalentItem);
			}

			// Places the shared effect on the node widget before turning it on for one second.
			FX_ui_jinengshengji.transform.position = uiTalentItems[index].transform.position;
			effectPanel.SetActive(true);
			FX_ui_jinengshengji.SetActive(true);

			isRuningEffect = true;
			Helper.AddTimerAction(1f, () =>
			 {
				 isRuningEffect = false;
				 effectPanel.SetActive(false);
				 FX_ui_jinengshengji.SetActive(false);
			 });

			AudioHelper.PlaySFXOneShot(AudioOneShotEvent.技能升级);
		}

		/// <summary>
		/// Fills the talent detail panel and stores the item, so later currency changes and
		/// level-ups refresh this same talent.
		/// </summary>
		void UpdateSkillTalentRight(SkillTalentItem skillTalentItem)
		{
			_skillTalentItem = skillTalentItem;

			int index = skillTalentItem.def.m_panel_index - 1;

			//技能图标
			//技能名称
			//技能等级
			//技能介绍
			//领悟值4个
			//玩家等级
			//外功等级 内功等级 魂功等级 后台关系
			ResourceManager.Instance.LoadSpriteAsset(skillTalentItem.def.m_icon_name, (_sprite) =>
				{
					skillTalentIcon.sprite = _sprite;
				}, false);
			skillTalentName.text = skillTalentItem.def.m_name.ToString();
			skillTalentLevel.text = skillTalentItem.def.m_level + Helper.GetLanguage(50020002);
			skillTalentDesc.text = skillTalentItem.def.m_des;

			// m_practice is "type,amount": e.g. "3,200" with 150 of currency type 3 shows 200 in
			// the fail color and 150 as held.
			var array = skillTalentItem.def.m_practice.Split(',');
			int type;
			int.TryParse(array[0], out type);
			int num;
			int.TryParse(array[1], out num);
			textExperiencevalue.text = num.ToString();
			long currentTypeNum = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(type);
			textExperiencevalue.color = GetEnableTextColor(currentTypeNum >= num);
			textExpend.text = currentTypeNum.ToString();

			var tempItem = uiTalentItems[index];
			// At max level both level-up panels are hidden and the final image is shown; otherwise
			// the node widget's isCanLevelUp picks the panel.
			if (skillTalentItem.def.m_level == skillTalentItem.def.m_level_max)
			{
				canLevelupPanel.gameObject.SetActive(false);
				noLevelupPanel.gameObject.SetActive(false);
				imageTalentFinally.gameObject.SetActive(true);
			}
			else
			{
				var value = tempItem.isCanLevelUp;
				canLevelupPanel.gameObject.SetActive(value);
				noLevelupPanel.gameObject.SetActive(!value);
				imageTalentFinally.gameObject.SetActive(false);
			}

			var check = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= skillTalentItem.def.m_plevel;
			// A met player-level requirement shows a language text in the pass color; an unmet one
			// shows the level needed in the fail color.
			textPlayerlevel.text = check ? Helper.GetLanguage(50010109) : skillTalentItem.def.m_plevel + Helper.GetLanguage(50020002);
			textPlayerlevel.color = GetEnableTextColor(check);
			var needLevel = tempItem.conditionNeedLevel;
			// A condition level of 0 shows a language text instead of a number.
			textConditionLevel.text = 0 == needLevel ? Helper.GetLanguage(50020023) : needLevel + Helper.GetLanguage(50020002);
			textConditionLevel.color = GetEnableTextColor(tempItem.conditionCurrentLevel >= tempItem.conditionNeedLevel);

			// m_equal_order_condition is "type,value"; a missing value parses as 0, and every
			// label shows the same value and color.
			var arrEqualOrder = skillTalentItem.def.m_equal_order_condition.Split(',');
			int positoin_Type;
			int.TryParse(arrEqualOrder[0], out positoin_Type);
			int positoin_equal_Value;
			int.TryParse(arrEqualOrder.Length > 1 ? arrEqualOrder[1] : null, out positoin_equal_Value);
			foreach (var item in textEqualOrder)
			{
				item.text = positoin_equal_Value + Helper.GetLanguage(50020002);
				item.color = GetEnableTextColor(BaseManager<SkillTalentInfoManager>.Instance.GetEqualOrderLevel(positoin_Type) >= positoin_equal_Value);
			}
		}
		/// <summary>
		/// 获取是否可以确切类型颜色
		/// </summary>
		public Color GetEnableTextColor(bool isCan)
		{
			// Pass color for true, red for false; all requirement labels on both pages use this
			// pair.
			return (Color)(isCan ? new Color32(0x2B, 0x5B, 0x9E, 0xFF) : new Color32(0xEC, 0x00, 0x00, 0xFF));
		}
        public void OpenTalentPointBuyPanel()
        {
			UIManager.Instance.ShowUI("ui_talent_point_panel");
        }
		#endregion
    }
}
