/*
 * Shows four currency balances in a top bar and routes its buttons to the shop, exchange and vip
 * panels. OnLoaded subscribes OnCurrencyChanged to Currency_Changed and fills the texts once, and
 * OnDestroy unsubscribes. Update runs a fade-and-slide of the top group while isMotion is set.
 */
using UIFrameWork;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Game;

namespace UI {

    public class UICurrencyPanel : UIBase
    {
        [SerializeField] private CanvasGroup top;
        [SerializeField] private Text text01;
        [SerializeField] private Text text02;
        [SerializeField] private Text text03;
        [SerializeField] private Text text04;
        [SerializeField] private Button btnShopScore;

        public Button buttonYinBi;
        public Button buttonJinBi;
        public Button buttonGold;

        private bool isMotion = false;
        private float deltaTime = 0f;

        public float motionSpeed = 3f;
        public UICurrencyPanel()
        {

        }

        #region 按钮点击回调函数
        public void OnButtonsClick(int index)
        {
        }
        #endregion

        #region protected
        public override void OnLoaded()
        {
            base.OnLoaded();
            // Paired with the RemoveEvent in OnDestroy, so the manager does not keep calling into
            // a destroyed panel.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Currency_Changed, OnCurrencyChanged);
            btnShopScore.onClick.AddListener(() =>
            {
                OnClickShopScore();
            });
            buttonYinBi.onClick.AddListener(() =>
            {
                // In UICurrencyExchangePanel, argument 0 opens the toggle page on its first
                // section, and 2 opens the single exchange section.
                UIManager.Instance.ShowUI("ui_currency_exchange_panel", 0);
            });
            buttonJinBi.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_currency_exchange_panel", 2);
            });
            buttonGold.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_vip_panel", 0);
            });
            // Fills the texts now, since the event only fires on later changes.
            OnCurrencyChanged();
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        private void OnDestroy()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Currency_Changed, OnCurrencyChanged);
        }
        #endregion

        #region private
        private void OnClickShopScore()
        {
            // Skips showing the shop when it is already open; 1 is passed as its page argument.
            if (UIManager.Instance.IsShowPanel("ui_shop_panel") == false)
            {
                UIManager.Instance.ShowUI("ui_shop_panel", 1);
            }
        }

        private void OnCurrencyChanged()
        {
            text01.text = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(2000002).ToString();
            text02.text = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(2000001).ToString();
            text03.text = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(2000003).ToString();
            text04.text = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(2000006).ToString();
        }
        #endregion

        private void Update()
        {
            if (isMotion)
            {
                // Progress goes from 0 to 1 at motionSpeed per second; at the default of 3 the
                // motion takes about a third of a second.
                deltaTime = Mathf.Clamp01(deltaTime + Time.deltaTime * motionSpeed);
                top.alpha = deltaTime;
                // Slides from 50 units above the rest position down to it, while alpha rises with
                // the same progress.
                top.GetComponent<RectTransform>().anchoredPosition = Vector3.Lerp(new Vector3(0, 50, 0), Vector3.zero, deltaTime);

                // Stops once progress reaches 1; Clamp01 keeps it from going past that.
                if (1 - deltaTime <= Mathf.Epsilon)
                {
                    isMotion = false;
                }
            }
        }
    }
}
