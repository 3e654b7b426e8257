/*
 * Lists the map cards horizontally inside a scroll view and keeps the content width in step with
 * which card is expanded. Enabling the panel requests the map list, and the reply sorts the
 * entries by unlock level and fills pooled UILianXianLuItem children. Each card reports its
 * toggles back through OnToggleDetail. That method collapses the previously opened card, adjusts
 * the running width by 500 per expanded card and scrolls the content to the selected card.
 * Red-point updates refresh every card's dot.
 */
using Game;
using Google.Protobuf.Collections;
using ProtoMessage;
using System;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;


namespace UI
{
    public class UILianXianPanel : MonoBehaviour
    {
        private bool bInit = false;
        private ScrollRect scrollRect;

        int maxItemCount = 0;
        /// <summary>
        /// Running content width: 240 per card, plus 500 while one card is expanded.
        /// </summary>
        int totalSizeX = 0;

        private UILianXianLuItem lastSelectItem = null;
        /// <summary>
        /// Last card in the current list. When that card is expanded, its main and detail parts are
        /// swapped left and right so the detail stays inside the list.
        /// </summary>
        private UILianXianLuItem finalItem = null;

        void Awake()
        {
            Init();
        }

        void OnEnable()
        {
            // The request is sent before the handler is added, so the reply is assumed to arrive
            // through the event afterwards.
            BaseManager<MapInstanceData>.instance.ReqLianXianLuMapInfo();

            GameEventManager.instance.AddEvent<LianXianLuMapInfoResponse>(GameEventEnum.Update_LianXianLuMapInfo, UpdateLianXianLuMapInfo);
            GameEventManager.Instance.AddEvent<TrackPointType>(GameEventEnum.UpdatePoint, OnCheck);
        }
        private void OnDisable()
        {
            GameEventManager.instance.RemoveEvent<LianXianLuMapInfoResponse>(GameEventEnum.Update_LianXianLuMapInfo, UpdateLianXianLuMapInfo);
            GameEventManager.Instance.RemoveEvent<TrackPointType>(GameEventEnum.UpdatePoint, OnCheck);

            // If no list has arrived yet there is no card to move back.
            if (finalItem == null)
                return;


            lastSelectItem = null;
            // These restore the same positions that OnToggleDetail uses for a card that is not
            // last, so the next showing starts in the normal layout.
            finalItem.transform.Find("Detail").GetComponent<RectTransform>().anchoredPosition = new Vector2(232, 7.74f);
            finalItem.transform.Find("Main").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        }

        private void OnCheck(TrackPointType obj)
        {
            if (obj != TrackPointType.LianXianLu)
                return;
            // This loop runs over every child, including pooled ones hidden after a shorter list,
            // and each child is expected to carry a UILianXianLuItem.
            foreach (Transform chlid in scrollRect.content)
            {
                var item = chlid.GetComponent<UILianXianLuItem>();
                item.GetLeftTopRedCheck();
            }
        }

        public void Init()
        {
            if (bInit)
                return;
            bInit = true;

            //显示链线
            scrollRect = transform.Find("List_View").GetComponent<ScrollRect>();
        }

        /// <summary>
        /// Sorts by unlock level. Equal levels give 0, so their relative order is not fixed.
        /// </summary>
        int SortByID(LianXianLuMapInfo item1, LianXianLuMapInfo item2)
        {
            var mapdef_item1 = MapDefManager.instance.GetDataByID(item1.mapId);
            var mapdef_item2 = MapDefManager.instance.GetDataByID(item2.mapId);

            if (mapdef_item1 == null || mapdef_item2 == null)
                return 0;

            if (mapdef_item1.m_limitlevel.CompareTo(mapdef_item2.m_limitlevel) != 0)
                return mapdef_item1.m_limitlevel.CompareTo(mapdef_item2.m_limitlevel);
            return 0;
        }

