/*
 * Runs the panel that lists skills, shows the selected skill's details and the goods it costs, and
 * sends unlock or level-up requests. OnLoaded fetches the skill id list that ShowList and
 * UpdateList iterate. PreShow builds the list and subscribes to the skill and backpack events, and
 * OnHide removes those subscriptions. Each list item reports a selection through OnValueChange,
 * which records the ids and position, fills the text fields and calls SetReward to lay out the
 * cost entries. Skill events rebuild the list and re-select the stored position, and backpack
 * changes re-run SetReward so owned counts stay current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using Util.DebugTools;
using Game;
using DG.Tweening;
using System;
using ProtoMessage;

namespace UI
{
    public class UIFaBaoSkillPanel : UIBase
    {
        [SerializeField]
        Button buttonClose;
        [SerializeField]
        ScrollRect listView;
        [SerializeField]
        Transform levelUpTran;
        [SerializeField]
        Text textBtn;
        [SerializeField]
        Button btnLevel;
        [SerializeField]
        Image imageProgress;
        [SerializeField]
        Text textProgress;
        [SerializeField]
        Text textTitle;
        [SerializeField]
        Text textDesc;
        [SerializeField]
        Text textLevel;
        [SerializeField]
        Text textConsume;
        /// <summary>
        /// Selected skill id, SkillDef id and list position, all set by OnValueChange; id stays 0
        /// until something is selected, which UpdateBackpackItem checks.
        /// </summary>
        int skillid;
        int id;
        int selectIndex;
        /// <summary>
        /// Keyed by skill id, this holds each item's "Add" child, which OnValueChange hides in one
        /// pass; entries are added only for new keys, so the first object stored for a skill is
        /// kept.
        /// </summary>
        Dictionary<int, GameObject> addDic = new Dictionary<int, GameObject>();
        Dictionary<int, UIFaBaoSkillItem> skillItemsDic = new Dictionary<int, UIFaBaoSkillItem>();
        /// <summary>
        /// List position of each skill, used by ShowList to turn FaBaoManager.selectId into a child
        /// index.
        /// </summary>
        Dictionary<int, int> skillIndexDic = new Dictionary<int, int>();
        List<int> skillids = new List<int>();

        #region IUIBase

        /// <summary>
        /// Raises the pre show event.
        /// </summary>
        /// <param name="_pre_ui">Pre ui.</param>
        /// <param name="_args">Arguments.</param>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            ShowList();

            // All four subscriptions are removed again in OnHide.
            GameEventManager.Instance.AddEvent<FaBaoSkillUnLockResponse>(GameEventEnum.FaBaoSkillUnLock, UpdateFaBaoSkillUnLock);
            GameEventManager.Instance.AddEvent<FaBaoSkillUpResponse>(GameEventEnum.FaBaoSkillUp, UpdateFaBaoSkillUp);
            GameEventManager.Instance.AddEvent<FaBaoSkillUpdateResponse>(GameEventEnum.FaBaoSkillAdd, UpdateFaBaoSkillAdd);

            GameEventManager.instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackpackItem);
        }

        /// <summary>
        /// Raises the loaded event.
        /// </summary>
        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);

            // ShowList and UpdateList iterate this list; it is read only here.
            skillids = BaseManager<MainCharacterSkillManager>.instance.GetFaBaoSkillIDs();
        }

        /// <summary>
        /// Raises the show event.
        /// </summary>
        /// <param name="_pre_ui">Pre ui.</param>
        /// <param name="_args">Arguments.</param>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        /// <summary>
        /// Raises the hide event.
        /// </summary>
        /// <param name="_next_ui">Next ui.</param>
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);

            GameEventManager.Instance.RemoveEvent<FaBaoSkillUnLockResponse>(GameEventEnum.FaBaoSkillUnLock, UpdateFaBaoSkillUnLock);
            GameEventManager.Instance.RemoveEvent<FaBaoSkillUpResponse>(GameEventEnum.FaBaoSkillUp, UpdateFaBaoSkillUp);
            GameEventManager.Instance.RemoveEvent<FaBaoSkillUpdateResponse>(GameEventEnum.FaBaoSkillAdd, UpdateFaBaoSkillAdd);

            GameEventManager.instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackpackItem);
        }

        void UpdateBackpackItem()
        {
            // Refreshes the cost entries only once a selection exists, because their owned counts
            // depend on the bag.
            if(id > 0)
                SetReward(id);
        }

        void UpdateFaBaoSkillUp(FaBaoSkillUpResponse msg)
        {
            // Ignored unless the message's skill is unlocked; otherwise it resets the button
            // label, rebuilds the list and redraws the costs for the message's SkillDef id.
            if (BaseManager<FaBaoManager>.instance.CheckSkillUnlock(msg.faBaoSkillInfo.skillId))
            {
                textBtn.text = Helper.GetLanguage(50010026);
                UpdateList();
                SetReward(msg.faBaoSkillInfo.id);
            }
        }

        void UpdateFaBaoSkillUnLock(FaBaoSkillUnLockResponse msg)
        {
            if (BaseManager<FaBaoManager>.instance.CheckSkillUnlock(msg.faBaoSkillInfo.skillId))
            {
                textBtn.text = Helper.GetLanguage(50010026);
                if (addDic.ContainsKey(msg.faBaoSkillInfo.skillId))
                {
                    // Shows this skill's Add marker, though the selection at the end of UpdateList
                    // hides all markers again and lets only the selected item restore its own.
                    addDic[msg.faBaoSkillInfo.skillId].SetActive(true);
                }
                UpdateList();
                SetReward(msg.faBaoSkillInfo.id);
            }
        }

        void UpdateFaBaoSkillAdd(FaBaoSkillUpdateResponse msg)
        {
            UpdateList();
        }
        /// <summary>
        /// Walks skillids in order, taking an item for each index from UITools.InstantiateChild. A
        /// skill with no SkillDef logs an error and ends the walk, so that skill and every later
        /// one stay hidden by the loop below.
        /// </summary>
        void ShowList()
        {
            int index = 0;
            foreach (var skillid in skillids)
            {
                var item = UITools.InstantiateChild(index, listView.content, true);
                item.gameObject.SetActive(true);
                UIFaBaoSkillItem skill = item.GetComponent<UIFaBaoSkillItem>();
                // The list holds skill ids; the SkillDef is fetched by the id that FaBaoManager
                // maps each of them to.
                int faBaoSkillID = BaseManager<FaBaoManager>.instance.GetFaBaoIDBySkillID(skillid);
                SkillDef def = SingleInstance<SkillDefManager>.instance.GetDataByID(faBaoSkillID);
                if (def == null)
                {
                    DebugHelper.LogError("不存在法宝技能ID：" + faBaoSkillID, DebugTypeEnum.Base);
                    break;
                }
                if(!addDic.ContainsKey(skillid))
                {
                    GameObject add = item.transform.Find("Add").gameObject;
                    addDic.Add(skillid, add);
                }
                if(!skillItemsDic.ContainsKey(skillid))
                {
                    skillItemsDic.Add(skillid, skill);
                }

                if (!skillIndexDic.ContainsKey(skillid))
                {
                    skillIndexDic.Add(skillid, index);
                }
                // UpdateItem can show Add on every unlocked skill outside the grid; the selection
                // below then hides them all except on the selected item.
                skill.UpdateItem(def, OnValueChange);
                index++;
            }

            // Hides leftover children from a longer earlier list.
            for (int i = index; i < listView.content.childCount; i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            // Resets the content size, then disabling and re-enabling the GridLayoutGroup makes it
            // lay out the visible children again.
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 320);
            GridLayoutGroup lay = listView.content.GetComponent<GridLayoutGroup>();
            lay.enabled = false;
            lay.enabled = true;
            // Restores FaBaoManager's selected skill when it is in the list and otherwise falls
            // back to the first item; a selectId stored at position 2 selects the third child.
            if(skillIndexDic.ContainsKey(BaseManager<FaBaoManager>.instance.selectId))
            {
                selectIndex = skillIndexDic[BaseManager<FaBaoManager>.instance.selectId];
            }
            else
            {
                selectIndex = 0;
            }
            // Setting isOn to a value it already has raises no Toggle event, so the item's
            // OnValueChange is called directly to make sure the details are filled.
            listView.content.GetChild(selectIndex).GetComponent<Toggle>().isOn = true;
            listView.content.GetChild(selectIndex).GetComponent<UIFaBaoSkillItem>().OnValueChange();
        }
        /// <summary>
        /// Repeats the walk in ShowList but keeps the current selectIndex instead of reading
        /// FaBaoManager.selectId, so the selected entry survives a refresh.
        /// </summary>
        void UpdateList()
        {
            int index = 0;
            foreach (var skillid in skillids)
            {
                var item = UITools.InstantiateChild(index, listView.content, true);
                item.gameObject.SetActive(true);
                UIFaBaoSkillItem skill = item.GetComponent<UIFaBaoSkillItem>();
                int faBaoSkillID = BaseManager<FaBaoManager>.instance.GetFaBaoIDBySkillID(skillid);
                SkillDef def = SingleInstance<SkillDefManager>.instance.GetDataByID(faBaoSkillID);
                if (def == null)
                {
                    DebugHelper.LogError("不存在法宝技能ID：" + faBaoSkillID, DebugTypeEnum.Base);
                    break;
                }
                if (!addDic.ContainsKey(skillid))
                {
                    GameObject add = item.transform.Find("Add").gameObject;
                    addDic.Add(skillid, add);
                }
                if (!skillItemsDic.ContainsKey(skillid))
                {
                    skillItemsDic.Add(skillid, skill);
                }

                if (!skillIndexDic.ContainsKey(skillid))
                {
                    skillIndexDic.Add(skillid, index);
                }
                skill.UpdateItem(def, OnValueChange);
                index++;
            }

            for (int i = index; i < listView.content.childCount; i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 320);
            GridLayoutGroup lay = listView.content.GetComponent<GridLayoutGroup>();
            lay.enabled = false;
            lay.enabled = true;
            listView.content.GetChild(selectIndex).GetComponent<Toggle>().isOn = true;
            listView.content.GetChild(selectIndex).GetComponent<UIFaBaoSkillItem>().OnValueChange();
        }
        /// <summary>
        /// Takes a SkillDef id, maps it to its skill id, and uses the level-up cost when the skill
        /// is unlocked or the learn cost when it is not.
        /// </summary>
        public void SetReward(int id)
        {
            string consume = string.Empty;
            SkillDef def = SingleInstance<SkillDefManager>.instance.GetDataByID(id);
            // This local skillid shadows the field, which is left unchanged here.
            int skillid = BaseManager<FaBaoManager>.instance.GetSkillIDByID(id);
            if (BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid))
            {
                consume = def.m_petAddLearnProConsume;
            }
            else
            {
                consume = def.m_learnConsume;
            }
            int index = 0;
            if (!string.IsNullOrEmpty(consume))
            {
                levelUpTran.gameObject.SetActive(true);
                btnLevel.gameObject.SetActive(true);
                // Each entry is split on commas into goods id and required count; an entry
                // "1001,5" yields goods 1001 needing 5.
                string[] costArrays = Helper.SplitConfigStringBySemicolon(consume);
                foreach (var item in costArrays)
                {
                    var tran = UITools.InstantiateChild(index, levelUpTran, true);
                    tran.gameObject.SetActive(true);
                    string[] cells = item.Split(',');
                    // A non-numeric id or count makes int.Parse throw, which ends the layout at
                    // that entry.
                    GoodsDef def1 = SingleInstance<GoodsDefManager>.instance.GetDataByID(int.Parse(cells[0]));
                    tran.GetComponent<UIFaBaoSkillLevelUpItem>().UpdateItem(def1, int.Parse(cells[1]));
                    index++;
                }
                // Hides cost entries left over from a skill that had more of them.
                for (int i = index; i < levelUpTran.childCount; i++)
                {
                    levelUpTran.GetChild(i).gameObject.SetActive(false);
                }
            }
            else
            {
                // With no cost string, the cost area and the level button are both hidden.
                textConsume.text = string.Empty;
                levelUpTran.gameObject.SetActive(false);
                btnLevel.gameObject.SetActive(false);
            }
        }
        public void OnValueChange(int _id, int _skillid, int _index)
        {
            // Hides every Add marker first; the calling item then restores its own. The method
            // then stores the selection and fills the title in brackets, the description, a level
            // line only for unlocked skills, and button and cost labels chosen by unlock state.
            foreach (var item in addDic)
            {
                item.Value.SetActive(false);
            }
            skillid = _skillid;
            id = _id;
            selectIndex = _index;
            SkillDef def = SingleInstance<SkillDefManager>.instance.GetDataByID(id);
            textBtn.text = BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid) ? Helper.GetLanguage(50010026) : Helper.GetLanguage(50010027);
            textTitle.text = string.Format("【{0}】", def.m_name);
            textDesc.text = def.m_des;
            if (BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid))
            {
                textLevel.text = BaseManager<FaBaoManager>.Instance.GetSkillLevel(_skillid) + Helper.GetLanguage(50020002);
            }
            else
            {
                textLevel.text = string.Empty;
            }
            textConsume.text = BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid) ? Helper.GetLanguage(50010028) : Helper.GetLanguage(50010029);

            SetReward(_id);
        }

        public void OnClickLevelUp()
        {
            // Sends a level-up request for an unlocked skill and an unlock request otherwise; the
            // panel changes only when the matching events reach the handlers above.
            var active = BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid);
            if (active)
            {
                BaseManager<FaBaoManager>.instance.ReqFaBaoSkillUp(skillid);
            }
            else
            {
                BaseManager<FaBaoManager>.instance.ReqFaBaoSkillUnLock(skillid);
            }
        }

        #endregion
    }
}
