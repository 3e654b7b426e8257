/*
 * Lets the player pick five-spirit items from a pack list and confirm either a resolve request
 * (viewType 0) or a swallow request into a target spirit (viewType 1). PreShow reads the mode,
 * element type and slot. UpdataPackList then fetches the pack, and UpdateFiveSpiritList rebuilds
 * one toggle item per shown spirit and records ticked ones in selectItems. The filter toggle, the
 * quality dropdown and the pack update event all lead to that rebuild, which clears the selection.
 * Both action buttons check their input, then ShowAlertDialog builds a summary and opens the
 * shared tips panel, whose confirm callback sends the request.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using System.Collections.Generic;
using ProtoMessage;
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using Util.Resources;
using System.Text;

namespace UI
{
    public class UIFiveelementResolvePanel : UIBase
    {
        public Button buttonClose;
        public Toggle toggleType;
        public Dropdown dropDown;

        public GridLayoutGroup gridLayout;
        public UIFiveSpiritQualityPickChildItem fiveSpiritChildItem;

        public Button buttonLeft;
        public Button buttonRight;

        // 0:分解 1:吞噬
        private int viewType;

        /// <summary>
        /// Pack contents for the current element type and mode. It stays null until UpdataPackList
        /// runs, which PreShow does on every show before the list is built.
        /// </summary>
        private List<FiveSpirit> listPackAll;
        /// <summary>
        /// Target spirit for a swallow. It is set only in mode 1, from the fourth PreShow argument,
        /// and ShowAlertDialog reads its name and level.
        /// </summary>
        private FiveSpirit fiveSpirit_hole;
        /// <summary>
        /// Upper quality bound for the filter: spirits whose definition quality is at or below it
        /// pass. ClickDropdown sets it to the dropdown index plus 2.
        /// </summary>
        private int defaultType = 2;

        private List<FiveSpirit> selectItems;

        /// <summary>
        /// Element type and slot, both 1 until PreShow receives at least three arguments. They go
        /// to the pack query and to the swallow request.
        /// </summary>
        private int elementsType = 1;
        private int pos_hole = 1;

        public override void OnLoaded()
        {
            selectItems = new List<FiveSpirit>();
            GameEventManager.instance.AddEvent(GameEventEnum.FiveElement_SpiritArray_SR_Update, UpdataPackList);
            buttonClose.onClick.AddListener(delegate ()
            {
                HideSelf();
            });

            // Switching the filter toggle rebuilds the list, which also drops the current
            // selection.
            toggleType.onValueChanged.AddListener(delegate (bool value)
            {
                UpdateFiveSpiritList();
            });

            dropDown.onValueChanged.AddListener(ClickDropdown);

            // Acts on the hand-picked items. An empty selection shows a mode-specific tip and
            // stops; otherwise the selection list object itself is handed to the dialog.
            buttonLeft.onClick.AddListener(delegate ()
            {
                if (viewType == 0)
                {
                    if (selectItems.Count == 0)
                    {
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(1350021));
                        return;
                    }
                }
                else if (viewType == 1)
                {
                    if (selectItems.Count == 0)
                    {
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(1350023));
                        return;
                    }
                }

                ShowAlertDialog(selectItems);
            });

            // Acts on every item that passes the quality filter, ticked or not, but only while the
            // filter toggle is on; otherwise it shows a mode-specific tip. An empty filtered list
            // still opens the dialog, with totals of 0.
            buttonRight.onClick.AddListener(delegate ()
            {
                if (viewType == 0)
                {
                    if (!toggleType.isOn)
                    {
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(1350022));
                        return;
                    }
                }
                else if (viewType == 1)
                {
                    if (!toggleType.isOn)
                    {
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(1350024));
                        return;
                    }
                }

                ShowAlertDialog(GetShowItems());
            });
        }

        /// <summary>
        /// Mode 0 sums each spirit's m_fragment, so fragments 5 and 10 give 15. Mode 1 also sums
        /// current_exp as the target's gain, and adds the fragment line only when the fragment
        /// total is above 0.
        /// </summary>
        private void ShowAlertDialog(List<FiveSpirit> selectFiveSpirits)
        {
            StringBuilder tips = new StringBuilder();

            if (viewType == 0)
            {
                int totalFragment = 0;
                foreach (FiveSpirit fiveSpirit in selectFiveSpirits)
                {
                    Five_spirit_stoneDef five_Spirit_StoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
                    totalFragment += five_Spirit_StoneDef.m_fragment;
                }

                tips.Append("确定进行以下分解操作吗?");
                tips.Append("\n五灵碎片获得" + totalFragment + "个");
            }
            else if (viewType == 1)
            {
                Five_spirit_stoneDef targetFiveSpirit_StoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit_hole.modelId);
                int totalExp = 0;
                int totalFragment = 0;
                foreach (FiveSpirit fiveSpirit in selectFiveSpirits)
                {
                    Five_spirit_stoneDef five_Spirit_StoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
                    totalExp += fiveSpirit.current_exp;
                    totalFragment += five_Spirit_StoneDef.m_fragment;
                }

                tips.Append("确定进行以下吞噬操作吗?");
                tips.Append("\n" + targetFiveSpirit_StoneDef.m_name + "(LV." + targetFiveSpirit_StoneDef.m_level + ")将获得:" + totalExp + "点经验");
                if (totalFragment > 0)
                {
                    tips.Append("\n五灵碎片获得" + totalFragment + "个");
                }
            }

            // The callback reads viewType at the moment the player confirms and converts the list
            // to ids then. Any mode other than 0 sends a swallow with elementsType and pos_hole.
            UIFiveElementTipsPanel.ShowAlertDialog(tips.ToString(), delegate ()
            {
                if (viewType == 0)
                {
                    BaseManager<FiveElementManager>.Instance.RequestFiveSpiritResolve(ListToIds(selectFiveSpirits));
                }
                else
                {
                    BaseManager<FiveElementManager>.Instance.RequestFiveSpiritSwallow(elementsType, pos_hole, ListToIds(selectFiveSpirits));
                }
            });
        }

        private List<long> ListToIds(List<FiveSpirit> selectFiveSpirits)
        {
            List<long> fiveSpiritIds = new List<long>();
            foreach (FiveSpirit fiveSpirit in selectFiveSpirits)
            {
                fiveSpiritIds.Add(fiveSpirit.id);
            }
            return fiveSpiritIds;
        }

        void UpdataPackList()
        {
            // The second argument is true for every mode except 0, so the pack query differs
            // between mode 0 and the other modes.
            listPackAll = BaseManager<FiveElementManager>.instance.getFiveSpiritPackList(elementsType,viewType == 0 ? false : true);
            UpdateFiveSpiritList();
        }

        void ClickDropdown(int index)
        {
            // Dropdown index 0 maps to quality 2, index 1 to quality 3, and so on.
            defaultType = index + 2;
            UpdateFiveSpiritList();
        }

        /// <summary>
        /// Applies the same quality filter as UpdateFiveSpiritList but ignores the toggle, so the
        /// right button acts on exactly what is shown while the toggle is on.
        /// </summary>
        List<FiveSpirit> GetShowItems()
        {
            List<FiveSpirit> fiveSpirits = new List<FiveSpirit>();
            foreach (FiveSpirit fiveSpirit in listPackAll)
            {
                Five_spirit_stoneDef five_Spirit_StoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
                if (five_Spirit_StoneDef.m_quality <= defaultType)
                {
                    fiveSpirits.Add(fiveSpirit);
                }
            }
            return fiveSpirits;
        }

        public void UpdateFiveSpiritList()
        {
            // The selection is cleared because the toggles that recorded it are destroyed below.
            selectItems.Clear();
            
            List<FiveSpirit> fiveSpirits = new List<FiveSpirit>();
            // With the toggle on, only spirits whose quality is at or below defaultType are shown;
            // with it off, the whole pack is shown.
            if (toggleType.isOn)
            {
                foreach (FiveSpirit fiveSpirit in listPackAll)
                {
                    Five_spirit_stoneDef five_Spirit_StoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
                    if (five_Spirit_StoneDef.m_quality <= defaultType)
                    {
                        fiveSpirits.Add(fiveSpirit);
                    }
                }
            }
            else
            {
                fiveSpirits.AddRange(listPackAll);
            }

            // GetComponentsInChildren without includeInactive finds only active items, so an
            // inactive child stays in place. Destroy takes effect at the end of the frame.
            foreach (UIFiveSpiritQualityPickChildItem item in gridLayout.GetComponentsInChildren<UIFiveSpiritQualityPickChildItem>())
            {
                GameObject.Destroy(item.gameObject);
            }

            for (int i = 0; i < fiveSpirits.Count; i++)
            {
                UIFiveSpiritQualityPickChildItem item = GameObject.Instantiate(fiveSpiritChildItem);
                FiveSpirit fiveSpirit = fiveSpirits[i];
                item.transform.SetParent(gridLayout.transform);
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                item.UpdateItem(fiveSpirit);
                Toggle pickToggle = item.GetComponent<Toggle>();

                // fiveSpirit and pickToggle are declared inside the loop, so each listener
                // captures its own item. Ticking adds that spirit to selectItems and unticking
                // removes it.
                item.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
                {
                    if (pickToggle.isOn)
                    {
                        selectItems.Add(fiveSpirit);
                    }
                    else
                    {
                        selectItems.Remove(fiveSpirit);
                    }
                });
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            // With fewer than three arguments, the previous mode, element type and slot are kept.
            // Mode 1 also casts a fourth argument to FiveSpirit, so callers in that mode must pass
            // four.
            if (_args.Length >= 3)
            {
                viewType = (int)_args[0];
                elementsType = (int)_args[1];
                pos_hole = (int)_args[2];
            }
            if (viewType == 0)
            {
                buttonLeft.transform.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010307);
                buttonRight.transform.GetComponentInChildren<Text>().text = "一键分解";
            }
            else if (viewType == 1)
            {
                fiveSpirit_hole = (FiveSpirit)_args[3];
                buttonLeft.transform.GetComponentInChildren<Text>().text = "吞噬";
                buttonRight.transform.GetComponentInChildren<Text>().text = "一键吞噬";
            }
            UpdataPackList();
            base.PreShow(_pre_ui, _args);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }
    }
}
