/*
 * Lists the player's arena battle reports. PreShow sends the report request and subscribes
 * ShowList's caller to the report event, and OnHide removes that subscription. Each response
 * rebuilds the scroll content with one UIArenaReportItem per entry.
 */
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIArenaReportPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;

        [SerializeField]
        private ScrollRect scrollRect;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            BaseManager<Game.ArenaManager>.Instance.ReqArenaOneBattlefieldReport();
            // Unlike the other arena panels, this one subscribes in PreShow, right after sending
            // the request.
            SingleInstance<Game.GameEventManager>.instance.AddEvent<ArenaOneBattlefieldReportResponse>(Game.GameEventEnum.Update_ArenaOneBattlefieldReport, UpdateArenaOneBattlefieldReport);
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            SingleInstance<Game.GameEventManager>.instance.RemoveEvent<ArenaOneBattlefieldReportResponse>(Game.GameEventEnum.Update_ArenaOneBattlefieldReport, UpdateArenaOneBattlefieldReport);
        }

        private void UpdateArenaOneBattlefieldReport(ArenaOneBattlefieldReportResponse msg)
        {
            ShowList(msg);
        }

        /// <summary>
        /// Items are reused by index, and any beyond the report count are hidden. No content size
        /// or layout refresh is done here.
        /// </summary>
        private void ShowList(ArenaOneBattlefieldReportResponse msg)
        {
            int i = 0;
            foreach (var info in msg.report)
            {
                var item = UITools.InstantiateChild(i, scrollRect.content);
                item.gameObject.SetActive(true);
                item.GetComponent<UIArenaReportItem>().UpdateItem(info);
                i++;
            }
            for (int j = i; j < scrollRect.content.childCount; j++)
            {
                scrollRect.content.GetChild(j).gameObject.SetActive(false);
            }
        }
    }
}
