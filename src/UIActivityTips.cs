/*
 * Shows a tips panel for one activity, with its icon, name, level, descriptions, point and stamina
 * values, a reward grid and an optional go button. PreShow unpacks the activity definition and
 * callback from its first argument and passes them to Show. For three activity ids, Show reveals
 * an extra section and requests its data. The answers come back through the event handlers
 * registered in Awake, which fill in the counts or run a one-second countdown. SetGOButton moves
 * and resizes the panel depending on whether a callback was given, using the position and height
 * cached in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using Game;
using Util;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UIFrameWork;
using Util.Resources;

public class UIActivityTips : UIBase
{
    GameObject close;
    GameObject xianMo;
    GameObject juLing;
    GameObject btnTianMo;
    Button btnAdd;
    Image icon;
    Text name;
    Text level;
    Text desc1;
    Text desc2;
    Text desc3;
    Text desc4; //当前刷新的妖王数量
    Text desc5; //当前剩余的爆棚数量
    Text activeValue;
    Text tiliValue;
    Text julingDanTime; //距离每日礼包刷新剩余时间
    Transform grid;
    GameObject go;
    /// <summary>
    /// Anchored y and height as laid out in the scene, read once in Awake. SetGOButton offsets from
    /// these values, so repeated calls do not accumulate.
    /// </summary>
    float Y;
    float HEIGHT;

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
        tiliValue = UITools.RecursionSearch(transform, "TiliValue").GetComponent<Text>(); ;
        grid = UITools.RecursionSearch(transform, "Grid");

        go = UITools.RecursionSearch(transform, "Go").gameObject;
        Y = GetComponent<RectTransform>().anchoredPosition.y;
        HEIGHT = GetComponent<RectTransform>().sizeDelta.y;
        GameEventManager.instance.AddEvent<XianMoJieInfoResponse>(GameEventEnum.Update_XianMoJieInfo, UpdateXianMoJieInfo);
        GameEventManager.instance.AddEvent<JuLingPillTimeResponse>(GameEventEnum.Update_JuLingPillTime, UpdateJuLingPillTime);
    }
    /// <summary>
    /// Each step shows the value, waits one second, then starts a new coroutine with one second
    /// less. A countdown of 3 shows formatted 3, 2, 1 and 0 seconds and then clears the text.
    /// </summary>
    IEnumerator CountDown(int duration)
    {
        julingDanTime.text = Util.TimeHelper.SecondToHour(duration);
        yield return new WaitForSeconds(1f);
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
    /// 更新时间
    /// </summary>
    /// <param name="msg"></param>
    void UpdateJuLingPillTime(JuLingPillTimeResponse msg)
    {
        if (msg.endTime == 0)
        {
            julingDanTime.text = string.Empty;
        }
        else
        {
            // The end time is taken as the countdown duration. Zero clears the text above, and a
            // negative value changes nothing.
            int time = (int)msg.endTime;

            if (time > 0)
            {
                // Stopping all coroutines first ends any chain started by an earlier response, so
                // only one countdown writes to the text.
                StopAllCoroutines();
                StartCoroutine(CountDown(time));
            }
        }
    }
    void UpdateXianMoJieInfo(ProtoMessage.XianMoJieInfoResponse msg)
    {
        // Reveals the section whenever a response arrives, whichever activity is currently shown.
        xianMo.SetActive(true);
        desc4.text = msg.xianMoCount.ToString();
        desc5.text = msg.blastCount.ToString();
    }

    void Start()
    {
        UIEventListener.Get(close).OnClick = (GameObject go) =>
        {
            this.gameObject.SetActive(false);
        };
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        UIActivityTipsData data = _args[0] as UIActivityTipsData;
        ActivityDef def = data.def;
        System.Action<GameObject> onClick = data.onClick;
        Show(def, onClick);
    }

    public void Show(ActivityDef def, System.Action<GameObject> onClick)
    {
        ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (sprite) =>
        {
            icon.sprite = sprite;
        });


        // All three special sections are hidden first so one left over from a previous activity
        // does not stay visible; at most one is then shown, chosen by id.
        btnTianMo.SetActive(false);
        juLing.SetActive(false);
        xianMo.SetActive(false);
        if (def.m_id == 1013)
        {
            xianMo.SetActive(true);
            BaseManager<MapInstanceData>.instance.ReqXianMoJieInfo();
        }
        else if (def.m_id == 1026)
        {
            juLing.SetActive(true);
            BaseManager<MapInstanceData>.instance.ReqJuLingPillTime();
        }
        else if (def.m_id == 1029)
        {
            btnTianMo.SetActive(true);
        }

        name.text = def.m_name;
        level.text = string.Format(Util.Helper.GetLanguage(50010151), def.m_level);
        desc1.text = def.m_des_status;
        desc2.text = def.m_des_time;
        LanguageDef languageDef = Util.SingleInstance.SingleInstance<LanguageDefManager>.Instance.GetDataByID(def.m_detail_describe);
        // Falls back to showing the id itself as text when no language entry exists.
        desc3.text = languageDef != null ? languageDef.m_chinese : def.m_detail_describe.ToString();
        // Takes the third comma-separated field, so "a,b,5" shows 5. Both strings need at least
        // three fields.
        activeValue.text = def.m_point_award.Split(',')[2];
        tiliValue.text = def.m_tili.Split(',')[2];

        List<ActivityData.ActivityReward> list = BaseManager<ActivityData>.Instance.GetReward(def.m_reward);
        int index = 0;
        foreach (ActivityData.ActivityReward reward in list)
        {
            var item = UITools.InstantiateChild(index, grid);
            item.gameObject.SetActive(true);
            SetReward(item, reward);
            index++;
        }
        // Grid children from the first unused index onward are hidden, so rewards from a
        // previously shown activity do not remain.
        for (int i = index; i < grid.childCount; i++)
        {
            grid.GetChild(i).gameObject.SetActive(false);
        }

        SetGOButton(onClick);
    }
    void SetGOButton(System.Action<GameObject> onClick)
    {
        go.SetActive(onClick != null);
        RectTransform rt = GetComponent<RectTransform>();
        if (!go.activeSelf)
        {
            Vector3 pos = rt.anchoredPosition3D;
            pos.y = Y;
            rt.anchoredPosition3D = pos;
            Vector2 s = rt.sizeDelta;
            s.y = HEIGHT;
            rt.sizeDelta = s;
        }
        else
        {
            Vector3 pos = rt.anchoredPosition3D;
            // With a callback, the panel is raised by 30 and made 40 taller. With Y = 100 and
            // HEIGHT = 300 it becomes 130 and 340; without a callback it returns to 100 and 300.
            pos.y = Y + 30;
            rt.anchoredPosition3D = pos;
            Vector2 s = rt.sizeDelta;
            s.y = HEIGHT + 40;
            rt.sizeDelta = s;
            // Assigning with = drops handlers left by an earlier Show before the close handler is
            // added. The button then runs the callback once and hides the panel.
            UIEventListener.Get(go).OnClick = onClick;
            UIEventListener.Get(go).OnClick += (GameObject go) =>
            {
                this.gameObject.SetActive(false);
            };
        }
    }

    void SetReward(Transform item, ActivityData.ActivityReward data)
    {
        Image quality = item.Find("Quality").GetComponent<Image>();
        Image icon = item.Find("Icon").GetComponent<Image>();
        ResourceManager.Instance.LoadSpriteAsset(data.item.m_icon, (sprite) =>
        {
            icon.sprite = sprite;
        });
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(data.item.m_quality), (sprite) =>
        {
            quality.sprite = sprite;
        });

        // Tapping a reward icon opens the simple item tips for that item's id.
        UIEventListener.Get(icon.gameObject).OnClick = (GameObject g) =>
        {
            UIItemSimpleTips.Show(data.item.m_id);
        };
    }

    public void OnClickAdd(int goodid)
    {
        UIManager.Instance.ShowUI("ui_get_ways_panel", goodid);
    }

    public void OnClickTianMo()
    {
        UIManager.Instance.ShowUI("ui_conquer_demon_reward_panel");
    }
}
