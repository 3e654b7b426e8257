/*
 * Shows the per-player damage table for a finished map instance. OnShow sends the record request
 * and subscribes UpdateBattleDamageRecord to the response event. That handler fills one row per
 * record under the scroll view's content and hides leftover rows. OnHide unsubscribes, and both
 * button handlers call it before switching away, so the handler stops firing once the panel is
 * left.
 */
using UnityEngine.UI;
using UI;
using UnityEngine;
using UIFrameWork;
using Util.Resources;
using Util.SingleInstance;
using ProtoMessage;
using Util;

namespace Game
{
    public class UIBattlefieldRecordPanel : MonoBehaviour
    {
        [SerializeField]
        private GameObject winPanel;

        private ScrollRect listView = null;

        private bool bshow = false;

        public UIBattlefieldRecordPanel()
        {
        }

        public void OnLoaded()
        {
            // Cached once; every later update writes its rows under this ScrollRect's content.
            listView = UITools.RecursionSearch(transform, "ScrollView").GetComponent<ScrollRect>();
        }

        public void OnShow()
        {
            BaseManager<BattleManager>.instance.ReqBattleDamageRecord();
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Update_BattleDamageRecord, new System.Action<BattleDamageRecordResponse>(UpdateBattleDamageRecord));
        }

        public void OnHide()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Update_BattleDamageRecord, new System.Action<BattleDamageRecordResponse>(UpdateBattleDamageRecord));
        }

        public void OnClose()
        {
        }

        private void UpdateBattleDamageRecord(BattleDamageRecordResponse msg)
        {
            // An empty response returns here, so the rows from the previous update stay as they
            // were.
            if(msg.damageRecords.Count == 0)
            {
                return;
            }
            int visibleItemNum = 0;
            for (int i = 0; i < msg.damageRecords.Count; i++)
            {
                var record = msg.damageRecords[i];
                var row = UITools.InstantiateChild(visibleItemNum, listView.content, true);
                row.gameObject.SetActive(true);
                // Rank is the 1-based position in the response order, so the first record gets
                // rank 1 and one of the top-three icons.
                row.GetComponent<UIBattlefieldRecordItem>().UpdateItem(record, i + 1);
                visibleItemNum++;
            }
            int listChildCnt = listView.content.childCount;
            for (int i = visibleItemNum; i < listChildCnt; i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            // Disabling and re-enabling the GridLayoutGroup makes it lay out the refilled and
            // newly hidden rows again.
            listView.content.GetComponent<GridLayoutGroup>().enabled = false;
            listView.content.GetComponent<GridLayoutGroup>().enabled = true;

        }

        public void OnClickReturn()
        {
            // Unsubscribes first, then brings back the panel held in winPanel and hides this one.
            OnHide();
            winPanel.SetActive(true);
            gameObject.SetActive(false);
        }

        public void OnClickLeave()
        {
            OnHide();
            UIManager.Instance.HideUI("ui_mapInstanceWin_panel", false);
            BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
        }
    }
}
