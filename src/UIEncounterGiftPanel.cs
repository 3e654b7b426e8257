/*
 * Gift pack detail panel. It lists the current packs as pooled toggle buttons, sorted by end time.
 * Selecting a button shows that pack's title and detail art, purchase count, price, countdown and
 * up to five reward items. It also clears the pack's new flag in EncounterManager. The panel
 * rebuilds itself on pack events while shown. It closes itself when no packs remain or when the
 * player enters a map other than a normal one, and closing restores the chat and main panels.
 */
using System;
using System.Collections;

using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

//邂逅礼包 详情界面
public class UIEncounterGiftPanel : UIBase
{
    [Serializable]
    public class Res //资源结构体
    {
        /// <summary>
        /// InitBtns does not look entries up by this id; it looks them up by list position.
        /// </summary>
        public int id;        //礼包ID
        public Sprite t_1;    //选中图片
        public Sprite t_2;    //未选中图片
        public Sprite D_1;    //标题图片
        public Sprite D_2;    //详情图片
    }

    public List<Res> SPs;
    private UIItemPoolEx<GiftBtn> pool;            //按钮池子
    private List<GiftItem> PackItems;             //礼包内容
    private Image GiftTilte;              //礼包标题
    private Image GiftDetail;                //礼包详情
    private Text RestTime;                   //礼包时限
    private Text PurchaseCount;               //礼包购买数量
    private Button PurchaseGift;             //购买按钮
    private Text GiftPrice;                   //礼包价格
    private Button Close;                    //关闭按钮

    private GiftBtn CurrentBtn;              //当前选中的礼包按钮


