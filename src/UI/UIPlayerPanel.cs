/*
 * Drives the player character sheet from the main character singleton's data and the guild, equip,
 * player and server-level managers. OnLoaded runs once to wire the slot toggles, buttons and
 * game-event subscriptions, then fills the attribute, title, guild and portrait views. Each
 * PreShow redraws the equip slots, rebuilds the 3D model, asks for the server level and selects a
 * page tab. Later events re-run the matching refresh method. m_role_obj and m_role_load_id are
 * shared by UpdateRoleMesh, OnWeaponOrFashionChanged and Update. OnShow opens the currency panel,
 * and OnHide closes it along with the equip list it may have opened.
 */
namespace UI
{
    using ProtoMessage;
    using Vector3 = UnityEngine.Vector3;
    using System;
    using Game;
    using UIFrameWork;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using Util;
    using Util.Resources;
    using Util.SingleInstance;

    /// <summary>
    /// Subscriptions are added in OnLoaded and none are removed here, so each refresh method can
    /// run while the panel is hidden and must only touch this panel's own views.
    /// </summary>
    public class UIPlayerPanel : UIBase
    {
        public Button buttonTitle;

        /// <summary>
        /// Toggle i stands for equip slot i: the same index goes to EquipSlotManager.GetEquip, the
        /// equip list panel and the red point key "Equip_Pos_" + i.
        /// </summary>
        [SerializeField, Header("装备和通用部分")] private Toggle[] m_equip_slot;
        [SerializeField]   private Button buttonClose;
        [SerializeField]   private Transform meshPosition;

        [SerializeField]   private Toggle[] togglesPage;
        [SerializeField]   private GameObject serverLevelPanel;
        [SerializeField]   private GameObject serverLevelTips;
        [SerializeField] private GameObject touXiang;
        /// <summary>
        /// The model instance currently shown, or null while none is loaded or after a weapon or
        /// fashion change discards it.
        /// </summary>
        private GameObject m_role_obj;
        /// <summary>
        /// A counter bumped on each UpdateRoleMesh call, so a model load that finishes late can
        /// tell it has been superseded.
        /// </summary>
        private int m_role_load_id;
        /// <summary>
        /// Gates the drag rotation in Update, and is set through SetMeshRotate.
        /// </summary>
        public bool isMeshRotate;

        string[] attrAllTypes3 = "411,405,406,407,408,409,410,412,414,413,415,416,417,425,423,421,424,422,426,427,429,431,430,432,450,451,452,453,454,455,456,457,458,459".Split(',');
        string[] attrAllTypes4 = "411,407,408,405,406,409,410,412,414,413,415,416,417,425,423,421,424,422,426,427,429,431,430,432,450,451,452,453,454,455,456,457,458,459".Split(',');
        /// <summary>
        /// Comma-separated attribute type ids, split once when the panel is built. UpdateAttribute
        /// shows this list or the next one, depending on career. Each list has ten entries, and
        /// they differ only in the ids and order of the second to fourth items.
        /// </summary>
        string[] attrAllTypes = "411,405,406,408,409,410,412,415,417,416".Split(',');
        string[] attrAllTypes2 = "411,407,408,406,409,410,412,415,417,416".Split(',');
        [SerializeField, Header("角色信息部分")] private FightAttributeItem[] roleAttributeItems;
        [SerializeField] private Text textName;
        [SerializeField] private Text textLevel;
        [SerializeField] private Text textExp;
        [SerializeField] private Text textGuildName;
        [SerializeField] private RectTransform expCore;


        [SerializeField] private Button p1_buttonSuitSwitch;
        [SerializeField] private Button p1_buttonPlayerTitle;
        [SerializeField] private Text playerTitle;
        [SerializeField] private Button p1_buttonDoubleExp;
        [SerializeField] private Button p1_buttonAttributeDetail;

        [SerializeField] private Text textGuildAttack;
        [SerializeField] private Text textGuildDefence;
        [SerializeField] private Image imageCareer;

