using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class UILoginGiftPanel : UIBase
    {
        public ScrollRect _scrollRect;
        public HorizontalLayoutGroup horizontalLayoutGroup;
        public UILoginGiftPanelItem itemPrefab;
        public Button button;
        public Text textCountSelect;
        public Text textCurrentSelect;
        public GridLayoutGroup gridLayoutGroup;
        public GoodsChildItem gridItemPrefab;
        public ScrollRect scrollRect;
        public Image bigIcon;
        public Image redPoint;

        private OperateActivityDetail detailSelect;
        private OperateActivity _operateActivity;
        private List<UILoginGiftPanelItem> childItems;

        private int index;

        private Action<OperateActivity> onListUpdateOne;
        
        public void Awake()
        {
            // Without an assigned prefab, the first child in the row serves as the template.
            if(itemPrefab == null)
            {
                itemPrefab = horizontalLayoutGroup.transform.GetChild(0).GetComponent<UILoginGiftPanelItem>();
            }
            var toggle = itemPrefab.GetComponent<Toggle>();
            // The template starts unselected so clones made from it do not start selected.
            toggle.isOn = false;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            childItems = new List<UILoginGiftPanelItem>();
            button.onClick.AddListener(() =>
            {
                if (detailSelect != null)
                {
                    // The claim is sent for whichever day is currently selected; nothing is sent
                    // before a day is chosen.
                    BaseManager<VipManager>.Instance.ReqOperateActivityPackage(detailSelect.modelID);
                }
            });

            // Kept in onListUpdateOne so that OnDestroy removes it.
            SingleInstance<GameEventManager>.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, onListUpdateOne = operateActivity =>
            {
                // Only updates for the same activity type as the shown one are applied.
                // _operateActivity must already be set, as PreShow does, before such an event
                // arrives.
                if (operateActivity.smallType == _operateActivity.smallType)
                {
                    UpdateUIDays(operateActivity);
                    BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Login_Gift);
                }
            });
        }

        private void OnDestroy()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, onListUpdateOne);
        }

        private Tween tween;

        public void OnFirst()
        {
            // Kill(true) completes the running move first, so the new move starts from its end
            // position.
            if(tween!=null && tween.IsPlaying())
            {
                tween.Kill(true);
            }
            var pos = scrollRect.content.localPosition;
            // Returns the content to its left edge.
            pos.x = 0;
            tween = scrollRect.content.DOLocalMove(pos, 0.5f);
        }

        public void OnNext()
        {
            if (tween != null && tween.IsPlaying())
            {
                tween.Kill(true);
            }
            float maxX =scrollRect.content.sizeDelta.x;
            var pos = scrollRect.content.localPosition;
            // Each step scrolls one page of 800 units left.
            pos.x -= 800;
            // Clamp to the content width. For example, with width 2000 and x at -1600, the step to
            // -2400 is limited to -2000.
            if (pos.x < maxX * -1)
            {
                pos.x = maxX * -1;
            }
            tween = scrollRect.content.DOLocalMove(pos, 0.5f);
        }



        private void UpdateSelectUI(OperateActivityDetail def,int index)
        {
            this.index = index;
            detailSelect = _operateActivity.activityList[index];
            textCountSelect.text = def.login_limit.ToString();
            // The current login count followed by a localised suffix.
            textCurrentSelect.text = _operateActivity.value + Helper.GetLanguage(50020005);
            List<GoodsDef> defs = null;
            List<int> counts = null;
            Helper.AwardStringToItemAndNum(def.reward,out defs,out counts, ',');

            var childCount = gridLayoutGroup.transform.childCount;
            int maxCount = 0;
            
            int countAward = defs.Count;
            // The grid keeps max(existing children, rewards) slots. Extra slots are hidden rather
            // than destroyed so they can be reused for a longer reward list.
            if (countAward > childCount)
            {
                maxCount = countAward;
            }
            else
            {
                maxCount = childCount;
            }
            
            if(gridItemPrefab == null)
            {
                gridItemPrefab = gridLayoutGroup.transform.GetChild(0).GetComponent<GoodsChildItem>();
            }

            GoodsChildItem item = null;
            for(int i=0;i<maxCount;i++)
            {
                if(i>=childCount)
                {
                    item = GameObject.Instantiate(gridItemPrefab);
                    item.transform.SetParent(gridLayoutGroup.transform);
                    item.transform.localScale = Vector3.one;
                    var toggle2 = item.GetComponent<Toggle>();
                    toggle2.isOn = false;
                }else{
                    item = gridLayoutGroup.transform.GetChild(i).GetComponent<GoodsChildItem>();
                }

                if(i<countAward)
                {
                    GoodsDef goodsDef = defs[i];
                    var modelId = goodsDef.m_id;
                    item.gameObject.SetActive(true);
                    GoodsDef defItem = GoodsDefManager.Instance.GetDataByID(modelId);
                    // Grid items are reused across selections, so any earlier tip trigger is
                    // dropped before the new one is added for this item's model.
                    RemoveEventTriggerListener(item.gameObject);
                    AddEventTrigger(item.gameObject, EventTriggerType.PointerDown, (BaseEventData args) =>
                    {
                        UIItemSimpleTips.Show(modelId);
                    });

                    item.UpdateUI(defItem,counts[i].ToString(), () =>
                    {
                        UpdateBigIcon(defItem);
                    });
                }
                else
                {
                    item.gameObject.SetActive(false);
                }

                // Turn on the first grid item and fire its event explicitly so the big preview
                // shows the first reward even when that toggle was already on.
                if (i == 0)
                {
                    var toggle2 = item.GetComponent<Toggle>();
                    toggle2.isOn = true;
                    toggle2.onValueChanged.Invoke(true);
                }
            }
            
            // A status outside these three cases leaves the button and red point as they were.
            switch ((E_OperateActivityState)detailSelect.status)
            {
                case E_OperateActivityState.UnCompleted:
                    button.gameObject.SetActive(false);
                    break;
                case E_OperateActivityState.Completed:
                    button.interactable = true;
                    button.gameObject.SetActive(true);
                    button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010591);
                    redPoint.gameObject.SetActive(true);
                    break;
                case E_OperateActivityState.GetReward:
                    button.interactable = false;
                    button.gameObject.SetActive(true);
                    button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010069);
                    redPoint.gameObject.SetActive(false);
                    break;
            }
        }

        private void UpdateBigIcon(GoodsDef defItem)
        {
            // Prefer a dedicated large sprite named after the model id.
            var name = "bigIcon_" + defItem.m_id;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(name, (Sprite _sprite) =>
            {
                if (_sprite != null)
                {
                    bigIcon.sprite = _sprite;
                }
                else
                {
                    // Fall back to the item's normal icon when no large sprite exists.
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(defItem.m_icon, (Sprite sprite) =>
                    {
                        bigIcon.sprite = sprite;
                    }, false);
                }
            }, false);
        }

        private void UpdateUIDays(OperateActivity operateActivity)
        {
            childItems.Clear();
            _operateActivity = operateActivity;
            List<OperateActivityDetail> detail = _operateActivity.activityList;
            
            bool isTrueStartClick = false;
            int clickIndex = 0;
            
            var childCount = horizontalLayoutGroup.transform.childCount;
            int maxCount = 0;
            
            int countAward = detail.Count;
            // Existing children are reused; only missing ones are instantiated, and any beyond the
            // list are hidden.
            if (countAward > childCount)
            {
                maxCount = countAward;
            }
            else
            {
                maxCount = childCount;
            }

            UILoginGiftPanelItem item = null;
            for(int i=0;i<maxCount;i++)
            {
                // def is null for surplus slots beyond the list; those slots are only hidden.
                var def = i < countAward ? detail[i] : null;
                if(i >= childCount)
                {
                    item = GameObject.Instantiate(itemPrefab);
                    item.transform.SetParent(horizontalLayoutGroup.transform);
                    item.transform.localScale = Vector3.one;
                    var toggle2 = item.GetComponent<Toggle>();
                    toggle2.isOn = false;
                }else{
                    item = horizontalLayoutGroup.transform.GetChild(i).GetComponent<UILoginGiftPanelItem>();
                }
                if(i < countAward)
                {
                    item.gameObject.SetActive(true);
                    item.UpdateUI(def, detail[i].status);
                    var toggle = item.GetComponent<Toggle>();
                    // Copy the loop index so each toggle callback keeps its own day.
                    var tempI = i;
                    // Children are reused on each update, so the listener of an earlier call is
                    // dropped first; else one selection would run every stacked handler.
                    toggle.onValueChanged.RemoveAllListeners();
                    toggle.onValueChanged.AddListener((bool value) =>
                    {
                        var itemLs = toggle.GetComponent<UILoginGiftPanelItem>();
                        if (value)
                        {
                            itemLs.Select();
                            UpdateSelectUI(def, tempI);
                        }
                        else
                        {
                            itemLs.NoSelect();
                        }
                    });

                    // Only the first Wait day is preselected. The listener is attached above, so
                    // setting isOn here already runs UpdateSelectUI for that day.
                    if (isTrueStartClick == false && detail[i].status == (int) E_OperateActivityState.Completed)
                    {
                        isTrueStartClick = true;
                        toggle.isOn = true;
                        clickIndex = tempI;
                    }
                    
                    childItems.Add(item);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
            
            // activityList must hold at least one entry, otherwise this indexing throws.
            detailSelect = _operateActivity.activityList[clickIndex];
            switch ((E_OperateActivityState)detailSelect.status)
            {
                case E_OperateActivityState.UnCompleted:
                    button.gameObject.SetActive(false);
                    break;
                case E_OperateActivityState.Completed:
                    button.interactable = true;
                    button.gameObject.SetActive(true);
                    button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010591);
                    redPoint.gameObject.SetActive(true);
                    break;
                case E_OperateActivityState.GetReward:
                    button.interactable = false;
                    button.gameObject.SetActive(true);
                    button.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010069);
                    redPoint.gameObject.SetActive(false);
                    break;
            }
            
            // clickIndex is still 0 when no Wait day was found above, or when day 0 itself is
            // Wait; this block picks a fallback day to show.
            if (clickIndex == 0)
            {
                bool is2 = false;
                int _index = 0;
                for (int i = 0; i < detail.Count; i++)
                {
                    if (detail[i].status == (int) E_OperateActivityState.Completed && clickIndex != 0)
                    {
                        clickIndex = i;
                        is2 = true;
                    }

                    if ((E_OperateActivityState) detail[i].status == E_OperateActivityState.GetReward)
                    {
                        _index = i;
                    }
                }

                // Without a claimable day, show the day after the last Received one, or that last
                // day itself when it ends the list. For example, statuses Received, Received,
                // NotSatisfy give _index 1 and show day 2. Three Received days give _index 2 and
                // stay on day 2.
                if (is2 == false)
                {
                    if (_index + 1 < detail.Count)
                    {
                        clickIndex = _index + 1;
                    }
                    else
                    {
                        clickIndex = _index;
                    }
                }
            }
            
            // If no day was toggled in the loop, select the computed day. The event is fired
            // explicitly because isOn may already be true, and then no change event would run.
            // childItems holds only the active entries in detail order, so clickIndex addresses
            // the same day in both.
            if (isTrueStartClick == false && childItems.Count > 0)
            {
                var toggle2 = childItems[clickIndex].GetComponent<Toggle>();
                toggle2.isOn = true;
                toggle2.onValueChanged.Invoke(true);
            }

            // The surplus-slot pass below and the recentring here rely on clickIndex being a valid
            // index into both detail and childItems.
            StopCoroutine(OnCenter(clickIndex));
            if (gameObject.activeSelf)
            {
                StartCoroutine(OnCenter(clickIndex));
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Only the first Login_Gift activity is shown; with none, the panel keeps its previous
            // contents.
            var loginGiftList = BaseManager<VipManager>.Instance.GetOperateActivityList((int) ActivitySmallType.Login_Gift);
            if (loginGiftList.Count > 0)
            {
                UpdateUIDays(loginGiftList[0]);
            }
        }
        
        public IEnumerator OnCenter(int index)
        {
            // Wait until the layout group has placed and sized the day items so the centring uses
            // the final positions.
            yield return new WaitForEndOfFrame();
            UITools.OnCenterChild(_scrollRect, index);
            yield return new WaitForEndOfFrame();
        }

        void OnDisable()
        {
            StopCoroutine(OnCenter(index));
            StopCoroutine("OnCenter");
        }
    }
}
