/*
 * Runs the daily first-recharge reward panel. PreShow fills it from the first recharge activity
 * held by VipManager, and later data arrives through the update-one event. InitData ignores
 * activities of other main types, shows how much recharge is still missing, and fills up to five
 * reward slots from the reward string. While the player is still short, the claim button opens the
 * VIP panel; once the reward can be claimed, it marks every slot claimed, sends the claim request
 * and broadcasts DailyRechargeGetAward.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UIFrameWork;
using UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;
using Game;

public class UIEverydayFirstRechargePanel : UIBase
{
	/// <summary>
	/// Wraps one reward slot, whose parts are found by child name under its root.
	/// </summary>
	private class AwardItem
    {
        private Image Quality;
        private Image Icon;
        private Text Num;
        private GameObject GetEnd;
        private GameObject RedFrame;
        private GoodsDef Config;

        public GameObject root { get; private set; }

        public AwardItem(GameObject _root)
        {
            root = _root;

            Quality = UITools.RecursionSearch(root.transform, "ItemQuality").GetComponent<Image>();
            Icon = UITools.RecursionSearch(root.transform, "ItemIcon").GetComponent<Image>();
            Num = UITools.RecursionSearch(root.transform, "Count").GetComponent<Text>();
            GetEnd = UITools.RecursionSearch(root.transform, "GetHint").gameObject;
            RedFrame = UITools.RecursionSearch(root.transform, "RedFrame").gameObject;

            // Clicking the slot opens a simple item tip, but only once InitData has set a config.
            UIEventListener.Get(root).OnClick = OnTipsClick;
        }

        public void InitData(GoodsDef _Config, int _Num, bool _IsCompleted)
        {
            Config = _Config;

            // Sprites load asynchronously and are assigned when each load completes.
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(Config.m_quality), (Sprite _sprite) =>
            {
                Quality.sprite = _sprite;
            });
            ResourceManager.Instance.LoadSpriteAsset(Config.m_icon, (Sprite _sprite) =>
            {
                Icon.sprite = _sprite;
            });

            Num.text = Helper.FormatCopper(_Num);

            // A claimed reward shows the claimed hint; an unclaimed one shows the red frame.
            GetEnd.SetActive(_IsCompleted);
            RedFrame.SetActive(!_IsCompleted);
        }

        public void GetAward()
        {
            GetEnd.SetActive(true);
            RedFrame.SetActive(false);
        }

        private void OnTipsClick(GameObject _Obj)
        {
            if (Config != null)
            {
                UIItemSimpleTips.Show(Config.m_id);
            }
        }
    }

    private GameObject RechargeHint;

    private GameObject AwardHint;

    private Text lackRecharge;

    private Button Close;

    private Button GetAward;

    private Text OperationType;

    private List<AwardItem> Awards;

    /// <summary>
    /// The activity detail on display. It stays null until InitData receives a recharge activity
    /// with at least one detail, and the claim button does nothing while it is null.
    /// </summary>
    private OperateActivityDetail Data;

    public override void OnLoaded()
    {
        RechargeHint = UITools.RecursionSearch(transform, "RechargeHint").gameObject;
        AwardHint = UITools.RecursionSearch(transform, "AwardHint").gameObject;

        lackRecharge = UITools.RecursionSearch(transform, "RechargeNum").GetComponent<Text>();
        Close = UITools.RecursionSearch(transform, "Close").GetComponent<Button>();
        GetAward = UITools.RecursionSearch(transform, "GetAward").GetComponent<Button>();
        OperationType = UITools.RecursionSearch(GetAward.transform, "Text").GetComponent<Text>();
        Awards = new List<AwardItem>();

        Close.onClick.AddListener(OnCloseClick);
        GetAward.onClick.AddListener(OnGetAwardClick);

        // Slots are built only after Awards has been created.
        InitItem();
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        // The claim button is hidden after a claim, so it is shown again on every opening.
        GetAward.gameObject.SetActive(true);

        List<OperateActivity> datas = Util.BaseManager<Game.VipManager>.instance.GetOperateActivityList(5);
        if (datas.Count > 0)
        {
            InitData(datas[0]);
        }

        // These subscriptions are removed in OnHide, so each open and close pair adds and removes
        // one handler of each kind.
        GameEventManager.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, InitData);

        // A level-up only sends a refresh request for the award activity type; the panel changes
        // when data comes back through the update-one event.
        GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterLevelUp, RestInit);
    }

    public override void OnHide(UIBase _next_ui)
    {
        base.OnHide(_next_ui);
        GameEventManager.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, InitData);
        GameEventManager.instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, RestInit);
    }

    private void InitData(OperateActivity _data)
    {
        if (_data.mainType != (int)ActivityStaticType.RECHARGE_AWARD)
        {
            return;
        }

        if (_data.activityList.Count > 0)
        {
            Data = _data.activityList[0];
            // recharge_ingot is the amount needed and value is the amount recharged; int.Parse
            // throws if value is not an integer string.
            SetAwardState(Data.recharge_ingot, int.Parse(Data.value));
            List<GoodsDef> Configs = new List<GoodsDef>();
            List<int> Nums = new List<int>();

            if (Helper.AwardStringToItemAndNum(Data.reward, out Configs, out Nums))
            {
                InitItemData(Configs, Nums);
            }
            else
            {
                // If the reward string cannot be parsed, every slot is hidden.
                for (int i = 0; i < Awards.Count; i++)
                {
                    Awards[i].root.SetActive(false);
                }
            }
        }
    }

    private void RestInit()
    {
        OperateActivityOneRequest request = new OperateActivityOneRequest();
        request.smallType = (int)ActivityDynamicType.AWARD;
        TCPConnection.instance.Send((int)MID.OperateActivityOneReq, request);
    }

    #region 奖励物品处理

    private void InitItem()
    {
        // Slots are looked up as AwardItem_1 to AwardItem_5.
        for (int i = 0; i < 5; i++)
        {
            GameObject root = UITools.RecursionSearch(transform, $"AwardItem_{i + 1}").gameObject;
            AwardItem item = new AwardItem(root);
            Awards.Add(item);
        }
    }

    private void InitItemData(List<GoodsDef> _Configs, List<int> _Nums)
    {
        for (int i = 0; i < Awards.Count; i++)
        {
            // A slot is shown only if both lists have an entry at its index. With three configs
            // and three counts, slots 0 to 2 are filled and slots 3 and 4 are hidden; entries past
            // the fifth are ignored.
            bool VisualState = _Configs.Count - 1 >= i && _Nums.Count - 1 >= i;
            if (VisualState)
            {
                // Status 3 marks the reward as already claimed.
                Awards[i].InitData(_Configs[i], _Nums[i], Data.status == 3);
            }
            Awards[i].root.SetActive(VisualState);
        }
    }

    private void SetAwardState(int _NeedNum, int _RechargeNum)
    {
        // For example, needing 100 with 60 recharged shows the recharge hint and 40 missing; with
        // 120 recharged it shows the award hint, the other button text and 0 missing.
        RechargeHint.SetActive(_NeedNum > _RechargeNum);
        AwardHint.SetActive(_NeedNum <= _RechargeNum);
        OperationType.text = _NeedNum <= _RechargeNum ? Util.Helper.GetLanguage(50010071) : Util.Helper.GetLanguage(50010483);
        lackRecharge.text = _NeedNum - _RechargeNum > 0 ? (_NeedNum - _RechargeNum).ToString() : "0";
    }

    #endregion

    #region 按钮事件处理

    private void OnCloseClick()
    {
        UIManager.Instance.HideUI(this);
        // These panels were hidden when the daily recharge button opened this one, so they are
        // restored here.
        UIManager.Instance.ShowUI("ui_chat_panel");
        UIManager.Instance.ShowUI("ui_main_panel");
    }

    private void OnGetAwardClick()
    {
        if (Data == null)
        {
            return;
        }
        // Status 1 opens the VIP panel and status 2 claims the reward; any other status, including
        // the claimed status 3, does nothing.
        switch (Data.status)
        {
            case 1:
                UIManager.Instance.ShowUI("ui_vip_panel");
                break;
            case 2:
                // The claim is applied locally before any reply, so a second click finds status 3
                // and does nothing.
                Data.status = 3;
                foreach (var item in Awards)
                {
                    item.GetAward();
                }
                OperateActivityPackageRequest request = new OperateActivityPackageRequest();
                request.modelID = Data.modelID;
                TCPConnection.instance.Send((int)MID.OperateActivityPackageReq, request);
                // DailyRechargeButton listens for this event and hides itself.
                GameEventManager.instance.OnEvent(GameEventEnum.DailyRechargeGetAward);
                GetAward.gameObject.SetActive(false);
                break;
        }
    }

    #endregion
}
