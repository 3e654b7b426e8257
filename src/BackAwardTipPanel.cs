/*
 * Shows a panel for reclaiming rewards for one BackAwardItem, which PreShow receives as its first
 * argument. It gathers every reward the entry's retrieve config grants and lists them twice: a
 * vitality-priced list at 70 percent of each count, rounded up, and an ingot-priced list at full
 * counts. The player can then pay with either currency. OnLoaded finds the widgets and builds both
 * item pools, and PreShow then fills them from the dictionary GetAwards merges. While shown, the
 * panel listens for the AwardBack game event and closes on it; OnHide removes that listener.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

public class BackAwardTipPanel : UIBase
{
    private Button Close;
    private Button VitalityBtn;
    private Button YuanBaoBtn;
    private Text VitalityNum;
    private Text YuanBaoNum;
    private GameObject VitalityPfab;
    private GameObject YuanBaoPfab;
    /// <summary>
    /// Each pool clones its template object into AwardItem rows; RemoveAll clears them before every
    /// refill.
    /// </summary>
    private ItemPoolEx<AwardItem> Vitalitypool;
    private ItemPoolEx<AwardItem> YuanBaopool;
    private GameObject RandomHint;
    /// <summary>
    /// Entry passed in through PreShow; its Data.id is sent with the claim request and its
    /// VitalityNeed and YuanBaoNeed are the prices checked on click.
    /// </summary>
    private BackAwardItem Item;

    public override void OnLoaded()
    {
        // Widgets are found by child name, so these strings must match the names in the panel's
        // hierarchy.
        Close = UITools.RecursionSearch(transform, "Close").GetComponent<Button>();
        VitalityBtn = UITools.RecursionSearch(transform, "VitalityBtn").GetComponent<Button>();
        YuanBaoBtn = UITools.RecursionSearch(transform, "YuanBaoBtn").GetComponent<Button>();
        VitalityNum = UITools.RecursionSearch(transform, "VitalityNum").GetComponent<Text>();
        YuanBaoNum = UITools.RecursionSearch(transform, "YuanBaoNum").GetComponent<Text>();
        VitalityPfab = UITools.RecursionSearch(transform, "VitalityPfab").gameObject;
        YuanBaoPfab = UITools.RecursionSearch(transform, "YuanBaoPfab").gameObject;
        RandomHint = UITools.RecursionSearch(transform, "RandomHint").gameObject;

        // The pools are built only here; PreShow just refills them, so it depends on OnLoaded
        // having run first.
        Vitalitypool = new ItemPoolEx<AwardItem>(VitalityPfab);
        YuanBaopool = new ItemPoolEx<AwardItem>(YuanBaoPfab);

        Close.onClick.AddListener(() => { UIManager.Instance.HideUI(this); });
        VitalityBtn.onClick.AddListener(OnVitalityBtnClick);
        YuanBaoBtn.onClick.AddListener(OnYuanBaoBtnClick);

    }
    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        // The first argument must be a BackAwardItem; the lines below read Item without a null
        // check.
        Item = _args[0] as BackAwardItem;
        // One merged award dictionary feeds both lists, so they show the same goods and differ
        // only in counts.
        Dictionary<GoodsDef, int> _Awards= GetAwards(Item.Data.modelId);
        InitVitalityItem(_Awards);
        InitYuanBaoItem(_Awards);
        VitalityNum.text = string.Format("{0}活跃度", Item.VitalityNeed);
        YuanBaoNum.text = string.Format("{0}元宝", Item.YuanBaoNeed);
        ExpRetrieveDef _Exp = SingleInstance<ExpRetrieveDefManager>.instance.GetDataByID(Item.Data.modelId);
        // The hint is shown only when this model's retrieve config has a non-empty random award
        // string.
        RandomHint.SetActive(!string.IsNullOrEmpty(_Exp.m_m_random_award));
        // Added on each show and removed in OnHide, so an AwardBack event closes this panel only
        // while it is open.
        Game.GameEventManager.instance.AddEvent(Game.GameEventEnum.AwardBack, Hide);
    }
    public override void OnHide(UIBase _next_ui)
    {
        base.OnHide(_next_ui);
        Game.GameEventManager.instance.RemoveEvent(Game.GameEventEnum.AwardBack, Hide);
    }

    /// <summary>
    /// Shared close path for the AwardBack event and both successful claim clicks.
    /// </summary>
    private void Hide()
    {
        UIManager.Instance.HideUI(this);
    }

    /// <summary>
    /// Builds reward totals for one retrieve config ID: rewards are gathered by config type into
    /// parallel key and value lists, then merged so each GoodsDef appears once with its counts
    /// summed. An ID with no config yields an empty dictionary.
    /// </summary>
    private Dictionary<GoodsDef,int> GetAwards(int _id)
    {
        Dictionary<GoodsDef, int> Results = new Dictionary<GoodsDef, int>();
        ExpRetrieveDef _Exp = SingleInstance<ExpRetrieveDefManager>.instance.GetDataByID(_id);
        if (_Exp != null)
        {
            List<GoodsDef> _Keys = new List<GoodsDef>();
            List<int> _Values = new List<int>();
            List<GoodsDef> _TempKeys;
            List<int> _TempValues;
            //经验
            TaskDef task = SingleInstance<TaskDefManager>.instance.GetDataByID(_Exp.m_m_modelId);
            if (task!=null&& task.m_exp>0)
            {
                _Keys.Add(SingleInstance<GoodsDefManager>.instance.GetDataByID(2000016));
                _Values.Add(task.m_exp);
            }  
            //任务，主线，成就，试练固定奖励
            switch (_Exp.m_m_type)
            {
                case 1:
                    task = SingleInstance<TaskDefManager>.instance.GetDataByID(_Exp.m_m_modelId);
                    if (task!=null)
                    {
                        // AwardStringToItemAndNum parses an award string into goods and count
                        // lists that are appended in the same order, keeping the two lists aligned
                        // by index.
                        Helper.AwardStringToItemAndNum(task.m_reward, out _TempKeys, out _TempValues);
                        _Keys.AddRange(_TempKeys);
                        _Values.AddRange(_TempValues);
                    }               
                    break;
                case 2:
                    Helper.AwardStringToItemAndNum(_Exp.m_m_random_award, out _TempKeys, out _TempValues);
                    _Keys.AddRange(_TempKeys);
                    _Values.AddRange(_TempValues);
                    break;
                case 3:
                    MapinstanceDef mapinstance= SingleInstance<MapinstanceDefManager>.instance.GetDataByID(_Exp.m_m_modelId);
                    if (mapinstance!=null)
                    {
                        // Main, must and general awards of the map instance are all added; a goods
                        // repeated across them is summed in the merge below.
                        Helper.AwardStringToItemAndNum(mapinstance.m_main_awards, out _TempKeys, out _TempValues);
                        _Keys.AddRange(_TempKeys);
                        _Values.AddRange(_TempValues);

                        Helper.AwardStringToItemAndNum(mapinstance.m_must_awards, out _TempKeys, out _TempValues);
                        _Keys.AddRange(_TempKeys);
                        _Values.AddRange(_TempValues);

                        Helper.AwardStringToItemAndNum(mapinstance.m_awards, out _TempKeys, out _TempValues);
                        _Keys.AddRange(_TempKeys);
                        _Values.AddRange(_TempValues);
                    }
                    //副本固定随机奖励
                    if (!string.IsNullOrEmpty(_Exp.m_m_random_award))
                    {
                        Helper.AwardStringToItemAndNum(_Exp.m_m_random_award, out _TempKeys, out _TempValues);
                        _Keys.AddRange(_TempKeys);
                        _Values.AddRange(_TempValues);
                    }
                    //随机怪物
                    if (!string.IsNullOrEmpty(_Exp.m_m_monsterId))
                    {
                        // Monster IDs are comma separated and entries that don't parse as integers
                        // are skipped, e.g. "101,x,102" adds drops for 101 and 102 only.
                        string[] _MonsterStr = _Exp.m_m_monsterId.Split(',');
                        for (int i = 0; i < _MonsterStr.Length; i++)
                        {                           
                            int _Monster=0;
                            if (!int.TryParse(_MonsterStr[i],out _Monster))
                            {
                                continue;

                            }                           
                            Monster_dropDef MonsterDrop = SingleInstance<Monster_dropDefManager>.instance.GetDataByID(_Monster);
                            if (MonsterDrop!=null)
                            {
                                // Only each monster's m_drop_item_onbody_must_owner list is
                                // counted.
                                Helper.AwardStringToItemAndNum(MonsterDrop.m_drop_item_onbody_must_owner, out _TempKeys, out _TempValues);
                                _Keys.AddRange(_TempKeys);
                                _Values.AddRange(_TempValues);
                            }
                        }
                    }                   
                    break;
                case 4:
                    Exam_questionDef _Exam = SingleInstance<Exam_questionDefManager>.instance.GetDataByID(_Exp.m_m_modelId);
                    if (_Exam == null)
                        break;
                    GoodsDef Goods = SingleInstance<GoodsDefManager>.instance.GetDataByID(2000016);
                    if (Goods == null)
                        break;
                    _Keys.Add(Goods);                   
                    // Count is the question number times 130, e.g. 5 questions give 650 of goods
                    // 2000016; a missing exam or goods def adds nothing.
                    _Values.Add(_Exam.m_provincial_question_num*130);
                    break;
                //封魔塔
                case 5:                                     
                    // Layer count comes from AwardBackManager and layer i maps to config ID
                    // 40001001 + i, so a Layer of 3 reads 40001001 to 40001003; layers without a
                    // config are skipped.
                    for (int i = 0; i < BaseManager<AwardBackManager>.instance.Layer; i++)
                    {
                        Mapinstance_layerDef mapinstanceLayer = SingleInstance<Mapinstance_layerDefManager>.instance.GetDataByID(40001001 + i);
                        if (mapinstanceLayer!=null)
                        {
                            Helper.AwardStringToItemAndNum(mapinstanceLayer.m_m_award, out _TempKeys, out _TempValues);
                            _Keys.AddRange(_TempKeys);
                            _Values.AddRange(_TempValues);
                            // m_m_award is parsed for every found layer, while m_award is parsed
                            // only when non-empty.
                            if (string.IsNullOrEmpty(mapinstanceLayer.m_award))
                                continue;
                            Helper.AwardStringToItemAndNum(mapinstanceLayer.m_award, out _TempKeys, out _TempValues);
                            _Keys.AddRange(_TempKeys);
                            _Values.AddRange(_TempValues);
                        }
                    }
                    break;
                default:
                    break;
            }        
            // The key and value at the same index form one pair, and a key without a matching
            // value is dropped. Repeated keys add up, e.g. keys A,B,A with values 5,2,3 give A=8,
            // B=2.
            for (int i = 0; i < _Keys.Count; i++)
            {
                if (_Values.Count>= i + 1)
                {
                    if (Results.ContainsKey(_Keys[i]))
                    {
                        int _Num = Results[_Keys[i]] + _Values[i];
                        Results[_Keys[i]] = _Num;
                    }
                    else
                    {
                        Results.Add(_Keys[i], _Values[i]);
                    }
                }
            }
        }
        return Results;
    }
    /// <summary>
    /// Shows 70 percent of each count rounded up: 10 becomes 7, 3 becomes 3 (2.1 rounded up), 1
    /// stays 1.
    /// </summary>
    private void InitVitalityItem(Dictionary<GoodsDef, int> _Awards)
    {       
        Vitalitypool.RemoveAll();
       
        foreach (var Value in _Awards)
        {
            AwardItem Temp=Vitalitypool.Get();
            int Count = (int)Math.Ceiling(Value.Value * 0.7f);         
            Temp.InitData(Value.Key, Count);
        }
    }
    /// <summary>
    /// The ingot list shows the merged counts unchanged.
    /// </summary>
    private void InitYuanBaoItem(Dictionary<GoodsDef, int> _Awards)
    {
        YuanBaopool.RemoveAll();
        
        foreach (var Value in _Awards)
        {
            AwardItem Temp = YuanBaopool.Get();           
            Temp.InitData(Value.Key, Value.Value);
        }
    }

    /// <summary>
    /// Pays with active value. Below VitalityNeed, a move tip is raised and nothing is sent;
    /// otherwise a claim with mode 1 is sent and the panel closes at once without waiting for a
    /// reply.
    /// </summary>
    private void OnVitalityBtnClick()
    {
        long _Vital = BaseManager<Game.CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.ActiveValue);
        if (_Vital<Item.VitalityNeed)
        {
            Game.GameEventManager.instance.OnEvent(Game.GameEventEnum.MoveTips, Helper.GetLanguage(50010493));
            return;
        }
        BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveRewardRequest(Item.Data.id, 1);
        Hide();
    }
    private void OnYuanBaoBtnClick()
    {
        // With too few ingots, a two-button tips panel opens whose confirm shows ui_vip_panel and
        // whose cancel does nothing. Otherwise the claim is sent with mode 2 and the panel closes.
        long _YuanBao = BaseManager<Game.CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.Ingot);
        if (_YuanBao<Item.YuanBaoNeed)
        {
            Action<bool> _Sure = (bool bol) => { UIManager.Instance.ShowUI("ui_vip_panel", 0); };
            Action _Cacel = () => {  };           
            UIManager.Instance.ShowUI("ui_tips_panel", TipsType.SimpleDouble, Helper.GetLanguage(50010480), _Sure, _Cacel,false,Helper.GetLanguage(60000062), Helper.GetLanguage(60000080));
           return;
        }           
        BaseManager<AwardBackManager>.instance.ReqOffLineRetrieveRewardRequest(Item.Data.id, 2);
        Hide();
    }

    /// <summary>
    /// One pooled reward cell: InitRoot binds its widgets per cloned object, InitData fills it, and
    /// a click opens the item tip for the current config.
    /// </summary>
    private class AwardItem : PoolExItemBase
    {
        public GoodsDef Config { get; private set; }

        private Image Icon;
        private Image Quality;
        private Text Num;

        public override void InitRoot(GameObject root)
        {
            base.InitRoot(root);
            Icon = UITools.RecursionSearch(root.transform, "ItemIcon").GetComponent<Image>();
            // The quality frame is the root's own Image, not a child.
            Quality = root.GetComponent<Image>();
            Num = UITools.RecursionSearch(root.transform, "ItemNum").GetComponent<Text>();
            UIEventListener.Get(root).OnClick = OnTipsClick;
        }

        public void InitData(GoodsDef _Config, int _Num)
        {
            Config = _Config;
            // A null config skips both sprite loads, so the cell keeps whatever sprites it already
            // had, but the count is still written.
            if (Config != null)
            {
                ResourceManager.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(Config.m_quality), (Sprite _sprite) => { Quality.sprite = _sprite; }, false);
                ResourceManager.Instance.LoadSpriteAsset(Config.m_icon, (Sprite _sprite) => { Icon.sprite = _sprite; }, false);
            }
            // Zero shows no number; any other count goes through FormatCopper.
            if (_Num==0)
            {
                Num.text = string.Empty;
            }
            else
            {
                Num.text = Helper.FormatCopper(_Num);
            }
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
