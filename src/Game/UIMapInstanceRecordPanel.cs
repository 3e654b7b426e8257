/// <summary>
/// 本次副本战斗数据
/// </summary>
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UI;
using Util;
using ProtoMessage;

namespace Game
{
    /// <summary>
    /// Sub-panel of the win screen that lists each player's damage record for this instance. Its
    /// owner calls OnLoaded, OnShow and OnHide, and OnLoaded must run before any record arrives
    /// because it finds listView.
    /// </summary>
    public class UIMapInstanceRecordPanel : MonoBehaviour
    {
        [SerializeField]
        GameObject winPanel;
        ScrollRect listView;

        bool bshow = false;

        public void OnLoaded()
        {
            listView = UITools.RecursionSearch(transform, "ScrollView").GetComponent<ScrollRect>();
        }

        public void OnShow()
        {
            MapInstanceData.instance.ReqMapInstanceDamageRecord();
            GameEventManager.Instance.AddEvent<MapInstanceDamageRecordResponse>(GameEventEnum.Update_MapInstance_DamageRecord, UpdateMapInstanceDamageRecord);
        }


        public void OnHide()
        {
            GameEventManager.Instance.RemoveEvent<MapInstanceDamageRecordResponse>(GameEventEnum.Update_MapInstance_DamageRecord, UpdateMapInstanceDamageRecord);
        }

        public void OnClose()
        {

        }

        void UpdateMapInstanceDamageRecord(MapInstanceDamageRecordResponse msg)
        {
            // An empty record list returns early and leaves rows from any earlier response on
            // screen.
            if (msg.damageRecords.Count == 0)
            {
                return;
            }

            int len = 0;
            foreach (DamageRecord item in msg.damageRecords)
            {
                // Rows are reused by position and get a 1-based index, and surplus rows are hidden
                // below.
                Transform t = UITools.InstantiateChild(len, listView.content);
                t.gameObject.SetActive(true);
                t.GetComponent<UIMapInstanceRecordItem>().UpdateItem(item, len + 1);
                len += 1;
            }

            for (int i = len; i < listView.content.childCount; i++)
                listView.content.GetChild(i).gameObject.SetActive(false);

            listView.content.GetComponent<GridLayoutGroup>().enabled = false;
            listView.content.GetComponent<GridLayoutGroup>().enabled = true;
        }

        public void OnClickReturn()
        {
            // Both buttons call OnHide first, so the record handler is removed before this object
            // is deactivated or the win UI is hidden.
            OnHide();
            winPanel.SetActive(true);
            gameObject.SetActive(false);
        }

        public void OnClickLeave()
        {
            OnHide();
            UIFrameWork.UIManager.Instance.HideUI("ui_mapInstanceWin_panel");
            MapInstanceData.instance.ReqLeaveMapInstance();
        }
    }
}
