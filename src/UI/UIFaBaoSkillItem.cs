/*
 * Drives one selectable entry in the skill list. It finds and caches its child widgets once. On
 * each UpdateItem it shows the skill icon, a lock marker while the skill is not unlocked, a level
 * label and an Add marker. Selecting it passes its ids and list position to the callback the
 * owning panel supplied, then re-evaluates its lock and Add markers. Clicking Add sends a request
 * to FaBaoManager. While subscribed, the item hides itself when a FaBaoSkillAdd message names its
 * own skill.
 */
using System;
using UnityEngine;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using ProtoMessage;
using Util;
using Util.DebugTools;

namespace UI
{
    public class UIFaBaoSkillItem : MonoBehaviour
    {
        Image mIcon;
        Image mLock;
        Image mAdd;
        Text mLevel;
        bool bInit = false;
        int skillid;
        int id;
        int level;
        Action<int, int, int> OnAction;
        Toggle mToggle;
        int selectId;

        void Init()
        {
            mIcon = UITools.RecursionSearch(transform, "ImageBg").GetComponent<Image>();
            mLock = UITools.RecursionSearch(transform, "Lock").GetComponent<Image>();
            mAdd = UITools.RecursionSearch(transform, "Add").GetComponent<Image>();
            mLevel = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
            mToggle = transform.GetComponent<Toggle>();
            // Add starts hidden, so a locked skill that is not in the grid keeps it hidden,
            // because UpdateItem and OnValueChange leave that case untouched.
            mAdd.gameObject.SetActive(false);

            // Subscribed once per instance on first UpdateItem; OnDestroy removes this
            // handler.
            GameEventManager.Instance.AddEvent<FaBaoSkillUpdateResponse>(GameEventEnum.FaBaoSkillAdd, UpdateFaBaoSkillAdd);
        }

        public void UpdateItem(SkillDef def, Action<int, int, int> call)
        {
            // bInit lets Init run only on the first call, so the child lookups and the event
            // subscription happen once per instance.
            if (!bInit)
            {
                Init();
            }
            bInit = true;

            id = def.m_id;
            skillid = def.m_skillId;
            // Renames the GameObject after the skill id; for example, skill 3005 gives
            // "Item_3005".
            name = "Item_" + skillid;

            // The icon loads asynchronously and the sprite is assigned in the callback, so it can
            // appear after this method returns.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (sprite) =>
            {
                mIcon.sprite = sprite;
            }, true);

            // A null callback keeps the previously stored one rather than clearing it.
            if (call != null)
            {
                OnAction = call;
            }

            mLock.gameObject.SetActive(!BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid));
            level = BaseManager<FaBaoManager>.instance.GetSkillLevel(def.m_skillId);
            // A level of 0 or below shows no text; level 3 shows "3" followed by the localized
            // suffix.
            mLevel.text = level > 0 ? level + Helper.GetLanguage(50020002) : string.Empty;
            // Add is hidden when the skill is already in the grid and shown when it is unlocked
            // but not in the grid; a locked skill outside the grid leaves the marker as it was.
            if (Util.BaseManager<FaBaoManager>.instance.CheckFaBaoSkillInGrid(skillid))
            {
                mAdd.gameObject.SetActive(false);
            }
            else if(BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid))
            {
                mAdd.gameObject.SetActive(true);
            }
        }

        public void OnValueChange()
        {
            // Does nothing until a callback has been stored. The callback runs first, so the panel
            // can hide every Add marker before this item restores its own below. The sibling index
            // is what the panel records as its selected position.
            if (OnAction != null)
            {
                OnAction(id, skillid, this.transform.GetSiblingIndex());
                if (Util.BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid))
                {
                    mLock.gameObject.SetActive(false);
                }
                else
                {
                    mLock.gameObject.SetActive(true);
                }
                if (Util.BaseManager<FaBaoManager>.instance.CheckFaBaoSkillInGrid(skillid))
                {
                    mAdd.gameObject.SetActive(false);
                }
                else if (BaseManager<FaBaoManager>.instance.CheckSkillUnlock(skillid))
                {
                    mAdd.gameObject.SetActive(true);
                }
            }
        }

        void UpdateFaBaoSkillAdd(FaBaoSkillUpdateResponse msg)
        {
            // The message's skillIdPut is looked up as a SkillDef id, and that def's skill id is
            // compared with this item's.
            SkillDef data = SingleInstance<SkillDefManager>.instance.GetDataByID(msg.skillIdPut);
            if(skillid == data.m_skillId)
            {
                gameObject.SetActive(false);
            }
        }

        void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent<FaBaoSkillUpdateResponse>(GameEventEnum.FaBaoSkillAdd, UpdateFaBaoSkillAdd);
        }

        /// <summary>
        /// Adds the button clicked.
        /// </summary>
        public void OnClickAdd()
        {
            // Only sends the request; this item changes nothing itself.
            Util.BaseManager<FaBaoManager>.instance.ReqFaBaoSkillUpdate(skillid);
        }
    }
}
