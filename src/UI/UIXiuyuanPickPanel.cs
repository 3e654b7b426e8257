/*
 * Lists the quality-1 LingYuan entries of one element type as toggles for bulk resolving. PreShow
 * takes the element type from its first argument and builds the list. Every toggle starts on, and
 * selectItems, keyed by id, tracks which entries are on. OnClickResolve totals the experience of
 * the selection, asks for confirmation, then sends the selected ids and hides the panel.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIXiuyuanPickPanel : UIBase
    {
        public GridLayoutGroup gridLayoutGroup;

        public XiuyuanItem xiuyuanItem;
        Dictionary<long, LingYuan> selectItems;
        /// <summary>
        /// Set in PreShow from _args[0], which must be a boxed int or the cast throws.
        /// </summary>
        int elementsType = 1;

        public override void OnLoaded()
        {
            base.OnLoaded();
            selectItems = new Dictionary<long, LingYuan>();
            	// Registered at load, so pack-list events rebuild the list from then on.
            	GameEventManager.Instance.AddEvent(GameEventEnum.XiuYuan_PackList, OnChangeQuality);
        }
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            this.elementsType = (int)_args[0];
            OnChangeQuality();
        }

        void OnChangeQuality()
        {
            // Cleared, then refilled with every listed entry, because every toggle is reset to on
            // below.
            selectItems.Clear();
            //quality = 1
            List<LingYuan> lingYuan = XiuyuanManager.Instance.GetPackListByQuality(elementsType, 1);
            // Passing true includes inactive children, so hidden items are reused; extra ones are
            // hidden and missing ones are cloned from the xiuyuanItem template.
            var childs = gridLayoutGroup.GetComponentsInChildren<XiuyuanItem>(true);
            if (childs.Length > lingYuan.Count)
            {
                for (var i = lingYuan.Count; i < childs.Length; i++)
                {
                    childs[i].gameObject.SetActive(false);
                }
            }
            for (var i = 0; i < lingYuan.Count; i++)
            {
                LingYuan ling = lingYuan[i];
                // Dictionary.Add throws on a duplicate key, so ids in the list must be unique.
                selectItems.Add(ling.id, ling);
                XiuyuanItem ui = null;
                if (i < childs.Length)
                {
                    ui = childs[i];
                }
                else
                {
                    ui = GameObject.Instantiate(xiuyuanItem);
                }
                ui.transform.SetParent(gridLayoutGroup.transform);
                ui.transform.localScale = Vector3.one;
                ui.gameObject.SetActive(true);
                ui.UpdateUI(ling);
                var toggle = ui.GetComponent< Toggle>();
                // Listeners are removed before setting isOn, so turning a reused toggle on fires
                // no stale closure from an earlier build.
                toggle.onValueChanged.RemoveAllListeners();
                toggle.isOn = true;
                toggle.onValueChanged.AddListener((bool value) =>
                {
                    // The closure captures this iteration's ling, so each toggle adds or removes
                    // only its own id.
                    if (value)
                    {
                        if (!selectItems.ContainsKey(ling.id))
                        {
                            selectItems.Add(ling.id, ling);
                        }
                    }
                    else
                    {
                        if (selectItems.ContainsKey(ling.id))
                        {
                            selectItems.Remove(ling.id);
                        }
                    }
                });
            }
        }
        public void OnClickResolve()
        {
            // With nothing selected, a tip is shown and no request is made.
            if (selectItems.Values.Count == 0)
            {
                GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010135));
                return;
            }
            // The experience is the sum of m_num × num over the selection; for example, (5 × 3) +
            // (10 × 1) = 25.
            var exp = 0;
            foreach (var item in selectItems.Values)
            {
                var yuanDef = YuanDefManager.Instance.GetDataByID(item.modelId);
                exp += yuanDef.m_num * item.num;
            }
            string content = string.Format(Helper.GetLanguage(50010136),exp);
            UITipsPanel.DoSimple(content, true, (status =>
            {
                // The keys are read when the confirmation fires, not when the tip opened.
                XiuyuanManager.Instance.ReqResolve(selectItems.Keys.ToList());
                HideSelf();
            }));
        }
    }
}
