/*
 * Drives a screen for retrieving missed rewards: a list of award rows plus an offline-experience
 * block with a free button and a paid button. Each time the component is enabled, and each time
 * the AwardBack game event fires, RestInit rereads currencies and the manager's show list, updates
 * the experience block and rebuilds the rows. Row and block buttons call back here, where the
 * player's currency is checked before a retrieve request goes to AwardBackManager with mode 1 for
 * the vitality or free path and 2 for the paid path. While the component is active, a coroutine
 * refreshes row countdowns every second.
 */
using System.Collections;
using System.Collections.Generic;
using Game;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Resources;

public class AwardBack : MonoBehaviour
{
    private VerticalLayoutGroup VerticalLayoutGroup;
    private BackAwardItem ItemPfab;

    /// <summary>
    /// Rows that are active and bound for the current show list; the countdown coroutine iterates
    /// this list.
    /// </summary>
    private List<BackAwardItem> pool;

    private OffLineExpModule ExpModule;
    /// <summary>
    /// Currency id and amount for the paid experience claim, filled by GetExpYuanBaoNeed on each
    /// refresh and reused when the paid button is clicked.
    /// </summary>
    private int ExpYuanBaoId;
    private long ExpYuanBaoNeed;

    private GameObject NoneHint;

    public List<Sprite> ButtonIcon;

    class OffLineExpModule
    {
        private GameObject root;
        private Button FreeBtn;
        private Button YuanBaoBtn;
        private Image FreeIcon;
        private Image YuanBaoIcon;
        private Text YuanBaoNum;
        private GameObject FreeRed;
        private GameObject YuanBaoRed;

        private UnityAction FreeCallBack;
        private UnityAction YuanBaoCallBack;

        private List<Sprite> ButtonIcon;

        /// <summary>
        /// Looks up both buttons and their child parts by name, then wires each click once to
        /// whichever callback InitData last stored, so later refreshes swap callbacks without
        /// adding listeners.
        /// </summary>
        public OffLineExpModule(GameObject _root, List<Sprite> _ButtonIcon)
        {
            root = _root;
            ButtonIcon = _ButtonIcon;
            FreeBtn = UITools.RecursionSearch(root.transform, "FreeBtn").GetComponent<Button>();
            YuanBaoBtn = UITools.RecursionSearch(root.transform, "YuanBaoBtn").GetComponent<Button>();
            FreeIcon = FreeBtn.GetComponent<Image>();
            YuanBaoIcon = YuanBaoBtn.GetComponent<Image>();
            YuanBaoNum = UITools.RecursionSearch(YuanBaoBtn.transform, "Name").GetComponent<Text>();
            FreeRed = UITools.RecursionSearch(FreeBtn.transform, "Red").gameObject;
            YuanBaoRed = UITools.RecursionSearch(YuanBaoBtn.transform, "Red").gameObject;

            FreeBtn.onClick.AddListener(delegate
            {
                if (FreeCallBack == null)
                    return;
                FreeCallBack();
            });

            YuanBaoBtn.onClick.AddListener(delegate
            {
                if (YuanBaoCallBack == null)
                    return;
                YuanBaoCallBack();
            });
        }

        public void InitData(long _Exp, long _YuanBaoNeed, long _CurrentBaoNum, UnityAction _FreeCallBack, UnityAction _YuanBaoCallBack)
        {
            // ButtonIcon must hold at least two sprites: index 0 when there is experience to
            // claim, index 1 otherwise.
            FreeIcon.sprite = _Exp > 0 ? ButtonIcon[0] : ButtonIcon[1];
            YuanBaoIcon.sprite = _Exp > 0 ? ButtonIcon[0] : ButtonIcon[1];
            YuanBaoNum.text = _YuanBaoNeed.ToString();
            FreeRed.SetActive(_Exp > 0);
            // The paid red dot shows only when there is experience and the held currency covers
            // the cost, e.g. need 100 with 120 held shows it, while 80 held hides it.
            YuanBaoRed.SetActive(_Exp > 0 && !(_CurrentBaoNum < _YuanBaoNeed));

            FreeCallBack = _FreeCallBack;
            YuanBaoCallBack = _YuanBaoCallBack;

            // Disabling the Button component rather than the object keeps the button visible but
            // stops it reacting when there is no experience.
            FreeBtn.enabled = _Exp > 0;
            YuanBaoBtn.enabled = _Exp > 0;
        }
    }

    #region 初始化

