/*
 * Shows one shared modal tips panel in several layouts: a one- or two-button message, a two-button
 * message with a check toggle, an item-cost message with an icon, a sell list of reward items, and
 * a countdown dialog. Static Do* helpers pack a TipsType and positional arguments and ask
 * UIManager to show "ui_tips_panel". PreShow reads _args[0] to pick the layout and hands the rest
 * to the matching Show* method. Each Show* method activates its anchor, sets the texts, and
 * replaces the button listeners with closures over the caller's callbacks. The countdown layout
 * runs a coroutine that rewrites a button label every frame and calls a static per-frame hook set
 * through DoCountDown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Game;
using ProtoMessage;

namespace UI
{
    public class UITipsPanel : UIBase
    {
        //打开的窗口数量
        private int curTipsOpenCount;
        //倒计时功能执行
        private static Action countdownUpdate;

        #region 常规面板
        /// <summary>
        /// Root of the simple layout, shared by the single, double, toggle and cost-goods variants,
        /// which switch its buttons on and off rather than using separate objects.
        /// </summary>
        [SerializeField][Header("常规面板")]
        private GameObject simpleAnchor;
        [SerializeField]
        private Button buttonSimpleApply;
        [SerializeField]
        private Button buttonSimpleCancel;
        [SerializeField]
        private Button buttonSimpleSingle;
        [SerializeField]
        private Button buttonSimpleToggle;
        [SerializeField]
        private Text textSimpleTips;
        /// <summary>
        /// Whole toggle row, shown only when the caller passes toggleEnable; toggleCore below is
        /// the check mark that mirrors the toggle field.
        /// </summary>
        [SerializeField]
        private GameObject toggleObject;
        [SerializeField]
        private GameObject toggleCore;
        //物品单条显示面板
        [SerializeField]
        private Text textApply;
        [SerializeField]
        private Text textCancel;
        /// <summary>
        /// Shows the "1/owned" count in the cost-goods layout.
        /// </summary>
        [SerializeField]
        private Text textGood;
        /// <summary>
        /// Its GameObject acts as the show/hide switch for the item display: only the cost-goods
        /// layout activates it, and the other simple layouts deactivate it.
        /// </summary>
        [SerializeField]
        private Image goodQuality;
        [SerializeField]
        private Image goodIcon;

        /// <summary>
        /// Current check state, flipped by the toggle button and reset to false whenever HideSimple
        /// closes a simple dialog.
        /// </summary>
        private bool toggle;
        #endregion


        #region 售出清单面板
        [SerializeField][Header("售出清单面板")]
        private GameObject sellListAnchor;
        [SerializeField]
        private Button buttonSellApply;
        [SerializeField]
        private Button buttonSellCancel;
        [SerializeField]
        private Button buttonSellClose;
        [SerializeField]
        private Text textSellTips;
        /// <summary>
        /// Parent whose children are reused by index as sell-list item slots; surplus children are
        /// hidden, not destroyed.
        /// </summary>
        [SerializeField]
        private Transform listTran;
        #endregion

        #region 倒计时面板
        [SerializeField][Header("倒计时面板")]
        private GameObject countDownAnchor;
        [SerializeField]
        private Text textCountDownTips;
        /// <summary>
        /// Disabled on each countdown show; the remaining seconds are drawn into a button label
        /// instead.
        /// </summary>
        [SerializeField]
        private Text textCountDown;
        [SerializeField]
        private Button buttonCountDownApply01;
        [SerializeField]
        private Button buttonCountDownApply02;
        [SerializeField]
        private Button buttonCountDownCancel;
        [SerializeField]
        private Text textCountDownApply01;
        [SerializeField]
        private Text textCountDownApply02;
        [SerializeField]
        private Text textCountDownCancel;

        /// <summary>
        /// Handle of the running CountDown coroutine, kept so a new countdown can stop the previous
        /// one; the coroutine nulls it when it finishes.
        /// </summary>
        private Coroutine countdown;
        /// <summary>
        /// Label prefix the coroutine writes before the seconds, e.g. "OK" with 3 seconds left
        /// gives "OK(3)"; set to strApply whichever button carries the timer.
        /// </summary>
        private string strCountDownContent;
        #endregion

        /// <summary>
        /// 初始化面板
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();

            //初始化常规面板
            LoadSimple();

            //初始化售出清单面板
            LoadSellList();
        }

        /// <summary>
        /// 在显示界面之前的刷新工作
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // _args[0] picks the layout and the remaining entries are positional, in the order the
            // matching Do* helper passes them. Entries read with as become null on a type
            // mismatch, while the (bool), (float) and (int) unboxing casts throw
            // InvalidCastException if the boxed type differs, so a duration must arrive boxed as
            // float. An unknown type activates no layout.
            switch ((TipsType)_args[0])
            {
                case TipsType.SimpleSingle:
                    ShowSingleTips(_args[1] as string, _args[2] as Action<bool>, _args[3] as Action, (bool)_args[4], (string)_args[5], (string)_args[6]);
                    break;
                case TipsType.SimpleDouble:
                    ShowMulTips(_args[1] as string, _args[2] as Action<bool>, _args[3] as Action, (bool)_args[4], (string)_args[5], (string)_args[6]);
                    break;
                case TipsType.CountDown:
                    ShowCountDownTips(_args[1] as string, (float)_args[2], _args[3] as Action, _args[4] as string, _args[5] as string,
                        _args[6] as Action, _args[7] as Action, (int)_args[8]);
                    break;
                case TipsType.SellList:
                    ShowSellListTips(_args[1] as string, _args[2] as List<RewardItem>, _args[3] as Action, _args[4] as Action);
                    break;
                case TipsType.SimpleDoubleToggle:
                    ShowToggleTips(_args[1] as string, _args[2] as Action<bool>, _args[3] as Action<bool>, (bool)_args[4], (string)_args[5], (string)_args[6]);
                    break;
                case TipsType.CostGoods:
                    // This branch reads only entries 1 to 4 and passes empty labels, so the
                    // cost-goods buttons get the language-table default texts.
                    ShowCostGoodsTips(_args[1] as string, _args[2] as GoodsDef, _args[3] as Action, _args[4] as Action, string.Empty, string.Empty);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 处理倒计时提示框
        /// </summary>
        /// <param name="tips">倒计时文案内容</param>
        /// <param name="duration">倒计时持续时间（秒）</param>
        /// <param name="actComplete">倒计时完成后执行的逻辑</param>
        /// <param name="strApply">确定按钮上的文字，默认“确定”</param>
        /// <param name="strCancel">取消按钮上的文字，如果赋值则显示取消按钮，否则不显示取消按钮；默认不显示取消按钮"</param>
        /// <param name="actApply">确定按钮点击后执行的逻辑，可以理解为提前结算（用户点击确定后取消倒计时）</param>
        /// <param name="actCancel">取消按钮点击后执行的逻辑</param>
        /// <param name="reverse">是否颠倒取消和确认的位置</param>
        public static void DoCountDown(string tips, float duration, Action actComplete, 
            string strApply = "", string strCancel = "", Action actApply =  null, Action actCancel = null, int reverse = 0, Action update = null)
        {
            // The hook is static and overwritten on every call, so a later DoCountDown without
            // update clears an earlier hook; the coroutine calls it once per frame and nulls it
            // when the countdown ends.
            countdownUpdate = update;
            // Argument order must match the CountDown case in PreShow: tips, duration, completion,
            // the two labels, the two actions, reverse. duration is boxed as float, which the
            // (float) unboxing there requires.
            UIManager.Instance.ShowUI("ui_tips_panel", TipsType.CountDown, tips, duration, actComplete, strApply, strCancel, actApply, actCancel, reverse);
        }

        /// <summary>
        /// 处理常规提示框
        /// </summary>
        public static void DoSimple(string tips, bool hasCancel, Action<bool> actApply, Action actCancel = null, bool toggleEnable = false,
            string strApply = "", string strCancel = "")
        {
            // hasCancel only chooses between the one-button and two-button layouts; all other
            // arguments pass through unchanged.
            if (hasCancel)
            {
                UIManager.Instance.ShowUI("ui_tips_panel", TipsType.SimpleDouble, tips, actApply, actCancel, toggleEnable, strApply, strCancel);
            }
            else
            {
                UIManager.Instance.ShowUI("ui_tips_panel", TipsType.SimpleSingle, tips, actApply, actCancel, toggleEnable, strApply, strCancel);
            }
        }

        public static void DoCostTip(int currencyType,long value, int num, int goodid, Action<bool> actApply, Action actCancel = null)
        {
            // An unknown goods id logs and returns without showing any dialog, so neither callback
            // runs.
            var cfg = GoodsDefManager.instance.GetDataByID(goodid);
            if (cfg == null)
            {
                Debug.Log("不存在物品ID"+goodid);
                return;
            }
            // The language string receives value, currency name, num and the goods name as
            // placeholders 0 to 3.
            string tips = string.Format(Helper.GetLanguage(50010120), value, GameDefine.GetCurrencyName(currencyType), num, cfg.m_name);
            UIManager.Instance.ShowUI("ui_tips_panel", TipsType.SimpleDouble, tips, actApply, actCancel, false, Helper.GetLanguage(60000065), Helper.GetLanguage(60000080));
        }

        public static void DoCostGoodsTip(int goodid ,string tips,Action actApply, Action actCancel =null)
        {
            var cfg = GoodsDefManager.instance.GetDataByID(goodid);
            if (cfg == null)
            {
                Debug.Log("不存在物品ID" + goodid);
                return;
            }
            // Passes the goods definition itself so the panel can load its icon and quality frame
            // and count how many the bag holds.
            UIManager.Instance.ShowUI("ui_tips_panel", TipsType.CostGoods, tips, cfg, actApply, actCancel, false, Helper.GetLanguage(60000065), Helper.GetLanguage(60000080));
        }

        /// <summary>
        /// 消费货币后提示文本 若货币不足会跳转到充值
        /// </summary>
        /// <param name="currencyType">货币类型</param>
        /// <param name="value">数量</param>
        /// <param name="doSomeThing">做什么事情 ，如：升级 购买</param>
        /// <param name="actApply">回调</param>
        /// <param name="actCancel">取消回调</param>
        public static void DoCostTipCheck(int currencyType,long value,string doSomeThing, Action<bool> actApply, Action actCancel = null)
        {
            // Compares the current balance with the cost first; for example a balance of 80
            // against a cost of 100 takes the shortage branch.
            var v = CurrencyManager.Instance.GetCurrencyByType(currencyType);
            if (v < value)
            {
                // In the shortage branch the caller's actApply is replaced: confirming opens
                // "ui_vip_panel" with argument 0 and ignores the toggle flag, while cancelling
                // still runs actCancel.
                Action<bool> act = delegate(bool b)
                {
                    UIManager.Instance.ShowUI("ui_vip_panel", 0);
                 };
                string tips = string.Format(Helper.GetLanguage(50010121), GameDefine.GetCurrencyName(currencyType));
                UIManager.Instance.ShowUI("ui_tips_panel", TipsType.SimpleDouble, tips, act, actCancel, false, Helper.GetLanguage(60000081), Helper.GetLanguage(60000080));
            }
            else
            {
                // With enough currency the prompt is the language prefix followed by amount,
                // currency name and action text, e.g. 100, the currency name, then doSomeThing,
                // and confirming runs the caller's actApply.
                string tips = string.Format(Helper.GetLanguage(50010122) + "{0}{1}{2}", value, GameDefine.GetCurrencyName(currencyType), doSomeThing);
                UIManager.Instance.ShowUI("ui_tips_panel", TipsType.SimpleDouble, tips, actApply, actCancel, false, Helper.GetLanguage(60000065), Helper.GetLanguage(60000080));
            }
        }

        public static void DoDoubleToggle(string tips, Action<bool> actApply, Action<bool> actCancel = null,
           string strApply = "", string strCancel = "")
        {
            // Always enables the toggle row, and both callbacks receive the toggle state as it was
            // at the click.
            UIManager.Instance.ShowUI("ui_tips_panel", TipsType.SimpleDoubleToggle, tips, actApply, actCancel, true, strApply, strCancel);
        }

        /// <summary>
        /// 处理售出清单提示框
        /// </summary>
        public static void DoPriceTip(string tips, List<RewardItem> rewardList, Action actApply, Action actCancel = null)
        {
            // rewardList must be non-null, since ShowSellListTips enumerates it directly.
            UIManager.Instance.ShowUI("ui_tips_panel", TipsType.SellList, tips, rewardList, actApply, actCancel);
        }

        #region 常规面板
        private void LoadSimple()
        {
            simpleAnchor.SetActive(false);
            buttonSimpleToggle.onClick.RemoveAllListeners();
            // The toggle button is wired once here and HideSimple leaves it alone, so its listener
            // survives between dialogs.
            buttonSimpleToggle.onClick.AddListener(OnSimpleToggleButtonClick);
        }

        private void HideSimple()
        {
            // Clearing these stops closures from a previous dialog firing on the next one; each
            // Show* method adds fresh listeners.
            buttonSimpleApply.onClick.RemoveAllListeners();
            buttonSimpleCancel.onClick.RemoveAllListeners();
            buttonSimpleSingle.onClick.RemoveAllListeners();
            simpleAnchor.SetActive(false);

            // Because the reset happens on close, code that reads toggle after HideSimple sees
            // false; ShowToggleTips captures the value before calling this for that reason.
            toggle = false;
            toggleCore.SetActive(toggle);

            HideSelf();
        }

        private void ShowSingleTips(string tips,Action<bool> actApply, Action actClose, bool toggleEnable, string strApply = "", string strCancel = "")
        {
            simpleAnchor.SetActive(true);
            // Only the single button is shown; the apply and cancel buttons stay hidden, though
            // their positions and labels are still set below.
            buttonSimpleApply.gameObject.SetActive(false);
            buttonSimpleCancel.gameObject.SetActive(false);
            buttonSimpleSingle.gameObject.SetActive(true);

            goodQuality.gameObject.SetActive(false);

            textSimpleTips.text = tips;
            toggleObject.SetActive(toggleEnable);

            var applyPos = buttonSimpleApply.GetComponent<RectTransform>();
            // -65.4 puts the button row back in case a cost-goods dialog left it at -130.
            applyPos.anchoredPosition = new Vector2(applyPos.anchoredPosition.x, -65.4f);
            var cancelPos = buttonSimpleCancel.GetComponent<RectTransform>();
            cancelPos.anchoredPosition = new Vector2(cancelPos.anchoredPosition.x, -65.4f);

            // Empty or null labels fall back to language-table entries, 60000062 for apply and
            // 60000080 for cancel.
            if (!string.IsNullOrEmpty(strApply))
                textApply.text = strApply;
            else
                textApply.text = Helper.GetLanguage(60000062);
            if (!string.IsNullOrEmpty(strCancel))
                textCancel.text = strCancel;
            else
                textCancel.text = Helper.GetLanguage(60000080);

            // Hides the countdown layout in case a countdown dialog is still active on this panel.
            countDownAnchor.gameObject.SetActive(false);

            buttonSimpleSingle.onClick.RemoveAllListeners();
            // Hiding first lets the callback open a new dialog on this panel without this close
            // step coming after it.
            buttonSimpleSingle.onClick.AddListener(() =>
            {
                HideSimple();

                if (actApply != null)
                    actApply(toggle);
            });
        }
        /// <summary>
        /// Two-button variant of ShowSingleTips: apply passes the toggle flag, cancel takes no
        /// argument.
        /// </summary>
        private void ShowMulTips(string tips, Action<bool> actApply, Action actCancel, bool toggleEnable, string strApply = "", string strCancel = "")
        {
            simpleAnchor.SetActive(true);
            buttonSimpleApply.gameObject.SetActive(true);
            buttonSimpleCancel.gameObject.SetActive(true);
            buttonSimpleSingle.gameObject.SetActive(false);

            textSimpleTips.text = tips;
            toggleObject.SetActive(toggleEnable);

            goodQuality.gameObject.SetActive(false);

            var applyPos = buttonSimpleApply.GetComponent<RectTransform>();
            applyPos.anchoredPosition = new Vector2(applyPos.anchoredPosition.x, -65.4f);
            var cancelPos = buttonSimpleCancel.GetComponent<RectTransform>();
            cancelPos.anchoredPosition = new Vector2(cancelPos.anchoredPosition.x, -65.4f);

            if (!string.IsNullOrEmpty(strApply))
                textApply.text = strApply;
            else
                textApply.text = Helper.GetLanguage(60000062);
            if (!string.IsNullOrEmpty(strCancel))
                textCancel.text = strCancel;
            else
                textCancel.text = Helper.GetLanguage(60000080);

            countDownAnchor.gameObject.SetActive(false);

            buttonSimpleApply.onClick.RemoveAllListeners();
            buttonSimpleApply.onClick.AddListener(() =>
            {
                HideSimple();

                if (actApply != null)
                    actApply(toggle);
            });
            buttonSimpleCancel.onClick.RemoveAllListeners();
            buttonSimpleCancel.onClick.AddListener(() =>
            {
                HideSimple();

                if (actCancel != null)
                    actCancel();
            });
        }

        /// <summary>
        /// Same two-button layout with the goods icon, quality frame and owned count shown and the
        /// button row moved down to -130; neither callback receives the toggle state.
        /// </summary>
        private void ShowCostGoodsTips(string tips, GoodsDef good, Action actApply, Action actCancel, string strApply = "", string strCancel = "")
        {
            simpleAnchor.SetActive(true);
            buttonSimpleApply.gameObject.SetActive(true);
            buttonSimpleCancel.gameObject.SetActive(true);
            buttonSimpleSingle.gameObject.SetActive(false);

            textSimpleTips.text = tips;

            goodQuality.gameObject.SetActive(true);
            // Both sprites are assigned inside load callbacks rather than returned from the call.
            ResourceManager.Instance.LoadSpriteAsset(good.m_icon, (Sprite _sprite) => {
                goodIcon.sprite = _sprite;
            }, true);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(good.m_quality), (Sprite _sprite) => {
                goodQuality.sprite = _sprite;
            }, true);

            // Shows "1/" followed by the number held in Bag_Type.Bag, e.g. "1/4" when four are
            // owned.
            textGood.text = string.Format("1/{0}", ItemBagPack.instance.GetItemNumber(good.m_id,Bag_Type.Bag)) ;
            var applyPos = buttonSimpleApply.GetComponent<RectTransform>();
            applyPos.anchoredPosition = new Vector2(applyPos.anchoredPosition.x, -130f);
            var cancelPos = buttonSimpleCancel.GetComponent<RectTransform>();
            cancelPos.anchoredPosition = new Vector2(cancelPos.anchoredPosition.x, -130f);

            if (!string.IsNullOrEmpty(strApply))
                textApply.text = strApply;
            else
                textApply.text = Helper.GetLanguage(60000062);
            if (!string.IsNullOrEmpty(strCancel))
                textCancel.text = strCancel;
            else
                textCancel.text = Helper.GetLanguage(60000080);

            countDownAnchor.gameObject.SetActive(false);

            buttonSimpleApply.onClick.RemoveAllListeners();
            buttonSimpleApply.onClick.AddListener(() =>
            {
                HideSimple();

                if (actApply != null)
                    actApply();
            });
            buttonSimpleCancel.onClick.RemoveAllListeners();
            buttonSimpleCancel.onClick.AddListener(() =>
            {
                HideSimple();

                if (actCancel != null)
                    actCancel();
            });
        }

        /// <summary>
        /// Two-button layout whose apply and cancel callbacks both receive the toggle state; button
        /// positions are left as they are.
        /// </summary>
        private void ShowToggleTips(string tips, Action<bool> actApply, Action<bool> actCancel, bool toggleEnable, string strApply = "", string strCancel = "")
        {
            simpleAnchor.SetActive(true);
            buttonSimpleApply.gameObject.SetActive(true);
            buttonSimpleCancel.gameObject.SetActive(true);
            buttonSimpleSingle.gameObject.SetActive(false);

            goodQuality.gameObject.SetActive(false);

            textSimpleTips.text = tips;
            toggleObject.SetActive(toggleEnable);

            if (!string.IsNullOrEmpty(strApply))
                textApply.text = strApply;
            else
                textApply.text = Helper.GetLanguage(60000062);
            if (!string.IsNullOrEmpty(strCancel))
                textCancel.text = strCancel;
            else
                textCancel.text = Helper.GetLanguage(60000080);

            countDownAnchor.gameObject.SetActive(false);

            buttonSimpleApply.onClick.RemoveAllListeners();
            buttonSimpleApply.onClick.AddListener(() =>
            {
                // Reads toggle before HideSimple resets it, otherwise the callback would always
                // receive false.
                var chosen = toggle;
                HideSimple();

                if (actApply != null)
                    actApply(chosen);
            });
            buttonSimpleCancel.onClick.RemoveAllListeners();
            buttonSimpleCancel.onClick.AddListener(() =>
            {
                var chosen = toggle;
                HideSimple();

                if (actCancel != null)
                    actCancel(chosen);
            });
        }

        /// <summary>
        /// Flips the stored state and the check mark together so the two never disagree.
        /// </summary>
        private void OnSimpleToggleButtonClick()
        {
            toggle = !toggle;
            toggleCore.SetActive(toggle);
        }
        #endregion

        #region 售出清单面板
        private void LoadSellList()
        {
            sellListAnchor.SetActive(false);
        }

        private void HideSellList()
        {
            buttonSellApply.onClick.RemoveAllListeners();
            buttonSellCancel.onClick.RemoveAllListeners();
            buttonSellClose.onClick.RemoveAllListeners();

            sellListAnchor.SetActive(false);

            HideSelf();
        }

        private void ShowSellListTips(string tips, List<RewardItem> rewardList, Action actApply, Action actCancel)
        {
            sellListAnchor.SetActive(true);

            countDownAnchor.SetActive(false);

            textSellTips.text = tips;

            // Slot i is reused for reward i; with 3 rewards and 5 existing children, slots 0 to 2
            // are filled and 3 and 4 are hidden by the loop below.
            var index = 0;
            // A null rewardList throws NullReferenceException here, before any button is wired.
            foreach (var it in rewardList)
            {
                var itemTran = UITools.InstantiateChild(index, listTran, true);
                itemTran.gameObject.SetActive(true);
                itemTran.GetComponent<UIItemCircle>().UpdateInfo(it);
                index++;
            }

            for (var j = index; j < listTran.childCount; j++)
            {
                listTran.GetChild(j).gameObject.SetActive(false);
            }

            // Cleared again here so listeners from an earlier sell list cannot stack with the new
            // ones.
            buttonSellApply.onClick.RemoveAllListeners();
            buttonSellCancel.onClick.RemoveAllListeners();
            buttonSellClose.onClick.RemoveAllListeners();

            buttonSellApply.onClick.AddListener(() =>
            {
                HideSellList();

                if (actApply != null)
                    actApply();
            });
            buttonSellCancel.onClick.AddListener(() =>
            {
                HideSellList();

                if (actCancel != null)
                    actCancel();
            });
            // The close button behaves exactly like cancel.
            buttonSellClose.onClick.AddListener(() =>
            {
                HideSellList();

                if (actCancel != null)
                    actCancel();
            });
        }
        #endregion

        #region 倒计时面板
        private void LoadCountDown()
        {
            countDownAnchor.SetActive(false);
        }

        private void HideCountDown()
        {
            // Reached from the coroutine's natural end; the countdown button handlers close with
            // HideSelf directly.
            countDownAnchor.SetActive(false);

            buttonCountDownApply01.onClick.RemoveAllListeners();
            buttonCountDownApply02.onClick.RemoveAllListeners();
            buttonCountDownCancel.onClick.RemoveAllListeners();

            HideSelf();
        }

        private void ShowCountDownTips(string tips, float duration, Action actCompleted, string strApply, string strCancel, 
            Action actApply, Action actCancel, int reverse)
        {
            // The separate countdown text is hidden; the seconds are drawn onto whichever button
            // carries strApply.
            textCountDown.enabled = false;
            countDownAnchor.SetActive(true);

            simpleAnchor.SetActive(false);

            // Cleared on every show because the button handlers close via HideSelf, which does not
            // pass through HideCountDown.
            buttonCountDownApply01.onClick.RemoveAllListeners();
            buttonCountDownApply02.onClick.RemoveAllListeners();
            buttonCountDownCancel.onClick.RemoveAllListeners();

            buttonCountDownApply02.gameObject.SetActive(false);
            // Only an exactly empty strCancel selects the one-button layout; a null strCancel
            // takes the two-button branch.
            if (strCancel == string.Empty)
            {
                //隐藏取消按钮
                textCountDownApply01.text = strApply;
                buttonCountDownApply01.gameObject.SetActive(true);
                buttonCountDownApply02.gameObject.SetActive(false);
                buttonCountDownCancel.gameObject.SetActive(false);
                strCountDownContent = strApply;

                // Stopping the previous coroutine means only one countdown writes labels and fires
                // a completion at a time.
                if (countdown != null)
                    StopCoroutine(countdown);
                countdown = StartCoroutine(CountDown(duration, textCountDownApply01, actCompleted));

                buttonCountDownApply01.onClick.AddListener(() =>
                {
                    if (actApply != null)
                        actApply();
                    HideSelf();
                });
            }
            else if (strCancel != string.Empty)
            {

                buttonCountDownApply01.gameObject.SetActive(false);
                buttonCountDownApply02.gameObject.SetActive(true);
                buttonCountDownCancel.gameObject.SetActive(true);

                // reverse 0 keeps apply on Apply02 and cancel on the cancel button; any other
                // value swaps both labels and handlers, so the timer runs on the cancel-position
                // button, which then carries strApply.
                if (reverse == 0)
                {
                    textCountDownApply02.text = strApply;
                    textCountDownCancel.text = strCancel;
                    strCountDownContent = strApply;

                    buttonCountDownApply02.onClick.AddListener(() =>
                    {
                        if (actApply != null)
                            actApply();
                        HideSelf();
                    });
                    buttonCountDownCancel.onClick.AddListener(() =>
                    {
                        if (actCancel != null)
                            actCancel();
                        HideSelf();
                    });

                    if (countdown != null)
                        StopCoroutine(countdown);
                    countdown = StartCoroutine(CountDown(duration, textCountDownApply02, actCompleted));
                }
                else
                {
                    textCountDownApply02.text = strCancel;
                    textCountDownCancel.text = strApply;
                    strCountDownContent = strApply;

                    buttonCountDownApply02.onClick.AddListener(() =>
                    {
                        if (actCancel != null)
                            actCancel();
                        HideSelf();
                    });
                    buttonCountDownCancel.onClick.AddListener(() =>
                    {
                        if (actApply != null)
                            actApply();
                        HideSelf();
                    });

                    if (countdown != null)
                        StopCoroutine(countdown);
                    countdown = StartCoroutine(CountDown(duration, textCountDownCancel, actCompleted));
                }
            }

            textCountDownTips.text = tips;
        }

        /// <summary>
        /// Adds up frame time until it reaches duration, calling the static hook and rewriting the
        /// label each frame, then runs the completion and closes the countdown layout.
        /// </summary>
        IEnumerator CountDown(float duration, Text textTarget, Action act)
        {
            float time = 0f;
            while (time < duration)
            {
                if (countdownUpdate != null)
                    countdownUpdate();

                // Both values are truncated: for duration 5, time 0.3 shows 5, time 1.2 shows 4
                // and time 4.9 shows 1, and the loop ends at 5 so 0 is never shown; for duration
                // 2.5, time 2.3 shows 0.
                textTarget.text = string.Format("{0}({1})", strCountDownContent, (int)duration - (int)time);

                // Yields one frame before adding Time.deltaTime, so the first label is written at
                // time 0.
                yield return null;

                time += Time.deltaTime;
            }
            // Nulled before the completion runs, so a countdown started from inside the completion
            // keeps its stored coroutine.
            countdown = null;
            countdownUpdate = null;

            if (act != null)
                act();

            // Unlike the button handlers, completion closes through HideCountDown, which also
            // removes the countdown listeners.
            HideCountDown();
        }
        #endregion
    }
}
