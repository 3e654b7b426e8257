/*
 * Drives the double-welfare panel: a row of toggles, each paired with an entry of
 * WelfareManager.Instance.ar.award, plus reset, claim, go-to and help buttons. On enable it
 * subscribes to the reset, award-refresh and claim events, then Refresh paints each row's lock,
 * double badge and red dot along with the reset cost, and SelectActivity turns on the current
 * double activity's toggle. Each toggle change runs OnClickActivityList, which stores curAward and
 * curDef and sets the reward grid, buttons and status text for that award's status. The reset
 * event first plays a highlight that steps around the toggles, then repaints. The go-to button
 * resolves a configured function string through SetFunction, which opens a UI, walks to an NPC,
 * transfers to a map or opens an instance panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using ProtoMessage;

using Game;

using UnityEngine;
using Vector3 = UnityEngine.Vector3;

using UnityEngine.UI;

using UI;

using UIFrameWork;

using Util.Resources;

using Util;

using Util.SingleInstance;


/// <summary>
/// 双倍福利
/// </summary>
public class DoubleWelfare : MonoBehaviour
{
    /// <summary>
    /// Toggle order must match ar.award: Refresh pairs them by list index and OnClickActivityList
    /// by sibling index. Each toggle needs a DoubleActivityRow and the children #Select, #Lock,
    /// #LockText, #DoubleImg and #Red.
    /// </summary>
    [SerializeField]
    List<Toggle> mActivityList;
    [SerializeField]
    Button mBtnHelper;
    [SerializeField]
    GameObject mContent;

    /// <summary>
    /// Template that RefreshAward clones into mContent when there are more reward goods than
    /// existing children. Awake hides it, and its bound click handler does nothing.
    /// </summary>
    [SerializeField]
    Button mGridItem;
    [SerializeField]
    Button mBtnReset;
    /// <summary>
    /// Shows the amount of the next reset's cost item, written at the end of Refresh.
    /// </summary>
    [SerializeField]
    Text mConsumeTxT;
    [SerializeField]
    Image mConsumeItem;
    [SerializeField]
    Button mBtnGet;
    [SerializeField]
    Button mBtnLeaveFor;
    [SerializeField]
    Image mAlreadyGet;
    [SerializeField]
    Text mComplete;
    /// <summary>
    /// Award entry of the selected toggle, taken from ar.award. RefreshAward and OnClickGO read it,
    /// so OnClickActivityList must set it before they run.
    /// </summary>
    [HideInInspector]
    public Award curAward;

    //转动时间
    public float speedZhuan = 0.1f;

    [HideInInspector]
    public int activityGlobal = 141;
    /// <summary>
    /// Cost of the next reset. Refresh fills it from the table row covering ar.resetNum, and
    /// OnClickBtnReset reads it. If no row matches, it keeps its last value, which starts at 0.
    /// </summary>
    int costsItemId;
    int costsItemNum;
    bool isSimulatedClick;
    /// <summary>
    /// Activity definition used by the go-to path. It is set on toggle selection or by
    /// ShowExplainActivityTop, and OnClickGO looks it up from curAward if it is still null.
    /// </summary>
    ActivityDef curDef;

    #region 顶部自带的函数
    //初始化UI 绑定事件
    public void InitUI()
    {
        for (int i = 0; i < mActivityList.Count; i++)
        {
            // Copied into a loop-local variable so each lambda captures its own toggle instead of
            // the shared loop index.
            Toggle mCurObj = mActivityList[i];
            // The listener ignores its bool argument and OnClickActivityList reads isOn itself. A
            // programmatic Invoke therefore renders the toggle's current state, whatever value it
            // passes.
            mActivityList[i].onValueChanged.AddListener((a) =>
            {
                OnClickActivityList(mCurObj);
            });
        }
        mBtnHelper.onClick.AddListener(() =>
        {
            OnClickBtnHelper(mBtnHelper);
        });
        mGridItem.onClick.AddListener(() =>
        {
        });
        mBtnReset.onClick.AddListener(() =>
        {
            OnClickBtnReset(mBtnReset);
        });

        mBtnGet.onClick.AddListener(() =>
        {
            OnClickBtnGet(mBtnGet);
        });

        mBtnLeaveFor.onClick.AddListener(() =>
        {
            OnClickBtnLeaveFor(mBtnLeaveFor);
        });

    }

    /// <summary>
    /// Binds the buttons once and hides the claim button, claimed mark, status text and grid
    /// template until a toggle selection decides what to show.
    /// </summary>
    void Awake()
    {
        InitUI();
        string values = SingleInstance<GlobalDefManager>.instance.GetDataByID(activityGlobal).m_value;
        mAlreadyGet.gameObject.SetActive(false);
        mBtnGet.gameObject.SetActive(false);
        mComplete.gameObject.SetActive(false);
        mGridItem.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Subscribes before the first paint so events raised while the panel is open reach it.
        // OnDisable removes the same three handlers.
        GameEventManager.Instance.AddEvent(GameEventEnum.DoubleWelfareReset, OnReset);
        GameEventManager.Instance.AddEvent(GameEventEnum.DoubleWelfareAwardRefresh, OnRefreshAward);
        GameEventManager.Instance.AddEvent(GameEventEnum.DoubleWelfareGetAward, OnGetAward);
        // Refresh runs before SelectActivity because it can change award statuses (open rows at 0
        // become 1), and the selection handler branches on those statuses.
        Refresh();
        SelectActivity();
    }
    /// <summary>
    /// 选中
    /// </summary>
    void SelectActivity()
    {
        int actIndex = 0;
        // Gives the index of the current double activity, or -1, in which case the first toggle is
        // chosen.
        WelfareManager.Instance.GetCurDoubleActivty(out actIndex);
        if (actIndex == -1)
        {
            actIndex = 0;
        }
        // Clears every toggle so only actIndex ends up on. The explicit Invoke runs the handler
        // even when isOn already had the assigned value, because the setter fires only on a
        // change.
        for (int i = 0; i < mActivityList.Count; i++)
        {
            // isSimulatedClick is raised around each programmatic Invoke so OnClickActivityList
            // skips the player-only branch (the locked-activity tip); it must be reset to false
            // after each call or real clicks would be silenced.
            isSimulatedClick = true;
            mActivityList[i].isOn = false;
            mActivityList[i].onValueChanged.Invoke(false);
            isSimulatedClick = false;
        }

        isSimulatedClick = true;
        // actIndex must be below mActivityList.Count for this indexing to work.
        mActivityList[actIndex].isOn = true;
        mActivityList[actIndex].onValueChanged.Invoke(true);
        isSimulatedClick = false;
    }


    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.DoubleWelfareReset, OnReset);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.DoubleWelfareAwardRefresh, OnRefreshAward);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.DoubleWelfareGetAward, OnGetAward);
    }
    #endregion


    #region 游戏事件

    /// <summary>
    /// Number of steps the reset highlight moves, set by OnReset.
    /// </summary>
    int size;
    //重置
    void OnReset()
    {
        // Random.Range with int bounds excludes the upper bound, so size is either 10 or 15.
        size = 5 * UnityEngine.Random.Range(2, 4);
        StopCoroutine(StartIEnumerator());
        StartCoroutine(StartIEnumerator());
    }

    /// <summary>
    /// Moves the #Select highlight one toggle every speedZhuan seconds, wrapping at the end of the
    /// list, and leaves it on the toggle reached after size steps. With size 10, five toggles and
    /// 0.1s, it lights 11 toggles over 1.1s and stops on index 0 (10 mod 5). It then shows a tip
    /// and repaints through Refresh and SelectActivity, which replace the landing highlight with
    /// the real selection.
    /// </summary>
    IEnumerator StartIEnumerator()
    {
        int runCount = 0;
        int runIndex = 0;
        while (runCount <= size)
        {
            Toggle go = mActivityList[runIndex];
            Transform select = go.transform.Find("#Select");
            select.gameObject.SetActive(true);

            yield return new WaitForSeconds(speedZhuan);

            // The check comes after the wait and before hiding, so the last toggle stays lit.
            if (runCount == size)
            {
                break;
            }

            select.gameObject.SetActive(false);

            runIndex++;
            if (runIndex >= mActivityList.Count)
            {
                runIndex = 0;
            }
            runCount++;
        }


        // The tip text depends only on whether resetNum equals 1.
        if (WelfareManager.Instance.ar.resetNum == 1)
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010498));
        }
        else
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010499));

        }

        Refresh();
        SelectActivity();
    }
    //刷新已完成
    void OnRefreshAward()
    {
        Refresh();
    }
    //请求领取
    void OnGetAward()
    {
        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(8180142));
        Refresh();
        //刷新领取界面
        //刷新UI
        for (int i = 0; i < mActivityList.Count; i++)
        {
            if (mActivityList[i].isOn)
            {
                isSimulatedClick = true;
                // The passed bool is ignored by the bound listener. OnClickActivityList checks
                // isOn, which is true here, so the full selected branch runs for any index.
                mActivityList[i].onValueChanged.Invoke(i == 0 ? true : false);
                isSimulatedClick = false;
            }
        }
    }
    #endregion

    #region 属性方法
    /// <summary>
    /// 各种数据
    /// </summary>
    void Refresh()
    {
        // The reset button label starts as 50010500 and switches to 50010501 when ar.activityId is
        // 0.
        Text BtdTxt = mBtnReset.GetComponentInChildren<Text>();
        BtdTxt.text = Helper.GetLanguage(50010500);
        AwardDoubleListResponse ar = WelfareManager.Instance.ar;
        // With no server response, nothing else is painted, including the reset cost.
        if (ar == null)
        {
            return;
        }
        if (ar.activityId == 0)
        {
            BtdTxt.text = Helper.GetLanguage(50010501);
        }
        // Rows pair with toggles by index, so ar.award must not hold more entries than
        // mActivityList.
        for (int i = 0; i < ar.award.Count; i++)
        {
            Award cur = ar.award[i];
            GameObject obj = mActivityList[i].gameObject;
            // Any row in status 3 disables the claim button for the whole panel.
            if (cur.status == 3)
            {
                mBtnGet.interactable = false;
                BtdTxt.text = Helper.GetLanguage(50010500);
            }
            DoubleActivityRow widget = obj.GetComponent<DoubleActivityRow>();
            var def = SingleInstance<ActivityDefManager>.Instance.GetDataByID(cur.activityId);
            // m_function is comma-separated. Elements after the first are read as map instance
            // IDs, and any that fail to parse are skipped.
            string[] values = def.m_function.Split(',');
            List<int> mapIDs = new List<int>();
            for (int j = 1; j < values.Length; j++)
            {
                int id = 0;
                if (int.TryParse(values[j],out id))
                {
                    mapIDs.Add(id);
                }
            }
            // lv becomes the lowest m_min_level among the listed maps that exist. For maps at
            // levels 40 and 30, lv is 30, so a level-35 character sees the row open.
            int lv = -1;
            for (int j = 0; j < mapIDs.Count; j++)
            {
                MapinstanceDef mapDef = SingleInstance<MapinstanceDefManager>.Instance.GetDataByID(mapIDs[j]);
                if (mapDef == null)
                {
                    continue;
                }
                if (lv == -1 || lv > mapDef.m_min_level)
                {
                    lv = mapDef.m_min_level;
                }
            }
            bool isOpen = false;
            // When no listed map resolves, the activity's own m_level is the threshold.
            if (mapIDs.Count == 0 || lv == -1)
            {
                isOpen = def.m_level <= MainCharacterBase.instance.mInfo.Level;
            }
            else
            {
                isOpen = lv <= MainCharacterBase.instance.mInfo.Level;
            }
            widget.Refresh(def);
            // These child names must exist on each toggle, because the results are used without
            // null checks.
            Transform lockT = obj.transform.Find("#Lock");
            Transform lockTxt = obj.transform.Find("#LockText");
            Transform doubleImg = obj.transform.Find("#DoubleImg");
            Transform red = obj.transform.Find("#Red");
            lockT.gameObject.SetActive(false);
            lockTxt.gameObject.SetActive(false);
            doubleImg.gameObject.SetActive(false);
            Transform select = obj.transform.Find("#Select");

            Toggle tt = obj.GetComponent<Toggle>();

            if (tt.isOn)
            {
                select.gameObject.SetActive(true);
            }
            else
            {
                select.gameObject.SetActive(false);
            }

            if (cur.activityId == WelfareManager.Instance.doubleActivityId)
            {
                doubleImg.gameObject.SetActive(true);
            }

            // The isOpen branch below sets the lock state last, so it decides what finally shows.
            if (cur.status == 0)
            {
                lockT.gameObject.SetActive(true);
                lockTxt.gameObject.SetActive(true);
            }
            if (!isOpen)
            {
                lockT.gameObject.SetActive(true);
                lockTxt.gameObject.SetActive(true);
            }
            else
            {
                lockT.gameObject.SetActive(false);
                lockTxt.gameObject.SetActive(false);
                // An open row still at status 0 is set to 1 on the award object, and later
                // selection handling sees that change.
                if (cur.status == 0)
                {
                    //设置为双倍中的活动 已完成
                    cur.status = 1;
                }
            }


            Award_doubleDef awardDef = SingleInstance<Award_doubleDefManager>.Instance.GetDataByID(cur.activityId);
            if (awardDef == null)
            {
                Debug.Log("没有查出双倍表的数据:" + cur.activityId);
                // return leaves Refresh entirely, so later rows and the reset cost are not painted
                // once a row lacks a double-table entry.
                return;
            }
            // The red dot appears only for the double activity in status 2 whose addNum equals
            // m_award_add_num, the same case in which the claim button is offered.
            bool isMax = awardDef.m_award_add_num == cur.addNum;
            if (cur.status == 2 && cur.activityId == WelfareManager.Instance.doubleActivityId && isMax)
            {
                red.gameObject.SetActive(true);
            }
            else {
                red.gameObject.SetActive(false);
            }



        }

        int costId = 0;
        Dictionary<int, Award_double_resetDef> table
            = SingleInstance<Award_double_resetDefManager>.Instance.data;
        // Takes the first enumerated row whose inclusive m_times_start..m_times_end range covers
        // resetNum, and reads m_costs as item ID then amount. For resetNum 2 and a row 1..3 with
        // costs 5,20, the next reset needs 20 of item 5.
        foreach (var item in table)
        {
            if (ar.resetNum >= item.Value.m_times_start &&
                ar.resetNum <= item.Value.m_times_end)
            {
                string[] cost = item.Value.m_costs.Split(',');
                int.TryParse(cost[0], out costsItemId);
                int.TryParse(cost[1], out costsItemNum);
                break;
            }
        }

        // If no row matched, the icon and amount come from the previous cost values.
        var goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(costsItemId);
        SingleInstance<ResourceManager>.Instance.
            LoadSpriteAsset(goodsDef.m_icon, (x) => { mConsumeItem.sprite = x; }, true);
        mConsumeTxT.text = costsItemNum.ToString();
    }

   /// <summary>
   /// Fills mContent with one slot per good in curAward.awardGoods, reusing existing children,
   /// cloning mGridItem for extras and hiding leftovers. With 3 children and 5 goods it clones 2;
   /// with 5 children and 3 goods it hides the last 2.
   /// </summary>
   void RefreshAward()
    {
        int count = 0;
        int containerCount = mContent.transform.childCount;
        int specCount = curAward.awardGoods.Count;
        if (specCount > containerCount)
        {
            count = specCount;
        }
        else
        {
            count = containerCount;
        }
        for (int i = 0; i < count; i++)
        {
            GameObject item = null;
            if (i < containerCount)
            {
                item = mContent.transform.GetChild(i).gameObject;
            }
            else
            {
                // Clones start from the hidden template and are activated below once they receive
                // a good.
                item = GameObject.Instantiate(mGridItem.gameObject);
                item.transform.SetParent(mContent.transform);
                item.transform.localScale = Vector3.one;
                item.transform.position = Vector3.zero;
            }

            if (i >= curAward.awardGoods.Count)
            {
                item.gameObject.SetActive(false);
                continue;
            }
            int id = curAward.awardGoods[i].modelId;
            item.gameObject.SetActive(true);
            //设置数据
            var itemIcon = item.transform.Find("ItemIcon").GetComponent<Image>();
            Text num = item.transform.Find("ItemNum").GetComponent<Text>();
            Transform hasGet = item.transform.Find("black");
            Transform getIcon = item.transform.Find("gou");
            Image border = item.GetComponent<Image>();
            // Both marks show only when this award is the double activity and the response says
            // the reward was taken.
            bool isOk = (WelfareManager.Instance.doubleActivityId == curAward.activityId && WelfareManager.Instance.ar.isGet);
            getIcon.gameObject.SetActive(isOk);
            hasGet.gameObject.SetActive(isOk);
            long getNum = curAward.awardGoods[i].num;
            // Amounts of 10000 or more are divided by 10000 and shown with one decimal plus a
            // localized suffix: 25000 becomes 2.5 followed by that text, while 9999 stays as it
            // is.
            double value = 10000.0f;
            string numStr = getNum.ToString();
            if (getNum >= value)
            {
                double wanNum = getNum / value;
                numStr = string.Format("{0:N1}", wanNum) + Helper.GetLanguage(50010394);
            }
            num.text = numStr;

            string icon = string.Empty;
            GoodsDef goodsData = SingleInstance<GoodsDefManager>.Instance.GetDataByID(id);
            icon = goodsData.m_icon;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(icon, (x) => { itemIcon.sprite = x; }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsData.m_quality), (_sprite) => { border.sprite = _sprite; }, false);
            // The goods ID is stored in the object name so OnClickTips can parse it back. border
            // is the slot's own Image, so this renames the slot itself.
            border.gameObject.name = goodsData.m_id.ToString();
            UIEventListener.Get(border.gameObject).OnClick = OnClickTips;
        }
    }

    /// <summary>
    /// 点击活动列表
    /// </summary>
    /// <param name="go"></param>
    void OnClickActivityList(Toggle go)
    {
        // Only the toggle being turned on renders details; a toggle turning off just hides its
        // highlight.
        if (go.isOn)
        {
            int activityIndex = 0;
            var rectT = go.transform as RectTransform;
            // The award is chosen by sibling index, so each toggle's position under its parent
            // must match its entry in ar.award.
            activityIndex = rectT.GetSiblingIndex();
            AwardDoubleListResponse ar = WelfareManager.Instance.ar;
            if (ar == null)
            {
                return;
            }
            if (activityIndex >= ar.award.Count)
            {
                Debug.Log("没有找到双倍福利的数据");
                return;
            }
            curAward = ar.award[activityIndex];
            curDef = SingleInstance<ActivityDefManager>.Instance.GetDataByID(curAward.activityId);

            bool isDoubleActivyty = curAward.activityId == WelfareManager.Instance.doubleActivityId;
            Award_doubleDef awardDef = SingleInstance<Award_doubleDefManager>.Instance.GetDataByID(curAward.activityId);
            // overTimes is the number of completions still needed. With m_award_add_num 3 and
            // addNum 1 it is 2, which fills the 50010504 text.
            int overTimes = awardDef.m_award_add_num - curAward.addNum;
            // The grid is rebuilt before the status branches below decide whether mContent is
            // visible.
            RefreshAward();
            mBtnGet.gameObject.SetActive(false);
            mAlreadyGet.gameObject.SetActive(false);
            mBtnLeaveFor.gameObject.SetActive(false);
            Text BtdTxt = mBtnReset.GetComponentInChildren<Text>();
            mBtnGet.interactable = true;
            // When doubleActivityId is 0, the reset button gets the 50010501 label and its red
            // dot; otherwise it gets 50010500 with no dot.
            if (WelfareManager.Instance.doubleActivityId == 0)
            {
                BtdTxt.text = Helper.GetLanguage(50010501);
                mBtnReset.transform.Find("Red").gameObject.SetActive(true);
            }
            else

            {
                BtdTxt.text = Helper.GetLanguage(50010500);
                mBtnReset.transform.Find("Red").gameObject.SetActive(false);
            }
            mBtnReset.interactable = true;

            //容错
            if (!ar.isGet && curAward.status == 1 && curAward.addNum == awardDef.m_award_add_num
                && curAward.activityId == WelfareManager.Instance.doubleActivityId)//服务器未通知到领取
            {
                // Treated as status 2 so the claim branch below offers the button.
                curAward.status = 2;
            }
            if (!ar.isGet && curAward.status == 0)
            {
                mComplete.text = Helper.GetLanguage(50010502);
                mComplete.gameObject.SetActive(true);
            }

            if (!ar.isGet)//没有领取完成的情况下
            {
                if (curAward.status == 0 || curAward.status == 0)
                {
                    if (curAward.activityId != WelfareManager.Instance.doubleActivityId)
                    {
                        mComplete.text = Helper.GetLanguage(50010502);
                        mComplete.gameObject.SetActive(true);
                    }
                }
            }

            // Status 1 shows the go-to button and default text. It then chooses what to show by
            // comparing addNum with m_award_add_num and by whether this is the double activity.
            if (curAward.status == 1)
            {
                mComplete.text = Helper.GetLanguage(50010503);
                mComplete.gameObject.SetActive(true);
                mBtnLeaveFor.gameObject.SetActive(true);
                if (isDoubleActivyty && (curAward.addNum == awardDef.m_award_add_num))
                {

                    mContent.gameObject.SetActive(true);
                    mComplete.gameObject.SetActive(false);
                }
                else if (isDoubleActivyty && curAward.addNum != awardDef.m_award_add_num)
                {
                    mComplete.text = string.Format(Helper.GetLanguage(50010504), overTimes);
                    mContent.gameObject.SetActive(false);
                }
                else if (curAward.addNum >= awardDef.m_award_add_num && curAward.awardGoods.Count > 0)
                {
                    mContent.gameObject.SetActive(true);
                    mComplete.gameObject.SetActive(false);
                    mBtnLeaveFor.gameObject.SetActive(false);
                }
                else if (curAward.addNum > 0 && curAward.addNum < awardDef.m_award_add_num)
                {
                    mComplete.text = string.Format(Helper.GetLanguage(50010504), overTimes);
                    mContent.gameObject.SetActive(false);
                }
                else if (curAward.addNum == 0 && curAward.awardGoods.Count > 0)
                {
                    Debug.Log("副本有奖励,但是次数没有记录导致UI显示错误 ");
                }
                else if (curAward.addNum == 0)
                {
                    mComplete.text = string.Format(Helper.GetLanguage(50010504), overTimes);
                }
            }

            if (curAward.status == 2)
            {
                awardDef = SingleInstance<Award_doubleDefManager>.Instance.GetDataByID(curAward.activityId);
                bool isMax = awardDef.m_award_add_num == curAward.addNum;
                overTimes = awardDef.m_award_add_num - curAward.addNum;



                // Only the double activity at its full count gets the claim button. If it has no
                // goods, the button is hidden and the 50010505 text shows instead.
                if (isDoubleActivyty && isMax)
                {
                    mBtnGet.gameObject.SetActive(true);
                    mComplete.gameObject.SetActive(false);
                    mContent.gameObject.SetActive(true);
                    if (curAward.awardGoods.Count == 0)
                    {
                        mBtnGet.gameObject.SetActive(false);
                        mComplete.text = Helper.GetLanguage(50010505);
                        mComplete.gameObject.SetActive(true);
                    }
                }
                else
                {
                    mBtnGet.gameObject.SetActive(false);
                    mComplete.gameObject.SetActive(true);
                    mComplete.text = string.Format(Helper.GetLanguage(50010504), overTimes);
                    mContent.gameObject.SetActive(false);
                    mBtnLeaveFor.gameObject.SetActive(true);
                    // A non-double activity at full count shows its rewards with no buttons or
                    // text.
                    if (!isDoubleActivyty && isMax)
                    {
                        mBtnGet.gameObject.SetActive(false);
                        mBtnLeaveFor.gameObject.SetActive(false);
                        mContent.gameObject.SetActive(true);
                        mComplete.gameObject.SetActive(false);
                    }
                }
            }

            if (curAward.status == 3)
            {
                mAlreadyGet.gameObject.SetActive(true);
                mBtnGet.gameObject.SetActive(false);
                mComplete.gameObject.SetActive(false);
                mBtnGet.interactable = false;
                mContent.gameObject.SetActive(true);
            }

            // Once the reward is taken, status-1 rows show the 8180143 text instead of the go-to
            // button and grid. This check runs after the status branches, so it overrides them.
            if (ar.isGet && curAward.status == 1)
            {
                mComplete.text = Helper.GetLanguage(8180143);
                mComplete.gameObject.SetActive(true);
                mBtnLeaveFor.gameObject.SetActive(false);
                mContent.gameObject.SetActive(false);
            }
            Transform select = go.transform.Find("#Select");
            select.gameObject.SetActive(true);
            // After the reward is taken, reset is disabled, in line with the same check in
            // OnClickBtnReset.
            if (ar.isGet)
            {
                BtdTxt.text = Helper.GetLanguage(50010500);
                mBtnReset.interactable = false;
            }






            // The locked tip for status 0 fires only on real clicks, never during programmatic
            // selection.
            if (!isSimulatedClick)
            {


                if (curAward.status == 3 || curAward.status == 1)
                {
                    ActivityDef def = SingleInstance<ActivityDefManager>.Instance.GetDataByID(curAward.activityId);
                    curDef = def;
                }

                if (curAward.status == 0)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010506));
                }
            }



        }
        else
        {
            Transform select = go.transform.Find("#Select");
            select.gameObject.SetActive(false);
        }
    }



    void OnClickTips(GameObject obj)
    {
        // Parses the goods ID that RefreshAward wrote into the slot name.
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }
    /// <summary>
    /// 重置
    /// </summary>
    /// <param name="go"></param>
    void OnClickBtnReset(Button go)
    {
        // The checks run in this order: some award must have a status other than 0, the owned
        // count of costsItemId must reach costsItemNum, and the reward must not yet be taken. Only
        // then is the reset requested.
        bool isEnableReset = false;
        List<ProtoMessage.Award> mlist = WelfareManager.Instance.ar.award;
        for (int i = 0; i < mlist.Count; i++)
        {
            if (mlist[i].status != 0)
            {
                isEnableReset = true;
            }
        }
        if (!isEnableReset)
        {
            //消息提示
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010507));
            return;
        }

        long hasCount = 0;
        // The cost item is read as a currency if CurrencyManager knows it; otherwise it is counted
        // in the bag.
        if (CurrencyManager.instance.IsExist(costsItemId))
        {
            hasCount = CurrencyManager.instance.GetCurrencyByType(costsItemId);//金币
        }
        else
        {
            hasCount = ItemBagPack.instance.GetItemNumber(costsItemId, ProtoMessage.Bag_Type.Bag);
        }




        if (hasCount < costsItemNum)
        {
            // Confirming this dialog opens the VIP panel.
            UITipsPanel.DoSimple(Helper.GetLanguage(50010480),
                                 true,
                                     (x) => { UIManager.Instance.ShowUI("ui_vip_panel", 0); },
                                     null, false, string.Empty, string.Empty);
            return;
        }

        //点击领取后不能重置
        if (WelfareManager.Instance.ar.isGet)
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010508));
            return;
        }

        WelfareManager.Instance.RequestResetActivity();
    }


    void OnClickBtnGet(Button go)
    {
        // Asks for confirmation; OnOK then sends the claim request.
        UITipsPanel.DoSimple(Helper.GetLanguage(50010509),
        true,
            OnOK,
            null, false, string.Empty, string.Empty);

    }

    void OnOK(bool o)
    {
        // The dialog's bool is ignored, so any call sends the request.
        WelfareManager.Instance.RequestGetActivity();
    }


    /// <summary>
    /// 去完成按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickBtnLeaveFor(Button go)
    {

        // isInGuild stays true except for activity 1009, where it is true only when
        // GetSelfGuildEntity returns null.
        bool isInGuild = true;
        if (curDef.m_id == 1009)//仙盟神兽活动
        {
            GuildEntity entity = GuildInfoManager.instance.GetSelfGuildEntity();
            //没有在仙盟
            isInGuild = entity == null;
        }
        if (isInGuild)
        {
            // m_open_type is split on '|'. When it has at least two parts and the first parses as
            // 1, the second part goes straight to SetFunction; otherwise OnClickGO uses
            // m_function. int.Parse throws if the first part is not a number.
            string[] values = curDef.m_open_type.Split('|');
            if (values.Length > 1)
            {
                int type = int.Parse(values[0]);
                if (type == 1)//只有活动显示
                {
                    SetFunction(curDef.m_open_type.Split('|')[1]);
                    return;
                }
            }
        }
        OnClickGO(go.gameObject);
    }



    void OnClickBtnHelper(Button go)
    {
        //活动说明
        int explainID = 818007;
        // Shows text 818007 in the explain panel.
        string info = Helper.GetLanguage(explainID);
        UIManager.Instance.ShowUI("ui_explain_panel", info);
    }

    /// <summary>
    /// 单个一级活动管理器 
    /// </summary>
    /// <param name="def"></param>
    public void ShowExplainActivityTop(ActivityDef def)
    {
        // For instance activities (m_q_sub_type 1), the first listed map of Sky_Tower type or of
        // type 4 picks a dedicated panel. If none does, the detail panel receives the whole
        // m_function string. Other activities open the tips panel with OnClickGO as its callback,
        // which is why curDef is set first.
        curDef = def;
        if (def.m_q_sub_type == 1)//副本
        {
            //进入副本
            string[] values = def.m_function.Split(',');
            List<int> ids = new List<int>();
            for (int i = 1; i < values.Length; i++)
            {
                // int.Parse throws on any element that is not a number, unlike the TryParse used
                // in Refresh.
                ids.Add(int.Parse(values[i]));
            }
            foreach (var item in ids)
            {
                MapinstanceDef mapdef = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(item);
                if (mapdef.m_type == (int)MapInstanceType.Sky_Tower)//跳塔页面
                {
                    UIManager.Instance.ShowUI("ui_mapInstance_skytower_panel", mapdef);
                    return;
                }
                else if (mapdef.m_type == 4)//1对1副本
                {
                    UIManager.Instance.ShowUI("ui_mapInstance_detail_single_panel", mapdef);
                    return;
                }
            }
            UIManager.Instance.ShowUI("ui_mapInstance_detail_panel", def.m_function);
        }
        else
        {

            UIActivityTipsData data = new UIActivityTipsData();
            data.def = def;
            data.onClick = OnClickGO;
            UIManager.Instance.ShowUI("ui_activityTips", data);
        }


    }

    /// <summary>
    /// 确定
    /// </summary>
    /// <param name="obj"></param>
    void OnClickGO(GameObject obj)
    {

        // Falls back to the selected award's definition when none was set.
        if (curDef == null)
        {
            curDef = SingleInstance<ActivityDefManager>.Instance.GetDataByID(curAward.activityId);
        }
        // An activity with a team target needs a team. Without one, the team panel opens on that
        // target and the activity panel hides instead of jumping.
        if (curDef.m_team_target != 0)//1级关卡活动也前往
        {
            if (!TeamInfoManager.instance.HasJoinedTeam())
            {
                UIManager.Instance.ShowUI("ui_team_panel", "target", curDef.m_team_target);
                UIManager.Instance.HideUI("ui_activity_panel", false);
                return;
            }

        }
        //跳转方式
        SetFunction(curDef.m_function);
    }

    /// <summary>
    /// 0 打开UI  1 激活NPC  2 传送点  3:副本跳转ID  
    /// </summary>
    /// <returns></returns>
    int GetFunctionType(string function, out string parameter)
    {
        int type;
        // Splits 'type,parameter': '1,103013' gives type 1 and parameter 103013. Only the second
        // element is returned, so multi-ID strings are re-split in case 3. With fewer than two
        // parts or a non-numeric type, it logs, returns -1 and hands back the whole string.
        string[] values = function.Split(',');
        if (values.Length < 2 || !int.TryParse(values[0], out type))
        {
            Debug.Log("activity.xlsx [前往按钮点击功能]字段配置错误!!!");
            parameter = function;
            return -1;
        }
        parameter = values[1];
        return type;
    }

    /// <summary>
    /// 设置活动页面的跳转
    /// </summary>
    /// <param name="function"></param>
    void SetFunction(string function)
    {
        string parameter;
        int type = GetFunctionType(function, out parameter);
        // Type -1, or any value outside 0 to 3, matches no case, so nothing happens.
        switch (type)
        {
            case 0:
                string uiName;
                string[] t_params;
                // ParseUI splits the parameter into a UI name and optional arguments.
                Game.NPC.ParseUI(parameter, out uiName, out t_params);
                if (t_params != null)
                {
                    UIManager.Instance.ShowUI(uiName, t_params);
                }
                else
                {
  // For the offer-task UI, a non-null task list ends here: with a task, the activity panel closes
  // and auto-tasking starts on the first one, while an empty list opens nothing. Only a null list
  // falls through to opening the UI.
  if (uiName == "ui_offerTask_panel")//交悬赏任务
                    {
                        List<Task> subTasks = TasksManager.instance.GetSubTasks(Sub_Task_Type.OFFERREWARD);
                        if (subTasks != null)
                        {
                            if (subTasks.Count > 0)
                            {
                                //代码请求去做这个任务
                                UIManager.Instance.HideUI("ui_activity_panel", false);
                                AI.MainCharacterAIHelper.instance.AIRecoverNone(0);
                                AI.MainCharacterAIHelper.instance.AutoTaskOn(subTasks[0].ConfigID);
                            }
                            return;
                        }
                    }
                    UIManager.Instance.ShowUI(uiName);
                }


                break;

            case 1:
                int npcID;
                if (int.TryParse(parameter, out npcID))//关闭界面
                {
                    // The activity panel closes before every NPC path, including the early returns
                    // below.
                    UIManager.Instance.HideUI("ui_activity_panel", false);
                    // NPCs 103013 and 107001 start auto-tasking from their task lists when those
                    // lists are non-null, as in the offer-task case. Other NPCs, or a null list,
                    // lead to walking to the NPC.
                    if (npcID == 103013)//屠魔   需要判断 当前屠魔的任务存在的情况下才可以跳转
                    {
                        //屠魔NPC 跳转屠魔任务
                        List<Task> tasks = TasksManager.instance.GetSubTasks(Sub_Task_Type.HANGBANG);
                        if (tasks != null)//当前没有屠魔的任务走之前 的打开界面按钮代码
                        {
                            if (tasks.Count > 0)
                            {
                                AI.MainCharacterAIHelper.instance.AutoTaskOn(tasks[0].ConfigID);
                            }
                            return;
                        }//走向
                    }
                    else if (npcID == 107001)//帮帮团
                    {
                        List<Task> tasks = TasksManager.instance.GetSubTasks(Sub_Task_Type.GUILD);
                        if (tasks != null)//当前没有帮帮团的任务走之前 的打开界面按钮代码
                        {
                            if (tasks.Count > 0)
                            {
                                AI.MainCharacterAIHelper.instance.AutoTaskOn(tasks[0].ConfigID);
                            }
                            return;
                        }//走向
                    }
                    AI.MainCharacterAIHelper.instance.AIRecoverNone(1);
                    //一般操作
                    AI.MainCharacterAIHelper.instance.FindNpc(npcID, 3, () =>
                    {
                        SingleInstance<GameGlobalData>.instance.SelectCharacter = CharacterManager.instance.GetNPCByConfigID(npcID);
                        if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                        {
                            UIManager.Instance.ShowUI("ui_npc_tip_panel", SingleInstance<GameGlobalData>.instance.SelectCharacter);
                        }
                    });
                }
                break;
            case 2:
                int id;
                // A non-numeric parameter skips the transfer.
                if (int.TryParse(parameter, out id))
                {
                    AI.MainCharacterAIHelper.instance.AIRecoverNone(0);
                    SingleInstance<SceneManager>.Instance.RequestTransfertoMap(id);
                }
                break;
            case 3:
                //副本活动，多个活动ID在一个list里面  仙魔战场,1000,2000,3000,  活动类型  副本ID 副本ID 副本ID

                string[] values = function.Split(',');
                List<int> ids = new List<int>();
                for (int i = 1; i < values.Length; i++)//,1000,2000,3000,
                {
                    ids.Add(int.Parse(values[i]));
                }
                foreach (var item in ids)
                {
                    MapinstanceDef mapdef = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(item);
                    if (mapdef.m_type == (int)MapInstanceType.Sky_Tower)//跳塔页面
                    {
                        UIManager.Instance.ShowUI("ui_mapInstance_skytower_panel", mapdef);
                        return;
                    }
                    else if (mapdef.m_type == 4)//1对1副本
                    {
                        UIManager.Instance.ShowUI("ui_mapInstance_detail_single_panel", mapdef);
                        return;
                    }
                }
                UIManager.Instance.ShowUI("ui_mapInstance_detail_panel", function);
                break;
        }
    }
    #endregion

    #region 事件类
    #endregion

    #region 参数
    #endregion
    #region 帮助类
    #endregion
}