        void UpdateLianXianLuMapInfo(LianXianLuMapInfoResponse msg)
        {
            lastSelectItem = null;

            // The received list is sorted in place before the cards are filled, so card indexes
            // follow unlock level.
            msg.info.Sort(SortByID);

            int idx = 0;
            foreach (var info in msg.info)
            {
                // Reuses or creates the child at idx; pooled children past the new count are
                // hidden after the loop.
                Transform child = UITools.InstantiateChild(idx, scrollRect.content);
                child.gameObject.SetActive(true);
                UILianXianLuItem item = child.GetComponent<UILianXianLuItem>();
                item.UpdateItem(info, idx, OnToggleDetail);
                idx++;
                // finalItem is set only when at least one entry exists. An empty list keeps the
                // earlier reference.
                if (idx == msg.info.Count)
                {
                    finalItem = child.GetComponent<UILianXianLuItem>();
                }
            }
            for (int i = msg.info.Count; i < scrollRect.content.childCount; i++)
                scrollRect.content.GetChild(i).gameObject.SetActive(false);

            RectTransform rectTransform = scrollRect.content.GetComponent<RectTransform>();
            // Every card starts collapsed, so the width is 240 per card. For example, 5 maps give
            // 1200.
            rectTransform.sizeDelta = new Vector2(240 * msg.info.Count, 0);
            var layout = scrollRect.content.GetComponent<HorizontalLayoutGroup>();
            // Disabling and re-enabling the layout group forces it to lay out the children again
            // after the size change.
            layout.enabled = false;
            layout.enabled = true;

            totalSizeX = 240 * msg.info.Count;
            maxItemCount = msg.info.Count;
        }

        /// <summary>
        /// Called by a card after it toggles itself. bOpen is that card's new state and index is
        /// its list position.
        /// </summary>
        public void OnToggleDetail(UILianXianLuItem item, bool bOpen, int index)
        {
            //这里不需要考虑另一个打开过  回收的比打开的先进行
            if (lastSelectItem != null && lastSelectItem.IsOpen)
            {
                lastSelectItem.Open(false);
                totalSizeX -= 500;
                scrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(totalSizeX, 0);
            }

            // Example with 5 cards: opening card 2 grows the width from 1200 to 1700 and moves the
            // content to -480, which brings card 2 to the left edge. Opening card 3 next first
            // closes card 2 (back to 1200) and then grows the width to 1700 again.
            if (bOpen)
            {
                //这里需要变大
                totalSizeX += 500;
                scrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(totalSizeX, 0);
                lastSelectItem = item;

                //针对最后一个进行单独处理
                if (index == maxItemCount - 1)
                {
                    finalItem.transform.Find("Detail").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 7.74f);
                    finalItem.transform.Find("Main").GetComponent<RectTransform>().anchoredPosition = new Vector2(500, 0);
                }
                else
                {
                    finalItem.transform.Find("Detail").GetComponent<RectTransform>().anchoredPosition = new Vector2(232, 7.74f);
                    finalItem.transform.Find("Main").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                }
                var rectTransform = scrollRect.content.GetComponent<RectTransform>();
                rectTransform.anchoredPosition = new Vector2(-240 * index, 0);

            }
            else
            {
                totalSizeX -= 500;
                scrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(totalSizeX, 0);
                lastSelectItem = null;

                // Closing the last card puts its parts back in the normal layout. For other cards
                // only the width changes.
                if (index == maxItemCount - 1)
                {
                    finalItem.transform.Find("Detail").GetComponent<RectTransform>().anchoredPosition = new Vector2(232, 7.74f);
                    finalItem.transform.Find("Main").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                }
            }

            // The layout is rebuilt here because the card's own width changed inside Open.
            var itemLayout = scrollRect.content.GetComponent<HorizontalLayoutGroup>();
            itemLayout.enabled = false;
            itemLayout.enabled = true;
        }


    }
}
