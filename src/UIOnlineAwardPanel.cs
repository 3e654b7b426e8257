/*
 * Lists the PullNew operate activity's rewards in a scroll view and counts down to the next
 * unfinished one. PreShow rebuilds the list through RestInit and scrolls to the first unclaimed
 * reward. It also subscribes to activity and map events, which OnHide removes again, so refreshes
 * only reach a shown panel. RestInit sorts details by day, rebuilds the pooled AwardItem rows and
 * restarts the single countdown coroutine. Clicking a row shows item tips while the reward is
 * unfinished, or sends a claim request once it is completed. Closing restores the chat and main
 * panels.
 */
using UIFrameWork;
using System.Collections;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;

/// <summary>
/// 在线有礼界面
/// </summary>
public class UIOnlineAwardPanel : UIBase
{
    private Text NextTime;
    private Button Close;
    private ScrollRect SR;
    /// <summary>
    /// Pool of reward rows cloned from the AwardItem template found in OnLoaded. Every rebuild
    /// returns all rows to the pool and takes them again.
    /// </summary>
    private ItemPoolEx<AwardItem> pool;

    /// <summary>
    /// The activity currently shown, replaced on every typed RestInit.
    /// </summary>
    private OperateActivity Data;

    private UGUIClip Clip;

    public override void OnLoaded()
    {
        NextTime = UITools.RecursionSearch(transform, "NextTime").GetComponent<Text>();
        Close = UITools.RecursionSearch(transform, "Close").GetComponent<Button>();
        SR = UITools.RecursionSearch(transform, "ScrollView").GetComponent<ScrollRect>();
        GameObject Pool = UITools.RecursionSearch(transform, "AwardItem").gameObject;
        pool = new ItemPoolEx<AwardItem>(Pool);

        GameObject VP = UITools.RecursionSearch(transform, "Viewport").gameObject;
        Clip = VP.GetComponent<UGUIClip>();

        Close.onClick.AddListener(OnCloseClick);
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        RestInit();

        //把界面拉到最上方
        Canvas.ForceUpdateCanvases();
        // Layout is forced first so the rows' positions are current. The scroll is then reset to
        // the top before the offset below is added.
        SR.verticalNormalizedPosition = 1;
        //定位到第一个未领取的奖励
        for (int i = 0; i < pool.Items.Count; i++)
        {
            // Rows are in sorted order, so this finds the earliest reward not yet claimed. If all
            // are claimed, the view stays at the top.
            if (pool.Items[i].Data.status != (int)E_OperateActivityState.GetReward)
            {
                Vector2 cellSize = SR.content.GetComponent<GridLayoutGroup>().spacing;
                float ItemHeight = pool.Items[i].root.GetComponent<RectTransform>().sizeDelta.y;
                float ItemPosY = pool.Items[i].root.GetComponent<RectTransform>().localPosition.y;

                // Moves the content up by the row's depth minus half a row, spacing included. A
                // row at y = -450 that is 100 high, with spacing 10, gives 450 - 55 = 395.
                SR.content.anchoredPosition = new Vector2(SR.content.anchoredPosition.x,
                    SR.content.anchoredPosition.y + Mathf.Abs(ItemPosY) - (ItemHeight + cellSize.y) / 2);
                break;
            }
        }

        // Subscribed on each show and removed in OnHide, so updates only rebuild the list while
        // the panel is open.
        GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);
        GameEventManager.Instance.AddEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, RestInit);
        GameEventManager.instance.AddEvent(GameEventEnum.OperateActivity_List, RestInit);

        // Clipping runs after the rows are built and scrolled into place.
        Clip.Clip();
    }
    public override void OnHide(UIBase _next_ui)
    {
        StopAllCoroutines();
        base.OnHide(_next_ui);

        GameEventManager.instance.RemoveEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);
        GameEventManager.Instance.RemoveEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, RestInit);
        GameEventManager.instance.RemoveEvent(GameEventEnum.OperateActivity_List, RestInit);
    }

    /// <summary>
    /// 初始化数据统一接口
    /// </summary>
    private void RestInit()
    {
        // Full-list refreshes carry no data, so this reads the first PullNew activity itself. If
        // there is none, the current display is left unchanged.
        List<OperateActivity> DataList = VipManager.instance.GetOperateActivityList((int)E_OperateActivityShowType.PullNew);

        if (DataList.Count > 0)
        {
            RestInit(DataList[0]);
        }
    }
    /// <summary>
    /// 初始化显示
    /// </summary>
    private void RestInit(OperateActivity _Data)
    {
        // Single-activity updates arrive for every type; other types are dropped before the
        // countdown is stopped.
        if (_Data.mainType != (int)E_OperateActivityShowType.PullNew) return;
        StopAllCoroutines();

        Data = _Data;
        if (Data.activityList.Count > 0)
        {
            // Sorts the activity's own detail list in place, ascending by the integer in other.
            // Values that fail to parse count as 0 and sort first.
            _Data.activityList.Sort((a, b) =>
            {
                int.TryParse(a.other, out int dayA);
                int.TryParse(b.other, out int dayB);

                return dayA - dayB;
            });

            InitItem(Data.activityList);

            OperateActivityDetail Detail = null;
            // The first UnCompleted detail after sorting is the next reward to wait for. If there
            // is none, Detail stays null.
            for (int i = 0; i < _Data.activityList.Count; i++)
            {
                if (_Data.activityList[i].status == (int)E_OperateActivityState.UnCompleted)
                {
                    Detail = _Data.activityList[i];
                    break;
                }
            }
            StartCoroutine(StartCountDown(Detail));
        }
    }
    private IEnumerator StartCountDown(OperateActivityDetail _Data)
    {
        // A null detail skips the countdown and shows the finished text at once.
        if (_Data != null)
        {
            // value is a millisecond timestamp. The remaining time is counted down locally by 1000
            // per one-second wait.
            long RestTime = long.Parse(_Data.value) - TimeHelper.GetServerUnixTime() * 1000;
            while (RestTime > 0)
            {
                NextTime.text = Helper.GetLanguage(50010484) + "：" + UIHelp.ShowTime(RestTime, true);
                yield return new WaitForSeconds(1);
                RestTime -= 1000;
            }
        }

        NextTime.text = Helper.GetLanguage(50010485);
    }

    /// <summary>
    /// 初始化奖励
    /// </summary>
    private void InitItem(List<OperateActivityDetail> _Datas)
    {
        // Every row goes back to the pool before one is taken per detail, so the row count always
        // matches the detail list.
        pool.RemoveAll();
        for (int i = 0; i < _Datas.Count; i++)
        {
            // Each pooled row is bound to its detail and then moved to sibling index i. Reused
            // rows can sit anywhere in the hierarchy, and the grid must follow the sorted order.
            AwardItem AI = pool.Get();
            AI.InitData(_Datas[i], OnItemClick);

            //活动顺序
            AI.root.transform.SetSiblingIndex(i);
        }
    }

    /// <summary>
    /// 物品点击（根据状态刷新）
    /// </summary>
    private void OnItemClick(AwardItem _Item)
    {
        // Claimed rewards do nothing. Unfinished ones show item tips, but only if the reward
        // parsed to an item. Completed ones send a claim request carrying the row's modelID.
        switch (_Item.Data.status)
        {
            case (int)E_OperateActivityState.UnCompleted:
                if (_Item.Config != null)
                {
                    UIItemSimpleTips.Show(_Item.Config.m_id);
                }
                break;
            case (int)E_OperateActivityState.Completed:
                OperateActivityPackageRequest msg = new OperateActivityPackageRequest();
                msg.modelID = _Item.Data.modelID;
                TCPConnection.instance.Send(150015, msg);
                break;
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void OnCloseClick()
    {
        UIManager.Instance.HideUI(this);
        UIManager.Instance.ShowUI("ui_chat_panel");
        UIManager.Instance.ShowUI("ui_main_panel");
    }


    private void OnMapChanged()
    {
        // Moving to any map that is not a normal map closes the panel the same way the close
        // button does, which restores the main UI.
        if (SceneManager.instance.CurSceneType != Map_Type.Normal_Map && gameObject.activeSelf)
        {
            OnCloseClick();
        }
    }

    /// <summary>
    /// One reward row. It caches its child widgets once per pooled object in InitRoot, is rebound
    /// through InitData on each rebuild, and forwards border clicks to the panel's callback.
    /// </summary>
    private class AwardItem : PoolExItemBase
    {
        private Image       Border;
        private Image       Icon;
        private Text        Num;
        private Text        ItemName;
        private GameObject  CountHint;
        private GameObject  GetHint;
        private GameObject  RedPoint;
        private GameObject  RedFrame;

        public OperateActivityDetail Data;
        public GoodsDef              Config;
        private UnityAction<AwardItem> CallBack;

        public override void InitRoot(GameObject root)
        {
            base.InitRoot(root);

            Border   = UITools.RecursionSearch(root.transform, "ItemBorder").GetComponent<Image>();
            Icon     = UITools.RecursionSearch(root.transform, "ItemIcon").GetComponent<Image>();
            CountHint = UITools.RecursionSearch(root.transform, "CountHint").gameObject;
            Num       = UITools.RecursionSearch(CountHint.transform, "Count").GetComponent<Text>();
            ItemName = UITools.RecursionSearch(root.transform, "ItemName").GetComponent<Text>();
            GetHint   = UITools.RecursionSearch(root.transform, "GetHint").gameObject;
            RedPoint  = UITools.RecursionSearch(root.transform, "RedPoint").gameObject;
            RedFrame  = UITools.RecursionSearch(root.transform, "RedFrame").gameObject;

            UIEventListener.Get(Border.gameObject).OnClick = OnItemClick;
        }

        public void InitData(OperateActivityDetail _Data, UnityAction<AwardItem> _CallBack)
        {
            Data = _Data;
            CallBack = _CallBack;

            // The reward string is parsed into an item definition and a count. If parsing fails,
            // the icon, count and name keep whatever the pooled row showed before, though the
            // state below is still applied.
            if (Helper.AwardStringToItemAndNum(Data.reward, out Config, out int num))
            {
                // Sprites load asynchronously, so the border and icon can appear a moment after
                // the row does.
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(Config.m_quality), sprite =>
                {
                    Border.sprite = sprite;
                }, false);
                ResourceManager.Instance.LoadSpriteAsset(Config.m_icon, sprite =>
                {
                    Icon.sprite = sprite;
                }, false);

                Num.text  = Helper.FormatCopper(num);
                ItemName.text = Config.m_name;
                ItemName.color = ItemBagPack.GetItemQualityColor(Config.m_quality);
            }

            ChangeState(Data.status);
        }

        /// <summary>
        /// 状态转换
        /// </summary>
        public void ChangeState(int _State)
        {
            // CountHint shows for every state except claimed, and GetHint only for claimed. The
            // red point and red frame show only for Completed rewards.
            CountHint.SetActive(_State != (int)E_OperateActivityState.GetReward);
            GetHint.SetActive(_State == (int)E_OperateActivityState.GetReward);

            RedPoint.SetActive(_State == (int)E_OperateActivityState.Completed);
            RedFrame.SetActive(_State == (int)E_OperateActivityState.Completed);
        }

        private void OnItemClick(GameObject _Obj)
        {
            if (CallBack == null) return;

            CallBack(this);
        }
    }
}
