/*
 * Builds the tab list for the activities of main type JRHD. The activities come from VipManager
 * and are sorted by their smallest nonzero priority. Each activity gets a toggle under typeGroup.
 * Selecting a toggle shows that activity's banner and banner text, shows the help button only for
 * YueKaLiBao, and activates the single UIShopType panel whose type matches the activity's small
 * type, refreshing it through its JRHDItem component. While shown, the panel keeps the currency
 * panel open and rebuilds everything whenever a JRHD activity update event arrives.
 */
using Game;
using ProtoBuf;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIJRHDPanel : UIBase
    {
        /// <summary>
        /// Label colours for unselected and selected toggles. The trailing comments give the same
        /// colours in hex.
        /// </summary>
        public Color colorIdle = new Color(48.0f / 255, 80.0f / 255, 123.0f / 255);//30507B
        public Color colorPress = new Color(96.0f / 255, 69.0f / 255, 46.0f / 255);//60452E

        public Image imageBanner;
        public Text textTime;
        public Transform typeGroup;
        public Transform rightPanel;
        public Button buttonHelp;

        /// <summary>
        /// All UIShopType panels under rightPanel, inactive ones included. A tab shows the panel
        /// whose type equals its activity's smallType.
        /// </summary>
        private UIShopType[] typePanels;
        List<OperateActivity> activityList;
        /// <summary>
        /// Index of the selected tab. OnShow resets it to 0, selection updates it, and UpdateTypes
        /// reselects it. After a refresh the same position is selected, even if the sorted order
        /// changed.
        /// </summary>
        int toggleIndex;
        int openSmallType;
        public override void OnLoaded()
        {
            base.OnLoaded();
            // Passing true includes inactive children, since most type panels start hidden.
            typePanels = rightPanel.GetComponentsInChildren<UIShopType>(true);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            UIManager.Instance.ShowUI("ui_currency_panel");
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, OnCheck);
            // Subscribed here and unsubscribed in OnHide. The pairing keeps handlers from piling
            // up over repeated show and hide cycles.
            SingleInstance<GameEventManager>.instance.AddEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
            toggleIndex = 0;
            if (_args.Length > 0)
            {
                // The first argument is parsed from its string form. TryParse leaves openSmallType
                // at 0 when parsing fails.
                int.TryParse(_args[0].ToString(), out openSmallType);
            }
            else
            {
                openSmallType = 0;
            }
            UpdateTypes();
        }
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel");
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, OnCheck);
            SingleInstance<GameEventManager>.instance.RemoveEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        }
        void OnCheck()
        {
            UpdateTypes();
        }
        void OnActivity(ProtoMessage.OperateActivity operateActivity)
        {
            if (operateActivity.mainType != (int)MainActivityType.JRHD)
                return;
            UpdateTypes();
        }
        public void UpdateTypes()
        {
            activityList = BaseManager<VipManager>.Instance.GetOperateActivityList((int)MainActivityType.JRHD);
            // Sort key: the lowest nonzero priority among an activity's details. Zeros are
            // ignored. An activity with no nonzero priority keeps int.MaxValue and sorts last.
            // Example: priorities {0,3,5} give 3 and {2} gives 2, so the second activity comes
            // first.
            activityList.Sort((ProtoMessage.OperateActivity a, ProtoMessage.OperateActivity b) =>
            {
                int aPriority = int.MaxValue;
                int bPriority = int.MaxValue;
                foreach (var it in a.activityList)
                {
                    if (aPriority > it.priority && it.priority != 0)
                    {
                        aPriority = it.priority;
                    }
                }
                foreach (var it in b.activityList)
                {
                    if (bPriority > it.priority && it.priority != 0)
                    {
                        bPriority = it.priority;
                    }
                }
                return aPriority - bPriority;
            });
            for (int i = 0; i < activityList.Count; i++)
            {
                // Takes the i-th entry under typeGroup. Entries past the list count are hidden
                // after this loop.
                Transform child = UITools.InstantiateChild(i, typeGroup);
                child.gameObject.SetActive(true);
                var uiType = child.GetComponent<UIShopType>();
                var activity = activityList[i];
                uiType.type = activity.smallType;
                // The first detail entry supplies the tab name and banner, so every activity needs
                // at least one detail.
                var def = activity.activityList[0];
                Text toggleText = child.Find("Text").GetComponent<Text>();
                Toggle toggle = child.GetComponentInChildren<Toggle>();
                var redPoint = child.Find("RedPoint").gameObject;
                // The red dot appears only on the JinriHuanlibao tab, and only when VipManager's
                // JRHD red-dot check passes.
                redPoint.SetActive(activity.smallType == (int)SmallActivityType.JinriHuanlibao && BaseManager<VipManager>.instance.CheckJRHDRedData());//红点
                // If the same toggle object comes back on a later UpdateTypes call, clearing first
                // stops old handlers from stacking on it.
                toggle.onValueChanged.RemoveAllListeners();

                toggleText.text = def.name;
                toggleText.color = colorIdle;
                // Set before the new listener is attached, so resetting the state does not run the
                // selection logic.
                toggle.isOn = false;

                // A per-iteration copy, so each closure records its own tab index rather than the
                // loop's final value.
                int tempI = i;
                toggle.onValueChanged.AddListener((v) => {
                    toggleText.color = v ? colorPress : colorIdle;
                    if (v)
                    {
                        toggleIndex = tempI;
                        SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                            def.banner_icon,
                            (Sprite _sprite) => {
                                imageBanner.sprite = _sprite;
                            }
                        );
                        textTime.text = def.banner_info;
                        buttonHelp.gameObject.SetActive(activity.smallType == (int)SmallActivityType.YueKaLiBao);
                        // Exactly the panels matching this small type become active. The switch
                        // refreshes the matching JRHDItem component. For a small type not in the
                        // switch, the panel is shown but not refreshed.
                        foreach (var typePanel in typePanels)
                        {
                            var active = typePanel.type == activity.smallType;
                            typePanel.gameObject.SetActive(active);
                            if (active)
                            {
                                switch ((SmallActivityType)activity.smallType)
                                {
                                    case SmallActivityType.MeiRiLiBao:
                                        typePanel.GetComponent<JRHDItem1>().UpdateUI(activity);
                                        break;
                                    case SmallActivityType.KuangHuanLeGou:
                                        typePanel.GetComponent<JRHDItem2>().UpdateUI(activity);
                                        break;
                                    case SmallActivityType.JinriHuanlibao:
                                        typePanel.GetComponent<JRHDItem3>().UpdateUI(activity);
                                        break;
                                    case SmallActivityType.YueKaLiBao:
                                        typePanel.GetComponent<JRHDItem4>().UpdateUI(activity);
                                        break;
                                }
                            }
                        }
                    }
                });
                // Reapplies the remembered selection. The explicit Invoke makes sure the banner
                // and right-hand panel are filled for this tab. If toggleIndex is past the end of
                // the list, no tab is selected.
                if (i == toggleIndex)
                {
                    toggle.isOn = true;
                    toggle.onValueChanged.Invoke(true);
                }
            }
            for (int i = activityList.Count; i < typeGroup.childCount; i++)
            {
                typeGroup.GetChild(i).gameObject.SetActive(false);
            }

            // Disabling and re-enabling the VerticalLayoutGroup forces it to lay out again after
            // entries were shown or hidden.
            var layout = typeGroup.GetComponent<VerticalLayoutGroup>();
            layout.enabled = false;
            layout.enabled = true;
        }
    }
}