    public override void OnLoaded()
    {
        var BtnItem = UITools.RecursionSearch(transform, "EncounterItem").gameObject;
        // The EncounterItem object is the template that every pooled GiftBtn is created from.
        pool = new UIItemPoolEx<GiftBtn>(BtnItem);
        
        
        PackItems = new List<GiftItem>();

        GiftTilte = UITools.RecursionSearch(transform, "TitleRes").GetComponent<Image>();
        GiftDetail = UITools.RecursionSearch(transform, "DetailRes").GetComponent<Image>();
        RestTime = UITools.RecursionSearch(transform, "RestTime").GetComponent<Text>();
        PurchaseCount = UITools.RecursionSearch(transform, "PurchaseCount").GetComponent<Text>();
        PurchaseGift = UITools.RecursionSearch(transform, "PurchaseBtn").GetComponent<Button>();
        GiftPrice = UITools.RecursionSearch(PurchaseGift.transform, "GiftPrice").GetComponent<Text>();
        Close = UITools.RecursionSearch(transform, "Close").GetComponent<Button>();

        PurchaseGift.onClick.AddListener(OnPurchaseClick);
        Close.onClick.AddListener(OnCloseClick);

        InitItem();
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        // The refresh runs before subscribing. OnHide removes the same three handlers.
        RestInit();
        GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterMapEnter,OnMapChanged);
        GameEventManager.instance.AddEvent(GameEventEnum.EncounterGiftsUpdate, RestInit);
        GameEventManager.instance.AddEvent<ProtoMessage.TriggerPacks>(GameEventEnum.TriggerEncounterGifts,RestInit);
    }

    public override void OnHide(UIBase _next_ui)
    {
        StopAllCoroutines();
        GameEventManager.instance.RemoveEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);
        GameEventManager.instance.RemoveEvent(GameEventEnum.EncounterGiftsUpdate, RestInit);
        GameEventManager.instance.RemoveEvent<ProtoMessage.TriggerPacks>(GameEventEnum.TriggerEncounterGifts,RestInit);
        base.OnHide(_next_ui);
    }

    //刷新显示
    private void RestInit()
    {
        // Events can arrive while the panel is inactive. Skipping them avoids starting coroutines
        // on a hidden object.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        var packs = BaseManager<EncounterManager>.instance.GetTriggerPacks();
        if (packs.Count <= 0)
        {
            // With no packs left, the panel closes itself instead of showing an empty list.
            OnCloseClick();
            return;
        }
        packs.Sort((a,b) =>a.EndTime.CompareTo(b.EndTime));
        InitBtns(packs);

        for (int i = 0; i < pool.Items.Count; i++)
        {
            // The listener is invoked directly for each toggle, passing true only for the
            // earliest-ending pack. Each call runs OnGiftBtnClick, which selects the first button
            // and deselects the rest.
            pool.Items[i].toggle.onValueChanged.Invoke(i==0);
        }
    }

    private void RestInit(ProtoMessage.TriggerPacks _Pack)
    {
        RestInit();
    }

    //初始化单个数据礼包 和应有数据
    private void InitData(GiftBtn _Btn)
    {
        if (_Btn.Sp!= null)
        {
            GiftTilte.sprite = _Btn.Sp.D_1;
            GiftDetail.sprite = _Btn.Sp.D_2;
        }
        PurchaseCount.text = string.Format(Helper.GetLanguage(50010478),_Btn.Data.PurchaseCount);
        var recharge = SingleInstance<RechargeDefManager>.instance.GetDataByID(_Btn.Data.Config.m_recharge);
        if (recharge!= null)
        {
            GiftPrice.text = recharge.m_price + Helper.GetLanguage(50010479);
        }
        // Restarting the countdown stops the previous pack's timer, so only the selected pack
        // counts down.
        StopAllCoroutines();
        StartCoroutine(StartCountDown(_Btn.Data.EndTime));

        InitItemData(_Btn.Data.Config);
    }
    
    //倒计时
    private IEnumerator StartCountDown(long _time)
    {
        var restTime = _time - TimeHelper.GetServerUnixTime()*1000;
        // When time runs out, the loop ends and the text keeps its last value.
        while (restTime>0)
        {
            RestTime.text = UIHelp.ShowTime(restTime,true);
            yield return new WaitForSeconds(1f);
            restTime-=1000;
        }
    }

    //初始化按钮
    private void InitBtns(List<EncounterManager.TriggerPackData> _Packs)
    {
        pool.RemoveAll();
        for (int i = 0; i < _Packs.Count; i++)
        {
            var btn = pool.Get();
            // Art is chosen by position: a config m_id of 3 uses SPs[2]. SPs must therefore be
            // ordered by id starting at 1, with an entry for every id.
            btn.InitData(_Packs[i],SPs[_Packs[i].Config.m_id-1],OnGiftBtnClick);
            // The sibling index follows the sorted order, because pooled objects may come back in
            // any position.
            btn.root.transform.SetSiblingIndex(i);
        }
    }

    //按钮点击 切换红点 以及 内部显示数据
    private void OnGiftBtnClick(GiftBtn _Btn,bool _IsOn)
    {
        // Setting isOn fires onValueChanged only when the value changes. The nested call sees the
        // same value, so the recursion stops after one extra pass.
        _Btn.toggle.isOn = _IsOn;
        _Btn.Select.SetActive(_IsOn);
        if (_Btn.Sp != null)
        {
            _Btn.Icon.sprite = _IsOn ? _Btn.Sp.t_1 : _Btn.Sp.t_2;
        }

        // The new flag is cleared only when an unseen pack is selected. Deselecting a pack leaves
        // its flag as it is.
        if (_Btn.Red.activeSelf && _IsOn)
        {
            BaseManager<EncounterManager>.instance.ChangePackReType(_Btn.Data.Config.m_id);
            _Btn.Red.SetActive(false);
        }

        if (!_IsOn)
        {
            return;
        }

        CurrentBtn = _Btn;
        if (CurrentBtn.Data != null)
        {
            InitData(CurrentBtn);
        }
    }

    //初始化物品相关
    private void InitItem()
    {
        var root = UITools.RecursionSearch(transform, "GifItemList");
        // Exactly five reward slots are expected, named GiftItem_1 to GiftItem_5.
        for (int i = 0; i < 5; i++)
        {
            GameObject item = UITools.RecursionSearch(root, string.Format("GiftItem_{0}",i+1)).gameObject;
            GiftItem itemPrefab = new GiftItem(item);
            PackItems.Add(itemPrefab);
        }
    }

    //初始化items数据
    private void InitItemData(TriggerPacksDef _Config)
    {
        List<GoodsDef> Goods = new List<GoodsDef>();
        List<int> Nums = new List<int>();
        // If the award string cannot be parsed, the slots keep whatever they showed before.
        if (Helper.AwardStringToItemAndNum(_Config.m_award,out Goods,out Nums))
        {
            for (int i = 0; i < PackItems.Count; i++)
            {
                // Slots beyond the number of parsed rewards are hidden. Rewards beyond the fifth
                // are not shown.
                if (Goods.Count >= (i + 1) && Nums.Count >= (i + 1))
                {
                    PackItems[i].root.SetActive(true);
                    PackItems[i].InitData(Goods[i],Nums[i]);
                }
                else
                {
                    PackItems[i].root.SetActive(false);
                }
            }
        }
    }
    //点击购买按钮
    private void OnPurchaseClick()
    {
        // Reads the pack from the button last selected through OnGiftBtnClick.
        var recharge = SingleInstance<RechargeDefManager>.instance.GetDataByID(CurrentBtn.Data.Config.m_recharge);
        if (recharge!= null)
        {
            SingleInstance<GamePay>.instance.Pay(recharge.m_id);
        }
    }
    //关闭界面
    private void OnCloseClick()
    {
        UIManager.Instance.HideUI(this);

        UIManager.Instance.ShowUI("ui_chat_panel");
        UIManager.Instance.ShowUI("ui_main_panel");
    }

    //地图发生变化
    private void OnMapChanged()
    {
        // Leaving a normal map closes the panel, but only when it is currently active.
        if (SingleInstance<SceneManager>.instance.CurSceneType != Map_Type.Normal_Map&& gameObject.activeSelf)
        {
            OnCloseClick();
        }
    }
    

    //礼包按钮
    private class GiftBtn : PoolExItemBase //item池子的通用按钮类
    {
        public GameObject Select { get; private set; }
        public Image Icon { get; private set; }
        public Text Title { get; private set; }
        public UnityAction<GiftBtn,bool> CallBack { get; private set; }
        public GameObject Red { get; private set; }
        public Toggle toggle { get; private set; }
        
        public EncounterManager.TriggerPackData Data { get; private set; }
        public Res Sp { get; private set; }


        public override void InitRoot(GameObject root)
        {
            base.InitRoot(root);
            Select = UITools.RecursionSearch(root.transform, "Select").gameObject;
            Icon = UITools.RecursionSearch(root.transform, "Icon").GetComponent<Image>();
            Title = UITools.RecursionSearch(root.transform, "Text").GetComponent<Text>();
            Red = UITools.RecursionSearch(root.transform, "Red").gameObject;
            toggle = UITools.RecursionSearch(root.transform, "toggle").GetComponent<Toggle>();
            // Toggle changes are forwarded to CallBack, which the panel sets to OnGiftBtnClick.
            toggle.onValueChanged.AddListener(OnToggleClick);
        }

        public void InitData(EncounterManager.TriggerPackData _Data, Res _Sp, UnityAction<GiftBtn,bool> _CallBack)
        {
            Data = _Data;
            Sp = _Sp;
            CallBack = _CallBack;
            // On these early returns, a reused pooled button keeps the Title and Red state from
            // its previous pack.
            if (Data == null)
            {
                return;
            }

            if (Data.Config == null)
            {
                return;
            }
            Title.text = Data.Config.m_title;
            // The red dot mirrors EncounterManager's new flag. A pack with no flag entry shows no
            // dot.
            Red.SetActive(BaseManager<EncounterManager>.instance.GetTriggerPackRedType(Data.Config.m_id));
        }

        private void OnToggleClick(bool _IsOn)
        {
            CallBack?.Invoke(this,_IsOn) ;
        }
    }

    //礼包物品
    private class GiftItem
    {
        public GameObject root { get; private set; }

        private Image Quality;
        private Image Icon;
        private Text Num;

        private GoodsDef Config;
        public GiftItem(GameObject _root)
        {
            root = _root;
            Quality = UITools.RecursionSearch(root.transform, "ItemQuality").GetComponent<Image>();
            Icon = UITools.RecursionSearch(root.transform, "ItemIcon").GetComponent<Image>();
            Num = UITools.RecursionSearch(root.transform, "Count").GetComponent<Text>();
            // Tapping a reward shows its tips only after InitData has set its config.
            UIEventListener.Get(root).OnClick = OnTipsClick;
        }

        public void InitData(GoodsDef _Config, int _Num)
        {
            Config = _Config;

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(Config.m_quality),
                (_sprite) =>
                {
                    Quality.sprite = _sprite;
                },false);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(Config.m_icon,
                (_sprite) =>
                {
                    Icon.sprite = _sprite;
                },false);

            // The count text is formatted with FormatCopper.
            Num.text = Helper.FormatCopper(_Num);
        }

        private void OnTipsClick(GameObject _Obj)
        {
            if (Config!= null)
            {
                UIItemSimpleTips.Show(Config.m_id);
            }
            
        }
    }
}
