/*
 * Entry button for XianWu. It refreshes when enabled and when XianwuTokenOpen fires, asking the
 * red-point manager to recheck XianWu while data says the feature is open. A click opens
 * ui_xianwu_panel only when data exists and reward definitions exist for the current season
 * number. While the feature is closed with isBuffer set, a click instead shows a countdown to the
 * start time.
 */
using Game;
using Util;
using Util.SingleInstance;
using ProtoMessage;
using System;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class XianWuButton : MonoBehaviour
{
    public XianWuButton()
    {
    }

    private void Awake()
    {
        var btn = GetComponent<Button>();
        btn.onClick.AddListener(OnClickBtn);
        // Added in Awake and removed in OnDestroy, so the button also refreshes on this event
        // while it is disabled.
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.XianwuTokenOpen,RefreshUI);
        gameObject.gameObject.SetActive(true);
    }
    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.XianwuTokenOpen, RefreshUI);
    }

    private void OnEnable()
    {
        RefreshUI();
       
    }

    public void RefreshUI()
    {
        if (BaseManager<XianWuManager>.Instance.data != null)
        {
            bool isOpen = BaseManager<XianWuManager>.Instance.data.isOpen;
            if (isOpen)
            {
                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.XianWu);
            }
        }
    }

    private void OnDisable()
    {
    }

    public void OnClickBtn()
    {
        if (BaseManager<XianWuManager>.Instance.data != null)
        {
            bool isOpen = BaseManager<XianWuManager>.Instance.data.isOpen;
            if (isOpen == false && BaseManager<XianWuManager>.Instance.data.isBuffer == true)
            {
                // The countdown appears only if season num+1 has reward definitions; otherwise
                // HasSeason has already shown its tip.
                bool b = HasSeason(BaseManager<XianWuManager>.Instance.data.num+1);
                if (!b)
                {
                    return;
                }
                long times = TimeHelper.GetServerUnixTime();
                // startTime is in milliseconds and is divided to seconds before the server time is
                // subtracted. For example, 1,000,000,000 ms is 1,000,000 s, and with server time
                // 999,000 s, d is 1000. Convert.ToInt32 throws OverflowException if d is outside
                // int range.
                long startTime = BaseManager<XianWuManager>.Instance.data.startTime / 1000;
                long d = startTime - times;
                int day = Convert.ToInt32(d);
                string str = TimeHelper.SecondToDay(day);
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(50010525), str));
                return;
            }
            bool a = HasSeason(BaseManager<XianWuManager>.Instance.data.num);
            if (!a)
            {
                return;
            }
            Debug.Log("仙武IsBuffer等于false");
            UIManager.Instance.ShowUI("ui_xianwu_panel", 0);
        }
        else
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020024));
        }
    }

    /// <summary>
    /// Counts the reward definitions whose m_number equals num. With none, or with no definition
    /// data at all, it shows the same tip as the no-data click and returns false, so callers just
    /// return.
    /// </summary>
    public bool HasSeason(int num)
    {
        var dic = SingleInstance<XianwutokenrewardDefManager>.Instance.data;
        int count = 0;
        if (dic != null)
        {
            foreach (var item in dic)
            {
                if (item.Value.m_number != num)
                {
                    continue;
                }
                count++;
            }
        }
        if (count == 0)
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020024));
            return false;
        }
        else
        {
            return true;
        }
    }


}
