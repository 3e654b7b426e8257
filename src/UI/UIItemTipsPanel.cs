/*
 * Shows a tips popup for one Game.Item, with an optional split view for dividing a stack. OnLoaded
 * must run first: it wires the split buttons and the five menu buttons and caches the menu
 * buttons' positions. PreShow reads a screen position, the item and an optional menu flag from its
 * arguments. It fills the icon and text, hides every menu button, and places the panel so that it
 * and the button column stay inside the 1280 reference width. The split view keeps its own count
 * between 1 and the stack size minus one, and hands that count to the ItemBagPack manager's
 * SplitItem.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI
{
    public class UIItemTipsPanel : UIBase
    {
        /// <summary>
        /// Reference screen width in the panel's anchored units. PreShow compares the panel's right
        /// edge, plus one menu button's width, against it.
        /// </summary>
        const float SCREEN_WIDTH = 1280;

        [SerializeField]
        private RectTransform m_panel;
        [SerializeField]
        private GameObject panel_Split;

        [SerializeField]
        private Button[] panelButtons;
        [SerializeField]
        Image m_image_icon;
        [SerializeField]
        Image m_image_quality;
        [SerializeField]
        Text m_text_name;
        [SerializeField]
        Text m_text_level;
        [SerializeField]
        Text m_text_output;
        [SerializeField]
        Text m_text_des;
        [SerializeField]
        Text m_text_price_label;
        [SerializeField]
        Text m_text_price;

        [SerializeField]
        Button buttonSplitAdd;
        [SerializeField]
        Button buttonSplitSubtract;
        [SerializeField]
        Button buttonSplitApply;
        [SerializeField]
        Button buttonSplitClose;

        [SerializeField]
        Image imageSplitQuality;
        [SerializeField]
        Image imageSplitIcon;
        [SerializeField]
        Text textSplitName;
        [SerializeField]
        Text textSplitNumber;

        [SerializeField]
        Image imagePriceIcon;
        /// <summary>
        /// The item being shown. PreShow sets it, and every update and split handler reads it, so
        /// none of them can run before PreShow.
        /// </summary>
        Game.Item m_cur_item;

        /// <summary>
        /// Number of items to split off. It resets to 1 each time the split view opens, and the add
        /// and subtract handlers clamp it to the range 1 to number-1.
        /// </summary>
        int splitNumber = 1;
        /// <summary>
        /// Anchored positions of the first five menu buttons, captured once in OnLoaded before
        /// anything moves them.
        /// </summary>
        Vector3[] panelButtonsOriginPos;

        /// <summary>
        /// Set from the optional third PreShow argument and falls back to true when that argument
        /// is absent.
        /// </summary>
        bool isShowMenu = true;

        public override void OnLoaded()
        {
            // A click on this UI's root object closes the whole tips UI.
            AddEventTrigger(gameObject, EventTriggerType.PointerClick, data =>
            {
                HideSelf();
            });
            buttonSplitAdd.onClick.AddListener(OnSplitAddClick);
            buttonSplitSubtract.onClick.AddListener(OnSplitSubtractClick);
            buttonSplitApply.onClick.AddListener(OnSplitApplyClick);
            buttonSplitClose.onClick.AddListener(OnSplitCloseClick);

            // Assumes panelButtons holds at least five buttons. Index 0 is share, 1 split, 2 find,
            // 3 sell and 4 use, as wired below.
            panelButtonsOriginPos = new Vector3[5];
            for (var i =0; i < 5; i++)
            {
                panelButtonsOriginPos[i] = panelButtons[i].GetComponent<RectTransform>().anchoredPosition;
            }

            panelButtons[0].onClick.AddListener(OnShareButtonClick);
            panelButtons[1].onClick.AddListener(OnSplitButtonClick);
            panelButtons[2].onClick.AddListener(OnFindButtonClick);
            panelButtons[3].onClick.AddListener(OnSellButtonClick);
            panelButtons[4].onClick.AddListener(OnUseButtonClick);
        }

        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            // Argument layout: [0] is a boxed Vector2 position and [1] is the item. The cast on
            // [0] throws if it is not a Vector2. [1] must really be a Game.Item, because
            // UpdateIcon dereferences it at once.
            m_cur_item = _args[1] as Game.Item;
            if (_args.Length > 2)
            {
                isShowMenu = (bool)_args[2];
            }
            else
            {
                isShowMenu = true;
            }
            // Content is filled in before positioning. The position only depends on the panel and
            // button sizes, not on the text.
            UpdateIcon();
            UpdateText();
            UpdateButtons();
            Vector2 pos = (Vector2)_args[0];
            Vector2 realPos = pos;
            // Horizontal clamp example: pos.x 900, panel width 400 and button width 100 give 1400,
            // which exceeds 1280. realPos.x becomes 1280-400-100 = 780, so the button column ends
            // exactly at the right edge.
            if (pos.x + m_panel.sizeDelta.x +
                panelButtons[0].GetComponent<RectTransform>().sizeDelta.x > SCREEN_WIDTH)
            {
                realPos.x = SCREEN_WIDTH - m_panel.sizeDelta.x -
                    panelButtons[0].GetComponent<RectTransform>().sizeDelta.x;
            }
            if (m_panel.sizeDelta.y > pos.y)
            {
                realPos.y = 0f;
            }
            // Whatever the branch above chose, y ends at 0, so only x follows the requested
            // position.
            realPos.y = 0f;
            
            m_panel.anchoredPosition = realPos;
            m_panel.gameObject.SetActive(true);

            // The split view is closed on every show, so a split left open earlier does not carry
            // over to the next item.
            panel_Split.SetActive(false);
        }

        public override void OnHide(UIFrameWork.UIBase _next_ui)
        {
        }

        /// <summary>
        /// The name is the refine-level name from EquipRefineUtils followed by the item's defined
        /// name, tinted with the quality colour. The price label, text and icon are always cleared
        /// and hidden here.
        /// </summary>
        void UpdateText()
        {
            m_text_name.text = $"{Util.EquipRefineUtils.Instance.GetEquipRefineName(m_cur_item.refineLevel)}{m_cur_item.m_defInfo.m_name}";
            m_text_name.color = Game.ItemBagPack.GetItemQualityColor(m_cur_item.m_defInfo.m_quality);
            m_text_level.text = m_cur_item.m_defInfo.m_uselevel.ToString();
            m_text_output.text = m_cur_item.m_defInfo.m_output;

            m_text_des.text = m_cur_item.m_defInfo.m_detail_des;

            m_text_price_label.gameObject.SetActive(false);
            m_text_price.text = string.Empty;
            imagePriceIcon.gameObject.SetActive(false);
        }



        /// <summary>
        /// Each image is disabled before its asynchronous sprite load and re-enabled in the
        /// callback. The previous item's sprite therefore does not show while the new one loads.
        /// </summary>
        void UpdateIcon()
        {
            m_image_quality.enabled = false;
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                Game.ItemBagPack.GetItemQualityRes(m_cur_item.m_defInfo.m_quality),
                (Sprite _sprite) => {
                    m_image_quality.enabled = true;
                    m_image_quality.sprite = _sprite;
                }
            );
            m_image_icon.enabled = false;
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                m_cur_item.m_defInfo.m_icon,
                _sprite => {
                    m_image_icon.enabled = true;
                    m_image_icon.sprite = _sprite;
                }
            );
        }

        /// <summary>
        /// Deactivates every menu button, whatever their number.
        /// </summary>
        void UpdateButtons()
        {
            foreach (var it in panelButtons)
                it.gameObject.SetActive(false);
        }


        /// <summary>
        /// Hides before asking the ItemBagPack manager to use the item, and passes this panel to
        /// that request.
        /// </summary>
        void OnUseButtonClick()
        {
            HideSelf();

            Util.BaseManager<Game.ItemBagPack>.Instance.RequestUseBackPackItem(this);
        }

        /// <summary>
        /// The sell request is made with no item argument, and the UI closes after it.
        /// </summary>
        void OnSellButtonClick()
        {
            Util.BaseManager<Game.ItemBagPack>.Instance.RequestSellBackPackItem();
            HideSelf();
        }

        /// <summary>
        /// Splitting needs at least two items, because the count must stay between 1 and number-1.
        /// For example, a stack of 5 allows 1 to 4. This also keeps the clamp range below valid.
        /// The split view shows the same name, quality frame and icon as the main panel, then
        /// replaces the main panel on screen.
        /// </summary>
        void OnSplitButtonClick()
        {
            if (m_cur_item.number <= 1)
                return;
            splitNumber = 1;
            textSplitNumber.text = splitNumber.ToString();
            textSplitName.text = $"{Util.EquipRefineUtils.Instance.GetEquipRefineName(m_cur_item.refineLevel)}{m_cur_item.m_defInfo.m_name}";
            imageSplitQuality.enabled = false;
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                Game.ItemBagPack.GetItemQualityRes(m_cur_item.m_defInfo.m_quality),
                (Sprite _sprite) => {
                    imageSplitQuality.enabled = true;
                    imageSplitQuality.sprite = _sprite;
                }
            );
            imageSplitIcon.enabled = false;
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(
                m_cur_item.m_defInfo.m_icon,
                _sprite => {
                    imageSplitIcon.enabled = true;
                    imageSplitIcon.sprite = _sprite;
                }
            );
            panel_Split.SetActive(true);
            m_panel.gameObject.SetActive(false);
        }

        void OnFindButtonClick()
        {
        }

        void OnShareButtonClick()
        {

        }

        void OnSplitAddClick()
        {
            // Example: with number 3 and splitNumber 2, 2+1 = 3 is clamped back to 2. Subtracting
            // at 1 stays at 1.
            splitNumber = Mathf.Clamp(splitNumber + 1, 1, m_cur_item.number - 1);
            textSplitNumber.text = splitNumber.ToString();
        }
        void OnSplitSubtractClick()
        {
            splitNumber = Mathf.Clamp(splitNumber - 1, 1, m_cur_item.number - 1);
            textSplitNumber.text = splitNumber.ToString();
        }
        void OnSplitApplyClick()
        {
            // Closes the UI first, then asks the manager to split off splitNumber items from
            // m_cur_item.
            HideSelf();
            Util.BaseManager<Game.ItemBagPack>.Instance.SplitItem(m_cur_item, splitNumber);
        }
        /// <summary>
        /// Closing the split view closes the whole tips UI rather than returning to the main panel.
        /// </summary>
        void OnSplitCloseClick()
        {
            HideSelf();
        }
    }
}