        [SerializeField] private GridLayoutGroup fightGroup;
        [SerializeField] private TextAttributeValue attributeItemPrefab;
        public Text textFightNumber;
        public override void OnLoaded()
        {
            AutoRedPointCheck redCheck = togglesPage[0].GetComponent<AutoRedPointCheck>();
            for (int i = 0; i < m_equip_slot.Length; i++)
            {
                // Each pass copies the loop variable, so every lambda keeps its own slot number
                // rather than the loop's final value.
                int index = i;
                // The listener acts only when a toggle turns on, so switching away from a slot
                // opens nothing.
                m_equip_slot[i].onValueChanged.AddListener(state => { if (state) OnEquipSlotClick(index); });

                GameObject red = m_equip_slot[i].transform.Find("RedPoint").gameObject;
                // Each slot's RedPoint child is registered on the first page toggle's red checker
                // under a key per slot. The equip red check dispatched just below then brings them
                // all up to date at once.
                redCheck.AddDynamicRed(red, "Equip_Pos_" + i);
            }
            BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Player_Equip);


            buttonClose.onClick.AddListener(HideSelf);
            touXiang.GetComponent<Button>().onClick.AddListener(() => { UIManager.Instance.ShowUI("ui_head_panel_tips"); });

            // Titles are drawn once from the current achieveId. Later changes arrive through the
            // TitleChange event subscribed below.
            OnTitleChanged(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.achieveId);

            // The argument is not read by UpdateGuildPractice, so 0 here is only a placeholder for
            // the event signature.
            UpdateGuildPractice(0);
            UpdateGuildInfo();

