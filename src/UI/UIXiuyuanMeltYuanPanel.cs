/*
 * Confirmation dialog for melting yuan of one element type. PreShow takes the element type as its
 * first argument, shows the fragments and currency owned against the amounts in the melt
 * definition, and loads the fragment's quality frame and icon. The OK button sends the melt
 * request for that type and closes the dialog. A Button added to the quality frame at load time
 * opens a simple item tip when the fragment has a goods definition.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;
using Util.Resources;
using Util;

namespace UI
{
    public class UIXiuyuanMeltYuanPanel : UIBase
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text lingyunHava;
        public Text lingyunValue;
        public Text yinbiHava;
        public Text yinbiValue;
        public Button buttonOK;


        private Button button;

        /// <summary>
        /// Element type used by the OK handler; every PreShow replaces it with the first show
        /// argument.
        /// </summary>
        private int elementsType = 1;

        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonOK.onClick.AddListener(() =>
            {
                // 请求熔炼
                XiuyuanManager.Instance.ReqMeltYuan(elementsType);
                HideSelf();
            });

            // Added once at load so that PreShow only has to rebind its click on each show.
            button = imageQuality.gameObject.AddComponent<Button>();
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // The caller must pass an int as the first argument; a missing or differently typed
            // argument throws here.
            elementsType = (int)_args[0];

            LingYuanLevel lingYuanInfo = XiuyuanManager.Instance.GetLevelByElementType(elementsType);
            Yuan_levelDef yuan_LevelDef = Yuan_levelDefManager.Instance.GetDataByID(lingYuanInfo.modelId);
            Yuan_meltDef yuanMaltDef = XiuyuanManager.Instance.GetYuanMeltDef();

            int hava = XiuyuanManager.Instance.GetNumByModelId(yuanMaltDef.m_flagment_id);
            // An owned count below the requirement is wrapped in red rich-text color, e.g. holding
            // 3 of a required 5 shows a red "3" followed by "/ 5".
            if (hava >= yuanMaltDef.m_flagment)
            {
                lingyunHava.text = (hava).ToString();
            }
            else
            {
                lingyunHava.text = "<color=#ff0000>" + hava + "</color>";
            }
            lingyunValue.text = "/ " + yuanMaltDef.m_flagment.ToString();

            // m_costCurrency is read as "type,amount". A part that does not parse becomes 0
            // through TryParse, and a value with fewer than two parts throws on the index.
            string[] m_costCurrency = yuanMaltDef.m_costCurrency.Split(',');
            int currencyType;
            int costCurrency;
            int.TryParse(m_costCurrency[0], out currencyType);
            int.TryParse(m_costCurrency[1], out costCurrency);
            long currencyValue = CurrencyManager.Instance.GetCurrencyByType(currencyType);
            if (currencyValue >= costCurrency)
            {
                yinbiHava.text = (currencyValue).ToString();
            }
            else
            {
                yinbiHava.text = "<color=#ff0000>" + currencyValue + "</color>";
            }
            yinbiValue.text = "/ " + costCurrency;

            // 品质及图标
            YuanDef yuanDef = YuanDefManager.Instance.GetDataByID(yuanMaltDef.m_flagment_id);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(yuanDef.m_quality), (Sprite _sprite) =>
            {
                imageQuality.sprite = _sprite;
            });
            ResourceManager.Instance.LoadSpriteAsset(yuanDef.m_icon, (Sprite _sprite) =>
            {
                imageIcon.sprite = _sprite;
            });

            // The same button is reused on every show, so old listeners are cleared first; without
            // a goods definition the frame stays without a click action.
            button.onClick.RemoveAllListeners();
            GoodsDef goodsDef = GoodsDefManager.instance.GetDataByID(yuanDef.m_id);
            if (goodsDef != null)
            {
                button.onClick.AddListener(() =>
                {
                    UIManager.Instance.ShowUI("ui_item_simple_tips_panel", goodsDef);
                });
            }
        }
    }
}
