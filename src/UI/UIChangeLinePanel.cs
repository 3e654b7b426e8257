/*
 * Lists the map lines in a scrollable popup that closes when the panel receives a click. Each
 * showing first rebuilds the rows from the line list already cached in NetWorkInfoManager. It then
 * subscribes to MapLineListChanged so the rows rebuild again when data arrives, and requests a
 * fresh list; OnHide removes that subscription. Rows are cloned from a template child, ordered by
 * SortWeight, and the background and scroll view are resized for up to six visible rows.
 */
using System;
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using UnityEngine.EventSystems;
using Game;
using Util;
namespace UI
{
    public class UIChangeLinePanel : UIBase
    {
        /// <summary>
        /// Background height when there are no rows.
        /// </summary>
        const float START_BG_HEIGHT = 75.0f;
        /// <summary>
        /// Subtracted from the background height to get the height of the scroll view inside it.
        /// </summary>
        const float HEIGHT_OFFSET = 60.0f;    //背景的边框宽度
        const float ITEM_HEIGHT = 55.0f;//每个item的高度
        /// <summary>
        /// Past this many rows the background stops growing and the list scrolls instead.
        /// </summary>
        const int ITEM_SHOW_MAX = 6;        //显示出的条目数

        private UIChangeLineItem prefabChangeLineItem;
        private RectTransform rectItemContainer;
        private ScrollRect scrollRect;
        private RectTransform rectBg;
        private List<UIChangeLineItem> changeLineItemList = new List<UIChangeLineItem>();

        public override void OnLoaded()
        {
            base.OnLoaded();
            // The template row sits inside Content and is only cloned; it never enters
            // changeLineItemList, so UpdateLines never destroys it.
            prefabChangeLineItem = transform.Find("Bg/Scroll View/Viewport/Content/ChangeLineItemPrefab").GetComponent<UIChangeLineItem>();
            rectItemContainer = transform.Find("Bg/Scroll View/Viewport/Content/").GetComponent<RectTransform>();
            scrollRect = transform.Find("Bg/Scroll View").GetComponent<ScrollRect>();
            rectBg = transform.Find("Bg").GetComponent<RectTransform>();

            //点击界面其他位置关闭
            AddEventTrigger(this.gameObject, EventTriggerType.PointerClick, (data) => { HideSelf(); });
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            //每次显示就更新一下
            UpdateLines();
            // Registered after the first rebuild so that the reply to the request below triggers
            // another rebuild; OnHide unregisters it.
            GameEventManager.Instance.AddEvent(GameEventEnum.MapLineListChanged, UpdateLines);

            //更新数据
            NetWorkInfoManager.Instance.RequestLineInfoList();
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.MapLineListChanged, UpdateLines);
        }
        private void UpdateLines()
        {
            // Every earlier clone is destroyed before rebuilding, so repeated updates do not stack
            // duplicate rows.
            foreach (var item in changeLineItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            changeLineItemList.Clear();
            List<ProtoMessage.LineInfo> allLineInfos = NetWorkInfoManager.Instance.GetLineInfoList();
            int curId = NetWorkInfoManager.Instance.GetCurrentLine();
            foreach (var lineInfo in allLineInfos)
            {
                UIChangeLineItem item = GameObject.Instantiate<UIChangeLineItem>(prefabChangeLineItem);
                Helper.AddChild(rectItemContainer.transform, item.transform);
                // The flag marks the row for the line the player is currently on.
                item.UpdateContent(lineInfo, lineInfo.line == curId);
                item.gameObject.SetActive(true);
                item.name = "line" + lineInfo.line.ToString("00");
                changeLineItemList.Add(item);
            }
            changeLineItemList.Sort((UIChangeLineItem a, UIChangeLineItem b) => { return a.SortWeight.CompareTo(b.SortWeight); });
            for (int i = 0; i < changeLineItemList.Count; ++i)
            {
                // Layout follows sibling order, so the sorted list order is copied onto the
                // hierarchy.
                changeLineItemList[i].transform.SetSiblingIndex(i);
            }
            // Example: 3 lines give 75 + 55 * 3 = 240; 10 lines are capped at 6 rows, giving 75 +
            // 330 = 405 and a scroll view 405 - 60 = 345 tall with a fixed width of 200.
            rectBg.sizeDelta = new Vector2(rectBg.sizeDelta.x, START_BG_HEIGHT + ITEM_HEIGHT * Math.Min(ITEM_SHOW_MAX, allLineInfos.Count));
            scrollRect.GetComponent<RectTransform>().sizeDelta = new Vector2(200, rectBg.sizeDelta.y - HEIGHT_OFFSET);
        }
    }
}
