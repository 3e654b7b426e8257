/*
 * Hosts three sub-panels in one UI, chosen by the first show argument. Argument 0 shows a detail
 * card for a spirit with a pick button, 1 shows an unload card with four attribute rows and a
 * button that sends an equip request, and 2 shows a confirm dialog. PreShow activates only the
 * chosen sub-panel and calls its init method, which fills texts, requests sprites and wires
 * buttons. Every button handler, and any click on the panel root, hides the panel. The static
 * ShowAlertDialog opens the panel with the arguments (2, tips, action) to reach the dialog.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using Util.SingleInstance;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class UIFiveElementTipsPanel : UIBase
    {
        [Header("拾取")] public GameObject pickPanelGameObject;
        [SerializeField] private PickPanel pickPanel;

        [Header("卸载")] public GameObject unloadPanelGameObject;
        [SerializeField] private UnloadPanel unloadPanel;

        [Header("对话框")] public GameObject alertDialogGameObject;
        [SerializeField] private AlertDialog alertDialog;

        /// <summary>
        /// Sub-panel selector. It keeps its previous value when a show passes no arguments.
        /// </summary>
        private int type;
        /// <summary>
        /// Last screen position, held as a Vector2, so the z of the passed Vector3 is dropped.
        /// </summary>
        private Vector2 vector3;



        public override void OnLoaded()
        {
            // Any pointer click that reaches the root object hides the panel.
            UIFrameWork.UIBase.AddEventTrigger(this.gameObject, EventTriggerType.PointerClick, delegate (BaseEventData _arg0)
            {
                HideSelf();
            });
            base.OnLoaded();

        }

        /// <summary>
        /// Entry point for other panels. The leading 2 selects the dialog case in PreShow, followed
        /// by the text and the confirm action.
        /// </summary>
        public static void ShowAlertDialog(string tips,System.Action actApply)
        {
            UIManager.Instance.ShowUI("ui_fiveelement_tips_panel", 2,tips, actApply);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length > 0)
            {
                type = (int)_args[0];
            }
            switch (type)
            {
                case 0:
                    // Case 0 expects a boxed Vector3 at index 1 and a FiveSpirit at index 2. The
                    // value narrows to Vector2 here and widens back with z 0 when it is assigned
                    // to position.
                    vector3 = (Vector3)_args[1];
                    FiveSpirit fiveSpirit = (FiveSpirit)_args[2];
                    pickPanelGameObject.GetComponent<RectTransform>().position = vector3;
                    pickPanelGameObject.SetActive(true);
                    unloadPanelGameObject.SetActive(false);
                    alertDialogGameObject.SetActive(false);
                    initPickPanel(fiveSpirit);
                    break;
                case 1:
                    vector3 = (Vector3)_args[1];
                    RealmPos realmPos = (RealmPos)_args[2];
                    pickPanelGameObject.GetComponent<RectTransform>().position = vector3;
                    pickPanelGameObject.SetActive(false);
                    unloadPanelGameObject.SetActive(true);
                    alertDialogGameObject.SetActive(false);
                    initUnloadPanel(realmPos);
                    break;
                case 2:
                    pickPanelGameObject.SetActive(false);
                    unloadPanelGameObject.SetActive(false);
                    alertDialogGameObject.SetActive(true);
                    // The as casts turn a wrongly typed argument into null instead of throwing,
                    // and a null action is skipped on confirm.
                    initAlertDialog(_args[1] as string, _args[2] as System.Action);
                    break;
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

        }

        /// <summary>
        /// The element label indexes FiveElementStr with m_element_type - 1, so type 1 reads entry
        /// 0. m_attr is split on '_' and needs at least two parts: part 0 becomes the attribute
        /// name and part 1 is shown as the amount.
        /// </summary>
        public void initPickPanel(FiveSpirit fiveSpirit)
        {
            Five_spirit_stoneDef five_Spirit_StoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
            pickPanel.textName.text = string.Format("{0} ({1})", five_Spirit_StoneDef.m_name, UIFiveElementPanel.FiveElementStr[five_Spirit_StoneDef.m_element_type - 1]);
            string[] strArr = five_Spirit_StoneDef.m_attr.Split('_');
            pickPanel.labelAttr.text = Util.FiveSpiritUtil.GetAttrName(strArr[0]);
            pickPanel.textAttr.text = string.Format("增加{0}", strArr[1]);
            // Each callback assigns its image once the sprite is delivered.
            SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(five_Spirit_StoneDef.m_quality), delegate (Sprite sprite)
            {
                pickPanel.imageQuality.sprite = sprite;
            }, true);
            SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(five_Spirit_StoneDef.m_icon, delegate (Sprite sprite)
            {
                pickPanel.imageIcon.sprite = sprite;
            }, true);
            
            pickPanel.textLevel.text = string.Format("{0}{1}", five_Spirit_StoneDef.m_level, Util.Helper.GetLanguage(50020002));
            pickPanel.textExp.text = fiveSpirit.current_exp.ToString();
            pickPanel.textExpUp.text = five_Spirit_StoneDef.m_exp_up.ToString();
            // Clears handlers from earlier shows so one press sends one pick request.
            pickPanel.buttonPick.onClick.RemoveAllListeners();
            pickPanel.buttonPick.onClick.AddListener(delegate ()
            {
                HideSelf();
                Util.BaseManager<FiveElementManager>.instance.RequestFiveSpiritPick(fiveSpirit.id);
            });
        }

        /// <summary>
        /// Rebuilds the list on each call. The old rows and the old bottom button are destroyed,
        /// four new rows are made with indexes 1 to 4, and a fresh bottom button is added last so
        /// it sits below them.
        /// </summary>
        public void initUnloadPanel(RealmPos realmPos)
        {
            FiveSpirit fiveSpirit = realmPos.spirit;
            Five_spirit_stoneDef five_Spirit_StoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
            RealmDef realmDef = SingleInstance<RealmDefManager>.instance.GetDataByID(realmPos.modelId);

            unloadPanel.textName.text = five_Spirit_StoneDef.m_name;
            string[] strArr = five_Spirit_StoneDef.m_attr.Split('_');
            SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(five_Spirit_StoneDef.m_quality), delegate (Sprite sprite)
            {
                unloadPanel.imageQuality.sprite = sprite;
            }, true);
            SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(five_Spirit_StoneDef.m_icon, delegate (Sprite sprite)
            {
                unloadPanel.imageIcon.sprite = sprite;
            }, true);
            unloadPanel.textLevel.text = string.Format("{0}{1}", five_Spirit_StoneDef.m_level, Util.Helper.GetLanguage(50020002));

            foreach (UIFiveSpiritTipsChildItem item in unloadPanel.verticalLayout.GetComponentsInChildren<UIFiveSpiritTipsChildItem>())
            {
                GameObject.Destroy(item.gameObject);
            }

            // Unity names clones after their source plus "(Clone)", so this finds the button made
            // from a template named Bottom.
            Transform button = unloadPanel.verticalLayout.transform.Find("Bottom(Clone)");
            if(button != null)
                GameObject.Destroy(button.gameObject);

            for (int i = 1; i <= 4; i++)
            {
                UIFiveSpiritTipsChildItem item = GameObject.Instantiate(unloadPanel.fiveSpirAttrItem);
                item.transform.SetParent(unloadPanel.verticalLayout.transform);
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                item.UpdateItem(fiveSpirit,realmPos,i);
            }

            GameObject gameObject = GameObject.Instantiate(unloadPanel.buttomButton);
            gameObject.transform.SetParent(unloadPanel.verticalLayout.transform);
            gameObject.transform.localScale = Vector3.one;
            gameObject.gameObject.SetActive(true);
            gameObject.GetComponentInChildren<Button>().onClick.AddListener(delegate ()
            {
                HideSelf();
                // Sends an equip request for the spirit's element type at the slot's m_pos, with 0
                // as the last argument.
                Util.BaseManager<FiveElementManager>.Instance.RequestFiveSpiritEquip(Util.FiveSpiritUtil.GetFiveElementType(fiveSpirit.modelId),realmDef.m_pos,0);
            });
        }


        /// <summary>
        /// Listeners are removed first because the same three buttons serve every dialog opened on
        /// this panel. Close and cancel only hide; confirm runs the action first, then hides.
        /// </summary>
        public void initAlertDialog(string tips,System.Action actionConfirm)
        {
            alertDialog.textTips.text = tips;

            alertDialog.buttonClose.onClick.RemoveAllListeners();
            alertDialog.buttonCancel.onClick.RemoveAllListeners();
            alertDialog.buttonConfirm.onClick.RemoveAllListeners();

            alertDialog.buttonClose.onClick.AddListener(delegate ()
            {
                HideSelf();
            });
            alertDialog.buttonCancel.onClick.AddListener(delegate ()
            {
                HideSelf();
            });
            alertDialog.buttonConfirm.onClick.AddListener(delegate ()
            {
                if (actionConfirm != null) 
                    actionConfirm();
                HideSelf();
            });
        }

        /// <summary>
        /// Serializable, so Unity shows these references as a group in the inspector of the panel.
        /// </summary>
        [System.Serializable]
        public class PickPanel
        {
            public Image imageQuality;
            public Image imageIcon;
            public Text textName;
            public Text textLevel;
            public Text textExp;
            public Text textExpUp;
            public Text labelAttr;
            public Text textAttr;
            public Button buttonPick;
        }

        [System.Serializable]
        public class UnloadPanel
        {
            public Image imageQuality;
            public Image imageIcon;
            public Text textName;
            public Text textLevel;
            public VerticalLayoutGroup verticalLayout;
            public UIFiveSpiritTipsChildItem fiveSpirAttrItem;
            public GameObject buttomButton;
        }

        [System.Serializable]
        public class AlertDialog
        {
            public Button buttonClose;
            public Button buttonCancel;
            public Button buttonConfirm;

            public Text textTips;
        }
    }
}