    void Awake()
    {
        VerticalLayoutGroup = UITools.RecursionSearch(transform, "ScrollView").GetComponent<VerticalLayoutGroup>();
        ItemPfab = UITools.RecursionSearch(transform, "AwardItem").GetComponent<BackAwardItem>();

        pool = new List<BackAwardItem>();

        GameObject ExpObj = UITools.RecursionSearch(transform, "OfflineExp").gameObject;
        ExpModule = new OffLineExpModule(ExpObj, ButtonIcon);

        NoneHint = UITools.RecursionSearch(transform, "NoneHint").gameObject;
    }

    /// <summary>
    /// Subscribes before the first refresh, so later AwardBack events redraw the screen while it
    /// stays enabled.
    /// </summary>
    void OnEnable()
    {
        GameEventManager.instance.AddEvent(GameEventEnum.AwardBack, RestInit);
        RestInit();
    }

    /// <summary>
    /// Stops the countdown loop and unsubscribes, so a hidden screen neither ticks nor refreshes,
    /// and closes any award tip panel opened from a row.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
        GameEventManager.instance.RemoveEvent(GameEventEnum.AwardBack, RestInit);
        UIManager.Instance.HideUI("ui_BackAwardTipPanel", false);
    }

    void RestInit()
    {
        long Vitality = Util.BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.ActiveValue);
        GetExpYuanBaoNeed(out ExpYuanBaoId, out ExpYuanBaoNeed);
        long YuanBao = Util.BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ExpYuanBaoId);
        ExpModule.InitData(BaseManager<AwardBackManager>.instance.OffLineExp, ExpYuanBaoNeed, YuanBao, OnFreeExpClick, OnYuanBaoExpClick);
        InitItem(BaseManager<AwardBackManager>.instance.GetShowList(), Vitality, YuanBao);
        // The empty-state hint shows only when the manager returns no rows.
        NoneHint.SetActive(BaseManager<AwardBackManager>.instance.GetShowList().Count <= 0);

        //点的
        GameEventManager.Instance.OnEvent(GameEventEnum.UpdatePoint, ProtoMessage.TrackPointType.C_AwardBack);
    }

    /// <summary>
    /// 获取领取经验费用
    /// </summary>
    void GetExpYuanBaoNeed(out int needId, out long needValue)
    {
        // Defaults of 0 remain when the config entry is missing or no level range matches the
        // character's level.
        needId = 0;
        needValue = 0;
        GlobalDef def = GlobalDefManager.instance.GetDataByID(175);
        if (def != null)
        {
            // Parses entries separated by ';', each shaped "min-max@id,amount"; e.g. "1-50@3,100"
            // at level 20 yields id 3 and amount 100, and the first matching range wins.
            string[] value = def.m_value.Split(';');
            for (int i = 0; i < value.Length; i++)
            {
                string[] v1 = value[i].Split('@');
                string[] v2 = v1[0].Split('-');
                int _minLevel;
                int.TryParse(v2[0], out _minLevel);
                int _maxLevel;
                int.TryParse(v2[1], out _maxLevel);
                if (MainCharacterBase.instance.mInfo.Level >= _minLevel && MainCharacterBase.instance.mInfo.Level <= _maxLevel)
                {
                    string[] v3 = v1[1].Split(',');
                    int.TryParse(v3[0], out needId);
                    long.TryParse(v3[1], out needValue);
                    return;
                }
            }
        }
    }

    void OnFreeExpClick()
    {
        if (BaseManager<AwardBackManager>.instance.OffLineExp <= 0)
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010492));
            return;
        }
        // Mode 1 asks for the free experience claim; the only check made here is that some offline
        // experience exists.
        BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveExpRequest(1);
    }

    void OnYuanBaoExpClick()
    {
        if (BaseManager<AwardBackManager>.instance.OffLineExp <= 0)
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010492));
            return;
        }
        long YuanBao = Util.BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ExpYuanBaoId);
        // When the cost currency runs short but Ingot can cover the rest, the player confirms the
        // shortfall first: need 100 with 60 held and 50 Ingot shows 40 in the prompt; with 30
        // Ingot the total of 90 falls short and the VIP tip opens instead.
        if (YuanBao < ExpYuanBaoNeed)
        {
            long Ingot = Util.BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.Ingot);
            if (YuanBao + Ingot < ExpYuanBaoNeed)
            {
                OpenVipTip();
                return;
            }
            string sDsc = string.Format(Helper.GetLanguage(60001117), ExpYuanBaoNeed - YuanBao);
            UITipsPanel.DoSimple(sDsc, true, delegate
            {
                BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveExpRequest(2);
            });
        }
        else
        {
            BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveExpRequest(2);
        }
    }

    void InitItem(List<ProtoMessage.OffLineRetrieve> _Awards, long _Vitality, long _YuanBao)
    {
        // Clears the pool and stops the old countdown so that only one loop runs, over the new set
        // of rows.
        pool.Clear();
        StopAllCoroutines();

        // Existing rows, inactive ones included, are reused in hierarchy order; rows beyond the
        // award count are hidden, and missing rows are cloned from the template row.
        BackAwardItem[] ItemsInScrollView = VerticalLayoutGroup.GetComponentsInChildren<BackAwardItem>(true);
        if (ItemsInScrollView.Length > _Awards.Count)
        {
            for (int i = _Awards.Count; i < ItemsInScrollView.Length; i++)
            {
                ItemsInScrollView[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < _Awards.Count; i++)
        {
            BackAwardItem _Item;
            if (i < ItemsInScrollView.Length)
            {
                _Item = ItemsInScrollView[i];
            }
            else
            {
                _Item = Instantiate(ItemPfab);
                Helper.AddChild(VerticalLayoutGroup.transform, _Item.transform);
            }
            _Item.gameObject.SetActive(true);
            _Item.UpdateUI(_Awards[i], _Vitality, _YuanBao, OnVitalityBtnClick, OnYuanBaoBtnClick, OnLookAwardClick);
            pool.Add(_Item);
        }

        // Restarts the per-second countdown over exactly the rows bound above.
        StartCoroutine(ItemsCountDown(pool));
    }

    IEnumerator ItemsCountDown(List<BackAwardItem> _Items)
    {
        while (true)
        {
            foreach (var item in _Items)
            {
                // Rows with modelId -1 are the aggregate "retrieve all" entry and get no
                // countdown; the server time is multiplied by 1000 before it is compared with each
                // row's endTime.
                if (item.Data.modelId != -1)
                {
                    item.CountDown(TimeHelper.GetServerUnixTime() * 1000);
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    void OnVitalityBtnClick(BackAwardItem _Item)
    {
        long Vitality = Util.BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.ActiveValue);
        // VitalityNeed is long.MaxValue for rows whose config failed to parse, so this check
        // always stops them with a tip.
        if (Vitality < _Item.VitalityNeed)
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010493));
            return;
        }
        // The aggregate row sends a retrieve-all request; other rows send a request for their own
        // id.
        if (_Item.Data.modelId == -1)
        {
            BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveRewardAllRequest(1);
        }
        else
        {
            BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveRewardRequest(_Item.Data.id, 1);
        }
    }

    void OnYuanBaoBtnClick(BackAwardItem _Item)
    {
        long YuanBao = Util.BaseManager<CurrencyManager>.Instance.GetCurrencyByType(_Item.YuanBaoId);
        // Follows the same shortfall rules as the paid experience claim, using the row's own
        // currency id and cost.
        if (YuanBao < _Item.YuanBaoNeed)
        {
            long Ingot = Util.BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.Ingot);
            if (YuanBao + Ingot < _Item.YuanBaoNeed)
            {
                OpenVipTip();
                return;
            }
            string sDsc = string.Format(Helper.GetLanguage(60001117), _Item.YuanBaoNeed - YuanBao);
            UITipsPanel.DoSimple(sDsc, true, delegate
            {
                if (_Item.Data.modelId == -1)
                {
                    BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveRewardAllRequest(2);
                }
                else
                {
                    BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveRewardRequest(_Item.Data.id, 2);
                }
            });
        }
        else
        {
            if (_Item.Data.modelId == -1)
            {
                BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveRewardAllRequest(2);
            }
            else
            {
                BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveRewardRequest(_Item.Data.id, 2);
            }
        }
    }

    void OnLookAwardClick(BackAwardItem _Item)
    {
        UIManager.Instance.ShowUI("ui_BackAwardTipPanel", _Item);
    }

    void OpenVipTip()
    {
        // The confirm action opens the VIP panel whatever bool it receives; the cancel action does
        // nothing.
        System.Action<bool> action1 = delegate (bool bol)
        {
            UIManager.Instance.ShowUI("ui_vip_panel", 0);
        };
        System.Action action2 = delegate ()
        {

        };
        UIManager.Instance.ShowUI("ui_tips_panel", 1, Helper.GetLanguage(50010480), action1, action2, false, Helper.GetLanguage(60000062), Helper.GetLanguage(60000080));
    }

    #endregion

}
