/*
 * Shows the activity chest panel. On enable it asks ActivityData for the chest list, and Show
 * redraws the panel when ActivityChest_Update fires, filling one pooled grid child per chest from
 * ActivityData.GetChestItems. SetChest switches each slot between a buy view, a countdown view and
 * a ready-to-open view by the chest's status. It also wires clicks that send buy or open requests
 * keyed by the chest's sort number, which is stored in the slot's name. Running countdowns are
 * kept per sort in dicCoroutine so a redraw replaces them rather than adding more, and each
 * finished countdown re-requests the list, which leads back to Show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Game;
using UI;

public class ActivityAllChest : MonoBehaviour
{

    private Text totalActiveValue;
    private Transform grid;
    /// <summary>
    /// Countdown coroutine per chest sort; there is at most one entry per sort, replaced whenever
    /// SetChest redraws that chest in status 1.
    /// </summary>
    private Dictionary<int, Coroutine> dicCoroutine = new Dictionary<int, Coroutine>();
    /// <summary>
    /// Price shown on buyable chests and checked by OnClickBuyChest, read from global definition
    /// 10; int.Parse throws if that value is not an integer.
    /// </summary>
    private int consumeActiveValue;
    private void Awake()
    {
        totalActiveValue = UITools.RecursionSearch(transform, "TotalActiveValue").GetComponent<Text>();
        grid = UITools.RecursionSearch(transform, "Grid");
        consumeActiveValue = int.Parse(SingleInstance<GlobalDefManager>.Instance.GetDataByID(10).m_value);
    }

    private void OnEnable()
    {
        BaseManager<ActivityData>.Instance.GetChestList();
        // Show runs when ReceiveChestList raises ActivityChest_Update after the server replies, so
        // the panel is drawn some time after the request above.
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.ActivityChest_Update, Show);
        // Currency changes refresh only the total label; chest slots and red points wait for the
        // next Show.
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Currency_Changed, OnValueChange);
    }

    private void OnDisable()
    {
        BaseManager<ActivityData>.Instance.GetChestList();
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.ActivityChest_Update, Show);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Currency_Changed, OnValueChange);
    }

    private void OnValueChange()
    {
        long value = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.ActiveValue);
        totalActiveValue.text = value.ToString();
    }


    private void Show()
    {
        long value = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.ActiveValue);
        totalActiveValue.text = value.ToString();
        List<ProtoMessage.TheChestItem> items = BaseManager<ActivityData>.Instance.GetChestItems;
        int i = 0;

        foreach (ProtoMessage.TheChestItem item in items)
        {
            // Children are taken by index, so the i-th chest fills the i-th grid slot; slots from
            // index i upward are hidden after the red point step.
            Transform t = UITools.InstantiateChild(i, grid);
            t.gameObject.SetActive(true);
            SetChest(t, item);
            i++;
        }
        // SetChest clears the red point of every status 0 slot, so this turns one back on: only
        // the first buyable chest among the first four, and only when the active value reaches
        // ACTIVITY_CHEST_PRICE. For example, statuses [1,0,0] light slot 1 only.
        if (BaseManager<CurrencyManager>.instance.GetCurrencyByType(ProtoMessage.Currency_Type.ActiveValue) >= GameDefine.ACTIVITY_CHEST_PRICE)
        {
            for (int j = 0; j < 4; j++)
            {
                if (j < items.Count && items[j].status == 0)
                {
                    Transform t = UITools.InstantiateChild(j, grid);
                    Transform rp = UITools.RecursionSearch(t, "RedPoint");
                    rp.gameObject.SetActive(true);
                    break;
                }
            }
        }

        for (int j = i; j < grid.childCount; j++)
        {
            grid.GetChild(j).gameObject.SetActive(false);
        }
    }


    private void SetChest(Transform t, ProtoMessage.TheChestItem item)
    {
        // The sort number goes into the object name so the click handlers can recover it with
        // int.Parse(obj.name).
        t.name = item.sort.ToString();
        Transform buyinfo = t.Find("0");
        Transform noneinfo = t.Find("1");
        Transform imgTimer = UITools.RecursionSearch(noneinfo, "ImageTimer");
        Transform rp = UITools.RecursionSearch(t, "RedPoint");
        switch (item.status)
        {
            case 0://购买
                buyinfo.gameObject.SetActive(true);
                noneinfo.gameObject.SetActive(false);
                rp.gameObject.SetActive(false);
                UITools.RecursionSearch(buyinfo, "ActiveValue").GetComponent<Text>().text = consumeActiveValue.ToString();
                UIEventListener.Get(t.gameObject).OnClick = OnClickBuyChest;
                Animator state = UITools.RecursionSearch(noneinfo, "IconChest").GetComponent<Animator>();
                if (state.gameObject.activeInHierarchy)
                {
                    state.SetInteger("state", 0);
                }
                break;
            case 1://未完成
                // Read before activation so the opening animation (state 1) starts only when the
                // chest first switches into this view, not on every redraw.
                bool current = noneinfo.gameObject.activeSelf;
                buyinfo.gameObject.SetActive(false);
                noneinfo.gameObject.SetActive(true);
                if (!current)
                {
                    Animator state1 = UITools.RecursionSearch(noneinfo, "IconChest").GetComponent<Animator>();
                    state1.SetInteger("state", 1);//正在开奖动画
                }

                rp.gameObject.SetActive(false);
                imgTimer.gameObject.SetActive(true);
                BoxDef def = SingleInstance<BoxDefManager>.instance.GetDataByID(item.quality);
                if (def != null)
                {
                    Image icon = UITools.RecursionSearch(noneinfo, "IconChest").GetComponent<Image>();
                    UnityEngine.UI.Text time = UITools.RecursionSearch(noneinfo, "Time").GetComponent<UnityEngine.UI.Text>();
                    SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(def.m_iconName, sprite => { icon.sprite = sprite; });
                    // Stop and drop any countdown already running for this sort so repeated
                    // redraws never leave two coroutines writing the same label.
                    if (dicCoroutine.ContainsKey(item.sort))
                    {
                        if (dicCoroutine[item.sort] != null)
                        {
                            StopCoroutine(dicCoroutine[item.sort]);
                        }
                        dicCoroutine.Remove(item.sort);
                    }
                    // purchase_time is cast, then divided by 1000 and used as whole seconds, so
                    // 90500 gives 90. When the countdown ends the list is re-requested, and the
                    // reply redraws the panel through Show.
                    Coroutine id = StartCoroutine(Countdown((int)item.purchase_time / 1000, time, () =>
                    {
                        BaseManager<ActivityData>.Instance.GetChestList();
                    }));
                    if (!dicCoroutine.ContainsKey(item.sort))
                    {
                        dicCoroutine.Add(item.sort, id);
                    }
                    else
                    {
                        dicCoroutine[item.sort] = id;
                    }
                }
                else
                {
                    Debug.Log("box.xlsx not existence id:" + item.quality);
                }
                // A chest that is counting down takes no clicks.
                UIEventListener.Get(t.gameObject).OnClick = null;
                break;
            case 2://完成
                buyinfo.gameObject.SetActive(false);
                noneinfo.gameObject.SetActive(true);
                imgTimer.gameObject.SetActive(false);
                rp.gameObject.SetActive(true);
                // Ready chests open through OnClickGetChest, which sends the open request with
                // isActivityChest false.
                UIEventListener.Get(t.gameObject).OnClick = OnClickGetChest;
                BoxDef def1 = SingleInstance<BoxDefManager>.instance.GetDataByID(item.quality);
                if (def1 != null)
                {
                    Image icon = UITools.RecursionSearch(noneinfo, "IconChest").GetComponent<Image>();
                    Animator state2 = icon.GetComponent<Animator>();
                    state2.SetInteger("state", 2);
                    SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(def1.m_iconName, sprite => { icon.sprite = sprite; });
                }
                else
                {
                    Debug.Log("box.xlsx not existence id:" + item.quality);
                }
                break;
        }
    }

    private void OnClickGetChest(GameObject obj)
    {
        BaseManager<ActivityData>.Instance.SendActivityOpenChest(false, int.Parse(obj.name));
    }

    private void OnClickBuyChest(GameObject obj)
    {
        long value = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.ActiveValue);
        // Checked locally first. Only an affordable purchase shows the confirmation dialog, and
        // the buy request is sent only from its callback.
        if (value < consumeActiveValue)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010149));
            return;
        }
        UITipsPanel.DoSimple(string.Format(Helper.GetLanguage(50010150), consumeActiveValue), true, b =>
        {
            BaseManager<ActivityData>.Instance.SendBuyChest(int.Parse(obj.name));
        });
    }

    /// <summary> 倒计时方法 </summary>
    private IEnumerator Countdown(int seconds, Text label, System.Action call)
    {
        // Shows the remaining time, then waits one second per step, so 3725 seconds first shows
        // 01:02:05 and the last pass shows 00:00:01. With seconds at zero or below, call runs at
        // once.
        while (seconds > 0)
        {
            var ts = new System.TimeSpan(0, 0, seconds);
            label.text = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
            yield return new WaitForSeconds(1f);
            seconds--;
        }
        call();
    }

}
