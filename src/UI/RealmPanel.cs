/*
 * Shows one realm step per toggle and, for the selected step, its action button state, condition
 * checklist, attribute bonuses and reward items. OnEnable requests the boundary list and
 * subscribes to server events. The list event runs UpdateToggles, which picks a toggle and fires
 * its callback, which runs UpdateRightUI to rebuild the right side from PlayerManager's boundary
 * dictionary and the BoundaryDef, BoxDef and GoodsDef tables. boundarySelect holds the step last
 * rendered, and both buttons act on it. Breakthrough, reward and cross events re-render by id, and
 * a breakthrough also re-requests the list so the toggles refresh.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using System.Text;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class RealmPanel : MonoBehaviour
    {
        public ToggleGroup toggleGroup;
        /// <summary>
        /// Filled in Awake from the toggle group's children; toggle index i maps to boundary id i +
        /// 1 throughout this class.
        /// </summary>
        Toggle[] toggles;
        public VerticalLayoutGroup verticalLayoutGroup;
        public GameObject verticalItemPrefab;
        public GridLayoutGroup gridLayoutGroup;
        public GameObject gridItemPrefab;
        public Text textName;
        public GridLayoutGroup gridLayoutGroup2;
        public GameObject gridItemPrefab2;
        public Button buttonBuy;
        public Button buttonThrough;
        public Image imageAlready;
        /// <summary>
        /// Base added to an attribute type to form its language text id.
        /// </summary>
        int textAreaDefine;
        /// <summary>
        /// Boundary last shown by UpdateRightUI; it stays null until the first render, so both
        /// button handlers do nothing before then.
        /// </summary>
        Boundary boundarySelect;

        void Awake()
        {
            textAreaDefine = 10010000;
            toggles = toggleGroup.GetComponentsInChildren<Toggle>();
            for (int i = 0; i < toggles.Length; i++)
            {
                // Copy of the loop variable so each listener keeps its own index rather than the
                // final value of i.
                int tempI = i;
                // The bool is ignored, so a toggle turned off by the group also calls
                // UpdateRightUI with its own id; the render that runs last decides what is shown.
                toggles[i].onValueChanged.AddListener((bool value) =>
                {
                    UpdateRightUI(tempI + 1);
                });
            }

            buttonThrough.onClick.AddListener(() =>
            {
                // Flags are checked in the same order UpdateRightUI uses to label the button, so a
                // click sends the request that matches the shown text. A closed step never gets
                // here because UpdateRightUI makes the button non-interactable, and when every
                // flag is nonzero the button is hidden.
                if (boundarySelect != null)
                {
                    if (boundarySelect.isCross == 0)
                    {
                        // The reply arrives as the Boundary_CrossCondition event, which IsCross
                        // handles.
                        PlayerManager.Instance.ReqBoundaryCrossCondition(boundarySelect.id);
                    }
                    else if (boundarySelect.isBreak == 0)
                    {
                        PlayerManager.Instance.ReqBoundaryBreakThrough(boundarySelect.id);
                    }
                    else if (boundarySelect.isGetReward == 0)
                    {
                        PlayerManager.Instance.RequestBoundaryGetReward(boundarySelect.id);
                    }
                }
            });

            buttonBuy.onClick.AddListener(() =>
            {
                if (boundarySelect != null)
                {
                    // Opens the purchase tips panel; RealmPanelTips.PreShow reads this id from its
                    // first argument.
                    UIManager.Instance.ShowUI("ui_realm_tips_panel", boundarySelect.id);
                }
            });
        }

        /// <summary>
        /// Linear search that returns the num of the first condition entry whose type, as a string,
        /// equals the config key. When no entry matches, the result is 0, so the player's progress
        /// counts as 0 against the target.
        /// </summary>
        long GetBoundaryCondition(Boundary boundary, string type)
        {
            long boundaryCondition = 0;
            foreach (var item2 in boundary.condition)
            {
                if (item2.type.ToString() == type)
                {
                    boundaryCondition = item2.num;
                    break;
                }
            }
            return boundaryCondition;
        }

        /// <summary>
        /// Rebuilds the whole right side for a boundary id, which must be a key of the boundary
        /// dictionary or the indexer throws. Each of the three lists is cleared and refilled from
        /// config strings, so repeated calls do not pile up items.
        /// </summary>
        void UpdateRightUI(int id)
        {
            Dictionary<int, Boundary> dict = PlayerManager.Instance.GetBoundaryList();
            boundarySelect = dict[id];
            var boundaryDef = SingleInstance<BoundaryDefManager>.Instance.GetDataByID(boundarySelect.id);
            // Reset first so a finished state from a previous render does not carry over; the
            // chain below turns on only what applies.
            imageAlready.gameObject.SetActive(false);
            //突破按钮
            buttonThrough.gameObject.SetActive(true);
            var breakTips = buttonThrough.transform.Find("RedPoint").gameObject;
            breakTips.SetActive(false);
            // Only the first zero flag, in the order isOpen, isCross, isBreak, isGetReward,
            // decides the button; later flags matter only once the earlier ones are nonzero.
            if (boundarySelect.isOpen == 0)
            {
                buttonThrough.interactable = false;
                buttonThrough.GetComponentInChildren<Text>().text = Helper.GetLanguage(711);
            }
            else if (boundarySelect.isCross == 0)
            {
                //可跨越
                buttonThrough.interactable = true;
                buttonThrough.GetComponentInChildren<Text>().text = Helper.GetLanguage(711);
                breakTips.SetActive(true);
            }
            else if (boundarySelect.isBreak == 0)
            {
                //可突破
                buttonThrough.interactable = true;
                buttonThrough.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010487);
                breakTips.SetActive(true);
            }
            else if (boundarySelect.isGetReward == 0)
            {
                //可领取
                buttonThrough.interactable = true;
                buttonThrough.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010071);
            }
            else
            {
                //突破完了
                imageAlready.gameObject.SetActive(true);
                buttonThrough.gameObject.SetActive(false);
            }
            //境界名
            textName.text = Helper.GetLanguage(50010488) + "【" + boundaryDef.m_name + "】";

            //突破条件
            string[] tempStrs = boundaryDef.m_condition.Split(';');
            // Destroy takes effect at the end of the frame, so childCount and the GetChild indexes
            // stay stable while this loop runs.
            for (int i = 0; i < verticalLayoutGroup.transform.childCount; i++)
            {
                Destroy(verticalLayoutGroup.transform.GetChild(i).gameObject);
            }
            // Each ';'-separated condition is a ','-separated entry: index 0 is the key matched
            // against the player's condition types, index 2 is the target number and index 3 is
            // the label. Index 1 is not read here.
            for (int i = 0; i < tempStrs.Length; i++)
            {
                GameObject tempGo = Instantiate(verticalItemPrefab);
                tempGo.transform.SetParent(verticalLayoutGroup.transform);
                tempGo.transform.localScale = Vector3.one;
                tempGo.gameObject.SetActive(true);
                string[] condition = tempStrs[i].Split(',');
                var text1 = tempGo.transform.Find("Text").GetComponent<Text>();
                var text2 = tempGo.transform.Find("Text2").GetComponent<Text>();
                var imageGou = tempGo.transform.Find("ImageGou").gameObject;
                // For an entry with label X and target 30, this reads X:30.
                text1.text = condition[3] + ":" + condition[2];

                long current = GetBoundaryCondition(boundarySelect, condition[0]);
                // A target that fails to parse becomes 0, which shows as met for any current value
                // of 0 or more.
                long.TryParse(condition[2], out long target);
                // Unmet: the check mark is hidden and the current value is shown in red over the
                // target, so current 12 and target 30 give 12/30 with 12 in red.
                if (current < target)
                {
                    imageGou.gameObject.SetActive(false);
                    text2.gameObject.SetActive(true);
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<color=#f00>");
                    sb.Append(current);
                    sb.Append("</color>");
                    sb.Append("/" + target);
                    text2.text = sb.ToString();
                }
                else
                {
                    imageGou.gameObject.SetActive(true);
                    text2.gameObject.SetActive(false);
                }
            }
            //属性加成及境界效果
            string[] attrStrs = boundaryDef.m_attr.Split(',');
            for (int i = 0; i < gridLayoutGroup.transform.childCount; i++)
            {
                Destroy(gridLayoutGroup.transform.GetChild(i).gameObject);
            }
            // Each ','-separated part is type_value, and the type is offset by textAreaDefine to
            // find its label, so 3_50 shows text 10010003 followed by +50.
            for (int i = 0; i < attrStrs.Length; i++)
            {
                GameObject tempGo = Instantiate(gridItemPrefab);
                tempGo.transform.SetParent(gridLayoutGroup.transform);
                tempGo.transform.localScale = Vector3.one;
                tempGo.gameObject.SetActive(true);
                var attrStr = attrStrs[i].Split('_');
                int.TryParse(attrStr[0], out int type);
                int textId = textAreaDefine + type;
                tempGo.GetComponent<Text>().text = string.Format("{0}：<color=#2e46aa>+{1}</color>", Helper.GetLanguage(textId), attrStr[1]);
            }
            //奖励
            for (int i = 0; i < gridLayoutGroup2.transform.childCount; i++)
            {
                Destroy(gridLayoutGroup2.transform.GetChild(i).gameObject);
            }
            // The second ','-field of m_reward is a box id. The box's own m_reward lists
            // ';'-separated entries whose fields 1 and 2 are the goods id and the count passed to
            // GoodsChildItem.
            var breakthroughs = boundaryDef.m_reward.Split(',');
            int.TryParse(breakthroughs[1], out int boxId);
            BoxDef boxDef = SingleInstance<BoxDefManager>.Instance.GetDataByID(boxId);
            var rewards = boxDef.m_reward;
            var tempRewards = rewards.Split(';');
            for (int i = 0; i < tempRewards.Length; i++)
            {
                GameObject tempGo = Instantiate(gridItemPrefab2);
                tempGo.transform.SetParent(gridLayoutGroup2.transform);
                tempGo.transform.localScale = Vector3.one;
                tempGo.gameObject.SetActive(true);
                string[] reward = tempRewards[i].Split(',');
                // modelId is declared inside the loop body, so each button's listener captures its
                // own goods id.
                int.TryParse(reward[1], out int modelId);
                GoodsDef tempGoodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(modelId);
                tempGo.GetComponent<GoodsChildItem>().UpdateUI(tempGoodsDef, reward[2]);
                tempGo.GetComponent<Button>().onClick.AddListener(() =>
                {
                    UIItemSimpleTips.Show(modelId);
                });
            }
        }

        /// <summary>
        /// Marks open steps and selects the last open step that is not yet crossed or not yet
        /// broken through, falling back to the first toggle when there is none. It assumes boundary
        /// ids run from 1 to Count and that there are at least as many toggles as boundaries.
        /// </summary>
        void UpdateToggles()
        {
            Dictionary<int, Boundary> dict = PlayerManager.Instance.GetBoundaryList();
            int toggleIndex = -1;
            for (int i = 0; i < dict.Count; i++)
            {
                var boundary = dict[i +1];
                var toggle = toggles[i];
                var imageOpen = toggle.transform.Find("ImageOpen");
                imageOpen.gameObject.SetActive(boundary.isOpen == 1);
                if (boundary.isOpen == 1)
                {
                    // A later match overwrites an earlier one, so the highest such index wins.
                    if (boundary.isCross == 0 || boundary.isBreak == 0)
                    {
                        toggleIndex = i;
                    }
                }
            }
            if (toggleIndex == -1)
            {
                toggles[0].isOn = true;
                // Setting isOn raises onValueChanged only when the value changes, so this explicit
                // call rebuilds the right side even if that toggle was already on.
                toggles[0].onValueChanged.Invoke(true);
            }
            else
            {
                toggles[toggleIndex].isOn = true;
                toggles[toggleIndex].onValueChanged.Invoke(true);
            }
        }

        /// <summary>
        /// Handles the cross-condition reply. An id of 0 shows a tip message and stops; any other
        /// id requests entry to the map instance configured for that boundary.
        /// </summary>
        private void IsCross(BoundaryCrossConditionResponse response)
        {
            if (response.id == 0)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010489));
                return;
            }
            var def = SingleInstance<BoundaryDefManager>.Instance.GetDataByID(response.id);
            MapInstanceData.instance.ReqEnterMapInstance(def.m_instance_id);
        }

        /// <summary>
        /// Each handler added here is removed in OnDisable with the same method, so re-enabling the
        /// panel does not stack duplicate handlers.
        /// </summary>
        void OnEnable()
        {
            PlayerManager.Instance.ReqBoundaryList();
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Boundary_List, UpdateToggles);
            SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.Boundary_BreakThrough, BreakCallBack);
            SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.Boundary_GetReward, UpdateRightUI);
            SingleInstance<GameEventManager>.Instance.AddEvent<BoundaryCrossConditionResponse>(GameEventEnum.Boundary_CrossCondition, IsCross);
            SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.Boundary_IsCross, UpdateRightUI);
        }

        /// <summary>
        /// Re-renders the step that was broken through, then requests the list so the toggles and
        /// the default selection refresh when Boundary_List arrives.
        /// </summary>
        void BreakCallBack(int id)
        {
            UpdateRightUI(id);
            PlayerManager.Instance.ReqBoundaryList();
        }

        void OnDisable()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Boundary_List, UpdateToggles);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<int>(GameEventEnum.Boundary_BreakThrough, BreakCallBack);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<int>(GameEventEnum.Boundary_GetReward, UpdateRightUI);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<BoundaryCrossConditionResponse>(GameEventEnum.Boundary_CrossCondition, IsCross);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<int>(GameEventEnum.Boundary_IsCross, UpdateRightUI);
        }
    }
}