            GameEventManager.Instance.AddEvent(GameEventEnum.Server_Level, OnServerLevel);
            GameEventManager.instance.AddEvent<int>(GameEventEnum.Guild_Practice_Update, UpdateGuildPractice);
            GameEventManager.instance.AddEvent(GameEventEnum.Guild_Self_Update, UpdateGuildInfo);
            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterWeaponChanged, OnWeaponOrFashionChanged);
            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterFashionChanged, OnWeaponOrFashionChanged);

            GameEventManager.instance.AddEvent<int>(GameEventEnum.TitleChange, OnTitleChanged);
            GameEventManager.Instance.AddEvent(GameEventEnum.EquipSlotUI_UpdateEquip, UpdateEquipSlot);



            p1_buttonAttributeDetail.onClick.AddListener(() => { UIManager.Instance.ShowUI("ui_player_attribute_detail_panel"); });
            p1_buttonPlayerTitle.onClick.AddListener(() => { UIManager.Instance.ShowUI("ui_player_title_panel"); });
            p1_buttonDoubleExp.onClick.AddListener(() => {  });
            p1_buttonSuitSwitch.onClick.AddListener(() => { UIManager.Instance.ShowUI("ui_player_suit_switch_panel"); });
            imageCareer.GetComponent<Button>().onClick.AddListener(() => { UIManager.Instance.ShowUI("ui_career_intro_panel"); });
            buttonTitle.onClick.AddListener(() => { UIManager.Instance.ShowUI("ui_title_change_panel"); });
            // The attribute sheet is filled once now, and then again on every attribute, level-up
            // or experience event.
            UpdateAttribute();
            GameEventManager.Instance.AddEvent(GameEventEnum.PlayerAttributeUpdate, () =>
            {
                UpdateAttribute();
            });
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, () =>
            {
                UpdateAttribute();
            });
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterExpChange, () =>
            {
                UpdateAttribute();
            });
            GameEventManager.Instance.AddEvent(GameEventEnum.Head_Border_Update,UpdateTouxiang);
            GameEventManager.Instance.AddEvent(GameEventEnum.Head_Check_Update, UpdateTouxiang);
            // This draws the portrait now. The border and head-check events redraw it afterwards.
            UpdateTouxiang();

        }

        private void UpdateTouxiang()
        {
            // The portrait object must have children named ImageBorder and ImageIcon, or Find
            // returns null and GetComponent throws.
            var imageBorder = touXiang.transform.Find("ImageBorder").GetComponent<Image>();
            var imageIcon = touXiang.transform.Find("ImageIcon").GetComponent<Image>();
            string tuxiangBorder = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HeadFrame;
            // An empty frame name hides the border instead of loading a sprite.
            if (string.IsNullOrEmpty(tuxiangBorder))
            {
                imageBorder.gameObject.SetActive(false);
            }
            else
            {
                imageBorder.gameObject.SetActive(true);
                ResourceManager.Instance.LoadSpriteAsset(tuxiangBorder, (sprite) =>
                {
                    imageBorder.sprite = sprite;
                }, true);

            }
            string tuxiangUrl = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HeadUrl;
            // With no custom head URL, a built-in head is picked by career and sex. Otherwise the
            // image is downloaded into the same Image.
            if (string.IsNullOrEmpty(tuxiangUrl))
            {
                var info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
                //头像资源
                string headname = GameDefine.GetCareerHeadName(info.m_career, info.m_sex);
                ResourceManager.Instance.LoadSpriteAsset(headname, (sprite) =>
                {
                    imageIcon.sprite = sprite;
                }, true);
            }
            else
            {
                AsyncImageDownload.Instance.SetAsyncImage(tuxiangUrl, imageIcon, false);
            }
        }

        public void GoFashion()
        {
            UIManager.Instance.ShowUI("ui_fashionculture_phantom_panel", 3);
        }
        void OnServerLevel()
        {
            var info = BaseManager<PlayerManager>.Instance.serverLevelMessage;
            int level = info.serverLevel;
            int playerLevel = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
            // The bonus counts as active when a server level is known (non-zero) and the player
            // has reached it. For example, server level 60 with player level 65 gives true, and
            // server level 0 always gives false here.
            bool isServerExpAdd = level != 0 && playerLevel >= level;
           
            // The panel is shown when either PlayerManager reports a bonus or the local check
            // above passes. Otherwise it is just hidden, and its texts keep their old values.
            if (BaseManager<PlayerManager>.Instance.IsServerExpAdd() || isServerExpAdd)
            {
                serverLevelPanel.gameObject.SetActive(true);
                var textServerLevel = serverLevelPanel.transform.Find("TextValue").GetComponent<Text>();
                textServerLevel.text = level + Helper.GetLanguage(50020002);

                var textLevel = serverLevelTips.transform.Find("ImageBG/TextValueLevel").GetComponent<Text>();
                textLevel.text = level + Helper.GetLanguage(50020002);

                var textTitle = serverLevelTips.transform.Find("ImageBG/TextTitle").GetComponent<Text>();
                // The tip title picks one of two texts by whether the player is at or above the
                // server level.
                if (playerLevel >= level)
                {
                    textTitle.text = Helper.GetLanguage(1393052);
                }
                else
                {
                    textTitle.text = Helper.GetLanguage(1393051);
                }

                //获得经验加成
                var expAddValue = BaseManager<PlayerManager>.Instance.GetServerExpAddValue();
                // An empty bonus string hides the add-value row instead of showing a blank value.
                if (string.IsNullOrEmpty(expAddValue))
                {
                    serverLevelTips.transform.Find("ImageBG/AddValuePanel").gameObject.SetActive(false);
                }
                else
                {
                    serverLevelTips.transform.Find("ImageBG/AddValuePanel").gameObject.SetActive(true);
                    var textAddValue = serverLevelTips.transform.Find("ImageBG/AddValuePanel/TextValue").GetComponent<Text>();
                    textAddValue.text = expAddValue;
                }

            }
            else
            {
                serverLevelPanel.gameObject.SetActive(false);
            }


        }
        void OnTitleChanged(int id)
        {
            // Id 0 means no title, which shows a fixed text and skips the definition lookup.
            if (id == 0)
            {
                playerTitle.text = Helper.GetLanguage(50020018);
            }
            else
            {
                var data = SingleInstance<AchievetitleDefManager>.Instance.GetDataByID(id);
                playerTitle.text = Helper.GetLanguage(data.m_name);
            }

        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            // These run on every show, because equipment and appearance may have changed while the
            // panel was hidden.
            UpdateEquipSlot();
            UpdateRoleMesh();

            // This only sends a request. The server-level panel is updated later, when the
            // Server_Level event reaches OnServerLevel.
            BaseManager<PlayerManager>.Instance.ReqServerLevel();


            if (_args.Length == 1)
            {
                int index;
                // An argument that does not parse leaves index at 0, and an index past the last
                // tab also falls back to 0. For example, "1" selects the second tab, while "7"
                // with three tabs selects the first.
                int.TryParse(_args[0].ToString(), out index);
                if (index >= togglesPage.Length)
                {
                    index = 0;
                }
                togglesPage[index].isOn = true;
                // Setting isOn on a toggle that is already on raises no event. The explicit Invoke
                // makes the page's handlers run on every show.
                togglesPage[index].onValueChanged.Invoke(true);

            }
            else
            {
                togglesPage[0].isOn = true;
                togglesPage[0].onValueChanged.Invoke(true);

            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            UIManager.Instance.ShowUI("ui_currency_panel");
        }

        public override void OnHide(UIBase _next_ui)
        {
            // These close the currency panel opened in OnShow and any equip list opened from a
            // slot click.
            UIManager.Instance.HideUI("ui_currency_panel", false);
            UIManager.Instance.HideUI("ui_player_equip_list_panel", false);
        }

        public void ShowGuild()
        {
            // The guild panel opens only if that function is unlocked at the player's level.
            // Otherwise a tip is shown and this panel stays open.
            bool check = SingleInstance<OpenFunctionDefManager>.instance.CheckFunctionOpen
                (GameDefine.FunctionOpen.BANGPAI, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, true);
            if (!check)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020000));
                return;
            }
            UIManager.Instance.ShowUI("ui_guild_panel", "2");
            HideSelf();
        }

        public void FunctionNotOpen()
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020019));
        }

        void UpdateRoleMesh()
        {
            if (m_role_obj != null)
            {
                m_role_obj.transform.localEulerAngles = new Vector3(0, 180, 0);
                UnityEngine.Object.Destroy(m_role_obj);
            }


            var main = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            // Each call takes a fresh id. The load callback below compares its captured id with
            // the latest one, so it only keeps its model if no newer load has started.
            int loadId = ++m_role_load_id;

            GameDefine.GetCharacterMesh(main.mInfo.m_career, main.mInfo.m_sex, main.mInfo.WeaponUpLevel, main.mInfo.IntensifyAwaken, 9,
                main.mInfo.Fashion, main.mInfo.WeaponID, main.mInfo.Wings, obj =>
                {
                    // Two quick calls give ids 1 and 2. If load 1 finishes after load 2 has
                    // started, it sees 1 != 2 and destroys its own object, so only the newest
                    // model is kept.
                    if (loadId != m_role_load_id)
                    {
                        UnityEngine.Object.Destroy(obj);
                        return;
                    }
                    UITools.AddModelShaderAdapter(obj);

                    m_role_obj = obj;
                    m_role_obj.transform.SetParent(meshPosition, false);
                    // The model is parented without keeping its world transform, then reset to the
                    // anchor's origin facing 180 degrees.
                    m_role_obj.transform.localEulerAngles = new Vector3(0, 180, 0);
                    m_role_obj.transform.localPosition = Vector3.zero;
                });

            ResourceManager.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName02( main.mInfo.m_career), (sprite) =>
            {
                imageCareer.sprite = sprite;
            }, true);
        }


        private void OnWeaponOrFashionChanged()
        {
            if (m_role_obj != null)
            {
                // Clearing the field right away also stops Update from rotating an object that is
                // about to be destroyed.
                UnityEngine.Object.Destroy(m_role_obj);
                m_role_obj = null;
            }
            // The model is rebuilt now only while this panel is showing. Otherwise the next
            // PreShow rebuilds it from the new appearance data.
            if (UIManager.Instance.IsShowPanel("ui_player_panel"))
            {
                UpdateRoleMesh();
            }

        }

        private void OnEquipSlotClick(int slot)
        {
            Item equip = BaseManager<EquipSlotManager>.Instance.GetEquip(slot);
            // The equip list always opens for the clicked slot. The comparison tip with mode 1 is
            // added on top only when something is equipped there.
            UIManager.Instance.ShowUI("ui_player_equip_list_panel", slot);
            if (equip != null) //如果有装备弹出对比
            {
                UIManager.Instance.ShowUI("ui_equip_tips2_panel", 1, equip);
            }
        }

        private void UpdateEquipSlot()
        {
            for (int i = 0; i < m_equip_slot.Length; i++)
            {
                DrawEquip(m_equip_slot[i].transform, BaseManager<EquipSlotManager>.Instance.GetEquip(i));
            }
        }

        private void DrawEquip(Transform _tf, Item _item)
        {
            // The slot's first child is the quality frame, its second child is the icon, and it
            // must have a child named TextLevel.
            Image quality = _tf.GetChild(0).GetComponent<Image>();
            Image icon = _tf.GetChild(1).GetComponent<Image>();
            Text text = _tf.Find("TextLevel").GetComponent<Text>();
            if (_item == null)
            {
                quality.enabled = false;
                icon.enabled = false;
                text.text = string.Empty;
            }
            else
            {
                // Both images are disabled until their sprite callback runs, so a slot never shows
                // a sprite left over from earlier equipment while loading.
                quality.enabled = false;
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (_sprite) =>
                {
                    quality.enabled = true;
                    quality.sprite = _sprite;
                }, false);
                icon.enabled = false;
                ResourceManager.Instance.LoadSpriteAsset(_item.m_defInfo.m_icon, (_sprite) =>
                {
                    icon.enabled = true;
                    icon.sprite = _sprite;
                }, false);

                int intensifyLevel = BaseManager<EquipIntensifyManager>.Instance.GetIntensifyLevel(_item);
                // An unenhanced item shows no level text, and enhancement level 5 shows "+5".
                if (intensifyLevel == 0)
                {
                    text.text = string.Empty;
                }
                else
                {
                    text.text = "+" + intensifyLevel;
                }

            }
        }

        public void SetMeshRotate(bool state)
        {
            isMeshRotate = state;
        }

        void Update()
        {
            if (isMeshRotate && m_role_obj != null)
            {
                // While the left mouse button is held, each frame turns the model about the
                // vertical axis by -16 degrees per unit of horizontal mouse movement. Dragging
                // right therefore turns it the negative way.
                if ((Input.GetMouseButton(0)))
                    m_role_obj.transform.Rotate(Vector3.up, Input.GetAxis("Mouse X") * -16f);
            }
        }

        public void OnShowAttrInfoTips(int type)
        {
            UIManager.Instance.ShowUI("ui_attrinfo_tips_panel", type);
        }

        public void OnShowRename()
        {
            UIManager.Instance.ShowUI("ui_rename_panel");
        }

        void UpdateAttribute()
        {
            Text textType = null;
            Text textValue = null;
            // Attribute label text ids are this base plus the attribute type. For example, type
            // 405 reads text 10010405.
            int startLangId = 10010000;
            MainCharacterInfo info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            for (int i = 0; i < roleAttributeItems.Length; i++)
            {
                // Each fixed attribute item's anchor needs the label as its first child and the
                // value as its second.
                textType = roleAttributeItems[i].attrAnchor.GetChild(0).GetComponent<Text>();//类型
                textValue = roleAttributeItems[i].attrAnchor.GetChild(1).GetComponent<Text>();//值
               
                textType.text = Helper.GetLanguage(startLangId + roleAttributeItems[i].attrIndex);
                // The career-specific adjustment is applied to both the label and the value, and
                // the value is formatted as text before that.
                textType.text = GameDefine.GetCareerProperty(textType.text, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career, roleAttributeItems[i].attrIndex);
                int val = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.GetPlayerAttributeValue((AttributeType)roleAttributeItems[i].attrIndex);
                textValue.text = val.ToString();
                textValue.text = GameDefine.GetCareerProperty(textValue.text, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career, roleAttributeItems[i].attrIndex);

            }

            // Destroy is deferred, so the old entries remain children until the end of the frame.
            // The new entries are added alongside them in the meantime. Inactive entries count too:
            // the sheet also refreshes while the panel is hidden.
            TextAttributeValue[] items = fightGroup.GetComponentsInChildren<TextAttributeValue>(true);
            foreach (var item in items)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }

            string[] attrTypes = null; ;
           
            // Controler and Assist careers use the second list. Every other career uses the first.
            if (info.m_career == Career_Type.Controler || info.m_career == Career_Type.Assist)
            {
                attrTypes = attrAllTypes2;
            }
            else
            {
                attrTypes = attrAllTypes;
            }

            int count = 0;
            foreach (var typeStr in attrTypes)
            {
                int type;
                // Entries that fail to parse are skipped without creating a row.
                if (int.TryParse(typeStr, out type))
                {
                    TextAttributeValue item = UnityEngine.Object.Instantiate(attributeItemPrefab);
                    UIEventListener.Get(item.gameObject).OnClick = (x) =>
                    {
                        OnShowAttrInfoTips(2);
                    };
                    // SetParent keeps the world transform by default, so the scale is reset to one
                    // right after reparenting.
                    item.transform.SetParent(fightGroup.transform);
                    item.transform.localScale = Vector3.one;
                    item.gameObject.SetActive(true);

                    string strType = Helper.GetLanguage(startLangId + type);
                    strType = GameDefine.GetCareerProperty(strType, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career, type);
                    var val = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.GetPlayerAttributeValue((AttributeType)type);
                    string strAttr = val.ToString();
                    strAttr = GameDefine.GetCareerProperty(strAttr, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career, type);
                    //暴率攻
                    if (type == 417 || type == 419 || ((type >= 440) && (type <= 449)))
                    {
                        strAttr =  string.Format("{0:N2} %", (float)val / 10);
                    }

                    item.UpdateUI(type, strType, strAttr);
                    count++;

                }
            }


            textName.text = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name;
            textLevel.text = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level + Helper.GetLanguage(50020002);
            textExp.text = string.Format("{0}/{1}", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Exp.ToString(),
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ExpMax.ToString());
            // The bar fill is Exp / ExpMax clamped to 0..1. For example, 300/1200 gives a scale of
            // 0.25, and Exp above ExpMax shows a full bar.
            expCore.localScale = new Vector3(Mathf.Clamp01((float)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Exp / 
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ExpMax), 1, 1);

            string fightAttrName = Helper.GetLanguage(startLangId + 500);

            string fightAttrValue = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.GetPlayerAttributeValue(AttributeType.FIGHT).ToString();
            textFightNumber.text = fightAttrValue;

        }

        void UpdateGuildInfo()
        {
            string guildName = string.Empty;
            // Players without a guild get a fixed text instead of a guild name.
            if (!BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
            {
                guildName = Helper.GetLanguage(50020020);
            }
            else
            {
                GuildEntity info = BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity();
                guildName = info.guildName;
            }
            textGuildName.text = guildName;

        }
        void UpdateGuildPractice(int type)
        {
            int attack = 0;
            int defence = 0;

            // Both practice levels stay 0 unless the player is in a guild and both practice
            // records exist. If either is missing, both show 0.
            if (BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
            {
                GuildPractice attackP = BaseManager<GuildInfoManager>.instance.GetGuildPracticeAttack();
                GuildPractice defenceP = BaseManager<GuildInfoManager>.instance.GetGuildPracticeDefence();
                if (attackP != null && defenceP != null)
                {
                    attack = attackP.level;
                    defence = defenceP.level;

                }
            }

            textGuildAttack.text = Helper.GetLanguage(50020021) + " " + attack;
            textGuildDefence.text = Helper.GetLanguage(50020022) + " " + defence;
        }

    }
}
