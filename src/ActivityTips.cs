/*
 * Fills a detail popup for one activity from an ActivityDef and, optionally, its ActivityItem. It
 * shows the icon, texts, point and stamina values and reward icons, plus one extra section chosen
 * by the activity id: a server-fetched info block, a pill countdown, or a siege button. A sweep
 * ("wipeout") button appears when a Wipe_outDef references the activity; clicking it checks level,
 * VIP, guild and remaining-count rules before asking for confirmation and sending the request. An
 * optional "Go" action enlarges and shifts the popup. Replies from the server arrive through two
 * GameEventManager events registered for the object's whole lifetime.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;

public class ActivityTips : MonoBehaviour
{
    GameObject close;
    GameObject xianMo;
    GameObject juLing;
    GameObject btnTianMo;
    Button btnAdd;
    Button btnWipeout;
    Image icon;
    Text name;
    Text level;
    Text desc1;
    Text desc2;
    Text desc3;
    Text desc4;
    Text desc5;
    Text activeValue;
    Text tiliValue;
    Text julingDanTime;
    Transform grid;
    GameObject go;

    /// <summary>
    /// Baseline y position and height, captured once in Awake; SetGOButton restores them or offsets
    /// from them.
    /// </summary>
    float Y;
    float HEIGHT;
    ActivityDef _def;
    /// <summary>
    /// Kept for the remaining-count checks in OnClickWipeout; it can be null when Show was given no
    /// item.
    /// </summary>
    ActivityItem _activityItem;
    Wipe_outDef wipeOutDef;

    void Awake()
    {
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        xianMo = UITools.RecursionSearch(transform, "XianMo").gameObject;
        juLing = UITools.RecursionSearch(transform, "JuLing").gameObject;
        btnTianMo = UITools.RecursionSearch(transform, "BtnTianMo").gameObject;

        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        level = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
        desc1 = UITools.RecursionSearch(transform, "Desc1").GetComponent<Text>();
        desc2 = UITools.RecursionSearch(transform, "Desc2").GetComponent<Text>();
        desc3 = UITools.RecursionSearch(transform, "Desc3").GetComponent<Text>();
        desc4 = UITools.RecursionSearch(transform, "Desc4").GetComponent<Text>();
        desc5 = UITools.RecursionSearch(transform, "Desc5").GetComponent<Text>();
        julingDanTime = UITools.RecursionSearch(transform, "Desc6").GetComponent<Text>();
        activeValue = UITools.RecursionSearch(transform, "ActiveValue").GetComponent<Text>();
        tiliValue = UITools.RecursionSearch(transform, "TiliValue").GetComponent<Text>();
        grid = UITools.RecursionSearch(transform, "Grid");
        go = UITools.RecursionSearch(transform, "Go").gameObject;
        Y = GetComponent<RectTransform>().anchoredPosition.y;
        HEIGHT = GetComponent<RectTransform>().sizeDelta.y;


        btnWipeout = UITools.RecursionSearch(transform, "Wipeout").GetComponent<Button>();
        btnWipeout.onClick.AddListener(OnClickWipeout);

        // These listeners are added in Awake and removed in OnDestroy, so they stay
        // registered across hide and show.
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.AddEvent<ProtoMessage.XianMoJieInfoResponse>(Game.GameEventEnum.Update_XianMoJieInfo, UpdateXianMoJieInfo);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.AddEvent<ProtoMessage.JuLingPillTimeResponse>(Game.GameEventEnum.Update_JuLingPillTime, UpdateJuLingPillTime);
    }

    /// <summary>
    /// Counts down by chaining coroutines: each one shows the value, waits one second, then starts
    /// a new one with duration - 1. For example, 2 shows "2", then "1", then "0", and after one
    /// more second the text is cleared.
    /// </summary>
    IEnumerator CountDown(int duration)
    {
        julingDanTime.text = Util.TimeHelper.SecondToHour(duration);
        yield return new WaitForSeconds(1);
        if (duration <= 0)
        {
            StopCoroutine(CountDown(duration));
            julingDanTime.text = string.Empty;
        }
        else
        {
            StartCoroutine(CountDown(duration - 1));
        }
    }

    /// <summary>
    /// An endTime of 0 clears the label. A positive value restarts the countdown only while the
    /// popup is active in the hierarchy, because coroutines cannot start on an inactive object. A
    /// negative value changes nothing.
    /// </summary>
    void UpdateJuLingPillTime(JuLingPillTimeResponse msg)
    {
        if (msg.endTime == 0)
        {
            julingDanTime.text = string.Empty;
        }
        else
        {
            var duration = (int)msg.endTime;
            if (duration > 0 && gameObject.activeInHierarchy)
            {
                // Stops any running countdown chain so two chains do not write the label
                // alternately.
                StopAllCoroutines();
                StartCoroutine(CountDown(duration));
            }
        }
    }

    /// <summary>
    /// Reply to the request sent from Show for activity 1013; the section is switched on again here
    /// in case the reply arrives late.
    /// </summary>
    void UpdateXianMoJieInfo(XianMoJieInfoResponse msg)
    {
        xianMo.SetActive(true);
        desc4.text = msg.xianMoCount.ToString();
        desc5.text = msg.blastCount.ToString();
    }

    void OnDestroy()
    {
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.RemoveEvent<ProtoMessage.XianMoJieInfoResponse>(Game.GameEventEnum.Update_XianMoJieInfo, UpdateXianMoJieInfo);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.RemoveEvent<ProtoMessage.JuLingPillTimeResponse>(Game.GameEventEnum.Update_JuLingPillTime, UpdateJuLingPillTime);
    }

    void Start()
    {
        UIEventListener.Get(close).OnClick = (go) =>
        {
            gameObject.SetActive(false);
        };
    }

    /// <summary>
    /// Resets per-activity state on each call, so a reused popup shows nothing left over from the
    /// previous activity.
    /// </summary>
    public void Show(ActivityDef def, ActivityItem item, System.Action<GameObject> onClick)
    {
        _def = def;
        _activityItem = item;
        wipeOutDef = null;
        // The sweep lookup runs only when an item is given; it takes the first Wipe_outDef, in
        // dictionary order, whose m_activityID equals this activity's id.
        if (item != null)
        {
            foreach (Wipe_outDef wipeOut in Util.SingleInstance.SingleInstance<Wipe_outDefManager>.instance.data.Values)
            {
                if (wipeOut.m_activityID == def.m_id)
                {
                    wipeOutDef = wipeOut;
                    break;
                }
            }
        }
        btnWipeout.gameObject.SetActive(wipeOutDef != null);
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (Sprite sprite) =>
         {
             icon.sprite = sprite;
         }, true);

        // All three optional sections are hidden first, then at most one is shown by the id checks
        // below.
        btnTianMo.SetActive(false);
        juLing.SetActive(false);
        xianMo.SetActive(false);
        if (def.m_id == 1013)//仙魔劫
        {
            xianMo.SetActive(true);
            // The counts are filled in later by UpdateXianMoJieInfo when the reply arrives.
            Util.BaseManager<MapInstanceData>.instance.ReqXianMoJieInfo();
        }
        else if (def.m_id == 1026)//聚灵丹
        {
            juLing.SetActive(true);
            var duration = Util.BaseManager<MapInstanceData>.instance.GetJulingTime();
            if (duration == 0)
            {
                julingDanTime.text = string.Empty;
            }
            else
            {
                var time = (int)duration;
                // Same guard as in UpdateJuLingPillTime: a countdown only starts for a positive
                // time on an active object.
                if (time> 0 && gameObject.activeInHierarchy)
                {
                    StopAllCoroutines();
                    StartCoroutine(CountDown(time));
                }
            }
        }
        else if (def.m_id ==1029)//天魔攻城
        {
            btnTianMo.SetActive(true);
        }

        name.text = def.m_name;
        level.text = string.Format(Util.Helper.GetLanguage(50010151),def.m_level);
        desc1.text = def.m_des_status;
        desc2.text = def.m_des_time;
        LanguageDef languageDef = Util.SingleInstance.SingleInstance<LanguageDefManager>.Instance.GetDataByID(def.m_detail_describe);
        // Falls back to the raw id number when no language entry exists.
        desc3.text = languageDef != null ? languageDef.m_chinese : def.m_detail_describe.ToString();
        // Both fields are comma-separated and the third entry is displayed, e.g. "1,2,15" shows
        // "15"; each string needs at least three entries.
        activeValue.text = def.m_point_award.Split(',')[2];
        tiliValue.text = def.m_tili.Split(',')[2];
        List<ActivityData.ActivityReward> rewards = Util.BaseManager<ActivityData>.Instance.GetReward(def.m_reward);
        int rewardCount = 0;
        foreach (ActivityData.ActivityReward reward in rewards)
        {
            // Slot rewardCount in the grid is filled for each reward in order.
            Transform t = UITools.InstantiateChild(rewardCount, grid, true);
            t.gameObject.SetActive(true);
            SetReward(t, reward);
            ++rewardCount;
        }

        // Hides grid children beyond the current reward count, left over from an activity with
        // more rewards.
        for (int i = rewardCount; i < grid.childCount; ++i)
        {
            grid.GetChild(i).gameObject.SetActive(false);
        }

        SetGOButton(onClick);

    }

    /// <summary>
    /// Without a callback, the Go button is hidden and the baseline layout restored. With one, the
    /// popup is moved up 30 and made 40 taller (Y 100, HEIGHT 300 gives 130 and 340), and a click
    /// runs the callback and then closes the popup.
    /// </summary>
    void SetGOButton(System.Action<GameObject> onClick)
    {
        go.SetActive(onClick != null);
        RectTransform rec = GetComponent<RectTransform>();
        if (!go.activeSelf)
        {
            Vector3 v3 = rec.anchoredPosition3D;
            v3.y = Y;
            rec.anchoredPosition3D = v3;

            Vector2 v2 = rec.sizeDelta;
            v2.y = HEIGHT;
            rec.sizeDelta = v2;
        }
        else
        {
            Vector3 v3 = rec.anchoredPosition3D;
            v3.y = Y + 30;
            rec.anchoredPosition3D = v3;

            Vector2 v2 = rec.sizeDelta;
            v2.y = HEIGHT + 40f;
            rec.sizeDelta = v2;

            // Assigning with = replaces any handler from an earlier Show, so repeated calls do not
            // stack callbacks; the close handler is then appended.
            UIEventListener.Get(go).OnClick = onClick;
            UIEventListener.Get(go).OnClick += (g) =>
            {
                gameObject.SetActive(false);
            };
        }
    }

    /// <summary>
    /// Loads the item icon and the quality frame asynchronously; tapping the icon opens the item's
    /// simple tips.
    /// </summary>
    void SetReward(Transform item, ActivityData.ActivityReward data)
    {
        Image quality = item.Find("Quality").GetComponent<Image>();
        Image icon = item.Find("Icon").GetComponent<Image>();
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(data.item.m_icon, (Sprite sprite) =>
        {
            icon.sprite = sprite;
        }, true);
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(data.item.m_quality), (Sprite sprite) =>
        {
            quality.sprite = sprite;
        }, true);
        UIEventListener.Get(icon.gameObject).OnClick = (g) =>
        {
            UIItemSimpleTips.Show(data.item.m_id);
        };
    }

    public void OnClickAdd(int goodid)
    {
        // Opens the acquisition-ways panel for the given goods id.
        UIFrameWork.UIManager.Instance.ShowUI("ui_get_ways_panel", goodid);
    }

    public void OnClickTianMo()
    {
        UIFrameWork.UIManager.Instance.ShowUI("ui_conquer_demon_reward_panel");
    }

    /// <summary>
    /// Checks run in order, and the first failing one shows its tip and stops: sweep level,
    /// activity unlock level, VIP level, guild membership for sweep 1009, and remaining count. Only
    /// when all pass is the cost computed and a confirmation shown.
    /// </summary>
    void OnClickWipeout()
    {
        if (wipeOutDef != null)
        {
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level < wipeOutDef.m_level)
            {
                Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, string.Format(Util.Helper.GetLanguage(60001318), wipeOutDef.m_level, name.text)); //等级不足
                return;
            }
            if (_def != null)
            {
                if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level < _def.m_level)
                {
                    Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010131)); //未解锁
                }
                else if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.VipLevel < wipeOutDef.m_vipLevel)
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string, int>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(60001322), wipeOutDef.m_vipLevel); //玩家vip等级不足，不可扫荡
                }
                else if (wipeOutDef.m_id == 1009 && !Util.BaseManager<Game.GuildInfoManager>.instance.HasJoinedGuild())
                {
                    Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(462)); //未加入帮派
                }
                else if (_activityItem.already_frequency >= _activityItem.total_frequency)
                {
                    Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(8180184)); //次数满
                }
                else
                {
                    // m_costs is read as "goodsId,count". With m_isMore 1, the count is multiplied
                    // by the remaining times, e.g. "2001,3" with 5 total and 2 used gives 3 × 3 =
                    // 9.
                    var strs = wipeOutDef.m_costs.Split(',');
                         int id;
                    int.TryParse(strs[0], out id);
                    int count;
                    int.TryParse(strs[1], out count);
                    GoodsDef goodsGroup = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(id);
                    if (wipeOutDef.m_isMore==1)
                    {
                        count = count*(_activityItem.total_frequency - _activityItem.already_frequency);
                    }
                    // The confirm callback ignores its status argument; it sends the sweep request
                    // and closes the popup.
                    UI.UITipsPanel.DoSimple(string.Format(Util.Helper.GetLanguage(60001319), count + goodsGroup.m_name, name.text), true, (bool status) =>
                    {
                        Util.BaseManager<Game.TasksManager>.instance.RequestWipeOut(wipeOutDef.m_id);
                        this.gameObject.SetActive(false);
                    }, null, false, string.Empty, string.Empty);
                }
            }
        }
    }
}
