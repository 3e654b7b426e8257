/*
 * Panel with three fixed privilege slots, Item_1 to Item_3, each wrapped by a PrivilegeItem and
 * filled from privilege configs sorted by id. OnLoaded builds the slots once. PreShow subscribes
 * to the privilege update event, shows the end time and fills the slots using the bought ids held
 * by OpenServicePrivilegeManager. Each slot shows bonus percentages, a purchase reward and a daily
 * reward. It also shows either a price button, which opens a confirm tip that starts payment, or a
 * bought marker. Close hides this panel and shows the chat and main panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game;
using UIFrameWork;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 开服特权面板
/// </summary>
public class UIOpenServicePrivilegePanel : UIBase
{
    private List<PrivilegeItem> Items;
    private Text TimeHint;
    private Button Close;
    public UIOpenServicePrivilegePanel()
    {

    }
    public override void OnLoaded()
    {
        // Slots are built once at load; InitItemData only refreshes their contents.
        Items = new List<PrivilegeItem>();
        TimeHint = UITools.RecursionSearch(transform, "TimeHint").GetComponent<Text>();
        Close = UITools.RecursionSearch(transform, "Close").GetComponent<Button>();
        Close.onClick.AddListener(OnCloseClick);
        InitItem();
    }
    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        // Subscribed on every PreShow and removed in OnHide, so each show and hide pair leaves no
        // extra handler.
        GameEventManager.instance.AddEvent(GameEventEnum.OpenServicePrivilegeUpdate, InitItemData);
        DateTime ServiceTime = DateTime.MinValue;
        // endTime is read as milliseconds and divided by 1000, then added as seconds to the epoch
        // converted to local time. For example, 86400000 gives 86400 seconds, one day after the
        // epoch.
        ServiceTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(OpenServicePrivilegeManager.instance.Data.endTime / 1000);
        // Format string with literal text around the yyyy, MM and dd date fields.
        TimeHint.text = ServiceTime.ToString("特权有效期至：yyyy年MM月dd日");
        InitItemData();
    }
    public override void OnHide(UIBase _next_ui)
    {
        GameEventManager.instance.RemoveEvent(GameEventEnum.OpenServicePrivilegeUpdate, InitItemData);
        base.OnHide(_next_ui);
    }
    /// <summary>
    /// 初始化列表中的单项
    /// </summary>
    private void InitItem()
    {
        // Exactly three slots, named with i + 1, so their names run from Item_1 to Item_3.
        for (int i = 0; i < 3; i++)
        {
            GameObject root = UITools.RecursionSearch(transform, string.Format("Item_{0}", i + 1)).gameObject;
            PrivilegeItem item = new PrivilegeItem(root);
            Items.Add(item);
        }
    }
    private void InitItemData(List<int> _BuyIds)
    {
        List<OpenPrivilegeDef> Configs = SingleInstance<OpenPrivilegeDefManager>.instance.data.Values.ToList();
        // Sorting by m_id makes slot order follow config ids rather than dictionary order.
        Configs.Sort((OpenPrivilegeDef a, OpenPrivilegeDef b) =>
        {
            return a.m_id.CompareTo(b.m_id);
        });
        // Slot i gets the i-th config, and it is marked bought when that config's id is in
        // _BuyIds. Slots beyond the config count keep their previous content; for example, with
        // two configs, slot 3 is left untouched.
        for (int i = 0; i < Items.Count; i++)
            if (Configs.Count >= i + 1)
                Items[i].InitData(Configs[i], _BuyIds.Contains(Configs[i].m_id));
    }
    private void InitItemData()
    {
        // Data.modelId is the list of bought config ids.
        InitItemData(OpenServicePrivilegeManager.instance.Data.modelId);
    }

    private void OnCloseClick()
    {
        UIManager.Instance.HideUI(this);
        UIManager.Instance.ShowUI("ui_chat_panel");
        UIManager.Instance.ShowUI("ui_main_panel");
    }
    /// <summary>
    /// Wraps one slot's child objects, looked up by name when it is built, and fills them from one
    /// config.
    /// </summary>
    private class PrivilegeItem
    {
        /// <summary>
        /// 经验加成
        /// </summary>
        private GameObject Exp;

        private Text ExpNum;
        /// <summary>
        /// 增伤
        /// </summary>
        private GameObject Damage;

        private Text DamageNum;
        /// <summary>
        /// 减伤
        /// </summary>
        private GameObject Provide;

        private Text ProvideNum;
        /// <summary>
        /// 购买奖励
        /// </summary>
        private Text AwardNum;

        private Image AwardIcon;
        /// <summary>
        /// 奖励物品
        /// </summary>
        private AwardItem Award;
        /// <summary>
        /// 操作按钮
        /// </summary>
        private Button Btn;
        /// <summary>
        /// 已购状态
        /// </summary>
        private GameObject bought;

        private Text Price;

        private RechargeDef RConfig;

        public PrivilegeItem(GameObject _root)
        {
            root = _root;
            // Every named child searched for below must exist under the slot.
            Exp = UITools.RecursionSearch(root.transform, "Exp").gameObject;
            ExpNum = UITools.RecursionSearch(Exp.transform, "Text").GetComponent<Text>();
            Damage = UITools.RecursionSearch(root.transform, "Damage").gameObject;
            DamageNum = UITools.RecursionSearch(Damage.transform, "Text").GetComponent<Text>();
            Provide = UITools.RecursionSearch(root.transform, "Provide").gameObject;
            ProvideNum = UITools.RecursionSearch(Provide.transform, "Text").GetComponent<Text>();
            AwardNum = UITools.RecursionSearch(root.transform, "Count").GetComponent<Text>();
            AwardIcon = UITools.RecursionSearch(root.transform, "AwardIcon").GetComponent<Image>();
            bought = UITools.RecursionSearch(root.transform, "bought").gameObject;
            Btn = UITools.RecursionSearch(root.transform, "Btn").GetComponent<Button>();
            Price = UITools.RecursionSearch(Btn.transform, "price").GetComponent<Text>();
            GameObject award_item = UITools.RecursionSearch(root.transform, "Award").gameObject;
            Award = new AwardItem(award_item);
            Btn.onClick.AddListener(OnBtnClick);
        }
        /// <summary>
        /// 配置文件
        /// </summary>
        public OpenPrivilegeDef Config { get; private set; }

        public void InitData(OpenPrivilegeDef _Config, bool _IsBuy)
        {
            Config = _Config;
            // Each bonus row is shown only for a value above 0. The value is treated as a fraction
            // and multiplied by 100, so 0.2 displays as "+20%".
            Exp.SetActive(Config.m_expAdd > 0);
            if (Config.m_expAdd > 0)
            {
                ExpNum.text = string.Format("+{0}%", Config.m_expAdd * 100f);
            }
            Damage.SetActive(Config.m_hurtAdd > 0);
            if (Config.m_hurtAdd > 0)
            {
                DamageNum.text = string.Format("+{0}%", Config.m_hurtAdd * 100f);
            }
            Provide.SetActive(Config.m_hurtReduction > 0);
            if (Config.m_hurtReduction > 0)
            {
                ProvideNum.text = string.Format("+{0}%", Config.m_hurtReduction * 100f);
            }
            GoodsDef Def;
            int Num;
            // If the purchase award string does not parse, the count and icon keep their previous
            // values.
            if(Util.Helper.AwardStringToItemAndNum(Config.m_purchaseAward, out Def, out Num))
            {
                AwardNum.text = Num.ToString();
                Util.Resources.ResourceManager.Instance.LoadSpriteAsset(Def.m_icon, (Sprite _sprite) =>
                {
                    AwardIcon.sprite = _sprite;
                });
            }
            GoodsDef Def_every;
            int Num_every;
            if (Util.Helper.AwardStringToItemAndNum(Config.m_everyDayAward, out Def_every, out Num_every))
            {
                Award.InitData(Def_every, Num_every);
            }
            // A bought slot hides the button and shows the marker. The price config is looked up
            // only for unbought slots, so RConfig keeps its last value otherwise.
            Btn.gameObject.SetActive(!_IsBuy);
            bought.SetActive(_IsBuy);
            if (!_IsBuy)
            {
                RConfig = SingleInstance<RechargeDefManager>.instance.GetDataByID(Config.m_recharge);
                Price.text = RConfig.m_price.ToString();
            }
        }
        private void OnBtnClick()
        {
            if (RConfig != null)
            {
                // The confirm callback ignores its bool argument and starts payment for the
                // recharge id; cancel does nothing.
                Action<bool> call_back = (bool bol) =>
                {
                    GamePay.instance.Pay(RConfig.m_id);
                };
                Action cancel = () =>
                {

                };
                // The tip text is a language format that receives the price, and the two further
                // language texts are passed along with it.
                UIManager.Instance.ShowUI("ui_tips_panel", 1, string.Format(Util.Helper.GetLanguage(50010486), RConfig.m_price), call_back, cancel, false, Util.Helper.GetLanguage(60000062), Util.Helper.GetLanguage(60000080));
            }
        }
        /// <summary>
        /// Item
        /// </summary>
        public GameObject root;

        /// <summary>
        /// Shows one daily reward item. A tap opens item tips once InitData has set a config;
        /// before that, a tap does nothing.
        /// </summary>
        private class AwardItem
        {
            private Image Quality;

            private Image Icon;

            private Text Num;

            private GoodsDef Config;
            public AwardItem(GameObject _root)
            {
                root = _root;
                Quality = UITools.RecursionSearch(root.transform, "ItemQuality").GetComponent<Image>();
                Icon = UITools.RecursionSearch(root.transform, "ItemIcon").GetComponent<Image>();
                Num = UITools.RecursionSearch(root.transform, "Count").GetComponent<Text>();
                UIEventListener.Get(root).OnClick = OnTipsClick;
            }
            public GameObject root { get; private set; }
            public void InitData(GoodsDef _Config, int _Num)
            {
                Config = _Config;
                Util.Resources.ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(Config.m_quality), (Sprite _sprite) =>
                {
                    Quality.sprite = _sprite;
                });
                Util.Resources.ResourceManager.Instance.LoadSpriteAsset(Config.m_icon, (Sprite _sprite) =>
                {
                    Icon.sprite = _sprite;
                });
                // The count is shown through FormatCopper rather than plain ToString.
                Num.text = Util.Helper.FormatCopper(_Num);
            }

            private void OnTipsClick(GameObject _Obj)
            {
                if (Config != null)
                {
                    UIItemSimpleTips.Show(Config.m_id);
                }
            }
        }
    }

}
