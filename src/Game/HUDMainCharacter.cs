/*
 * Name, title, guild and health plate for the player's own character. OnTitleChanged fills in the
 * title and stores the guild post and icon, then rebuilds the guild line. It places the realm and
 * guild icons to the left of text widths estimated from character counts, and each sprite is
 * placed in its asynchronous load callback. Health has two modes: after EnterBattle the bar eases
 * toward the last reported fraction for duration seconds; otherwise it reads HP straight from the
 * main character's info each frame. Rename events update the texts while the component is enabled.
 */
using System.Text;
using UnityEngine;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace Game
{
    public class HUDMainCharacter: HUDBase
    {
        [SerializeField]
        private GameObject leaderObject;
        [SerializeField]
        private Transform core;
        [SerializeField]
        private TextMesh[] nameMeshs;
        [SerializeField]
        private TextMesh[] titleMeshs;
        [SerializeField]
        private TextMesh[] guildNameMeshs;

        [SerializeField]
        private GameObject idlePanel;
        [SerializeField]
        private GameObject battlePanel;

        [SerializeField]
        private Transform anchorTitle;
        [SerializeField]
        private Transform anchorGuildName;

        [SerializeField]
        private SpriteRenderer iconCareer;
        [SerializeField]
        private SpriteRenderer[] iconGuild; 
        [SerializeField]
        private SpriteRenderer[] iconRealm;
        [SerializeField]
        private SpriteRenderer iconTeam;

        // 由于组队信息先到，为了防止主角信息(昵称、职业)未加载完，这里提前存下角色信息
        [HideInInspector]
        public string playerName;
        [HideInInspector]
        public ProtoMessage.Career_Type career;

        private int myGuildPost;
        private string myGuildIcon;

        /// <summary>
        /// percentSpeed is the fraction of the full bar drained per second, and duration is how
        /// many seconds battle mode lasts after EnterBattle.
        /// </summary>
        public float percentSpeed = 2;
        public float duration = 10;

        /// <summary>
        /// Seconds since EnterBattle; it only advances while inBattle.
        /// </summary>
        private float deltaTime;
        private bool inBattle;
        /// <summary>
        /// Both values are fractions of the bar in 0..1: curPercent is what is drawn, and it chases
        /// targetPercent.
        /// </summary>
        private float targetPercent = 1;
        private float curPercent = 1;

        private void Awake()
        {
            for (int i = 0; i < titleMeshs.Length; ++i)
            {
                SetColor(titleMeshs[i], GameDefine.COLOR_HUDTITLE);
            }
            for (int i = 0; i < guildNameMeshs.Length; ++i)
            {
                SetColor(guildNameMeshs[i], GameDefine.COLOR_HUDGUILD);
            }
        }

        void OnEnable()
        {
            // The handler is added here and removed in OnDisable, so a disabled plate receives no
            // rename events.
            GameEventManager.instance.AddEvent<ProtoMessage.GoodsNameChangeResponse>(GameEventEnum.Goods_NameChange, NameChange);
        }

        void OnDisable()
        {
            GameEventManager.instance.RemoveEvent<ProtoMessage.GoodsNameChangeResponse>(GameEventEnum.Goods_NameChange, NameChange);
        }

        void NameChange(ProtoMessage.GoodsNameChangeResponse msg)
        {
            // Only status 1 applies a rename. Player renames set every name mesh; guild renames
            // rebuild the guild line using the stored post and icon.
            if (msg.status == 1)
            {
                if(msg.type == ProtoMessage.NameChange_Type.PLAYER_NAME)
                {
                    for (int i = 0; i < nameMeshs.Length; i++)
                    {
                        nameMeshs[i].text = msg.name;
                    } 
                }
                else if(msg.type == ProtoMessage.NameChange_Type.GUILD_NAME)
                {
                    UpdateGuildName(msg.name);
                }
            }
        }

        public void EnterBattle()
        {
            // Resetting deltaTime restarts the countdown to duration that OnUpdate checks.
            deltaTime = 0;
            inBattle = true;
            battlePanel.SetActive(true);
            idlePanel.SetActive(false);
        }

        void ExitBattle()
        {
            // Clearing inBattle makes OnUpdate go back to reading HP from the character info. The
            // panels are left with battlePanel shown and idlePanel hidden.
            deltaTime = 0;
            inBattle = false;
            battlePanel.SetActive(true);
            idlePanel.SetActive(false);
        }

        protected override void OnUpdateBlood(int curHp, int maxHp, bool immediately)
        {
            base.OnUpdateBlood(curHp, maxHp, immediately);

            //队伍队长显示
            if (TeamInfoManager.instance.HasJoinedTeam() && TeamInfoManager.instance.IsCaptain())
            {
                // This is re-evaluated on every health update, so a change of captain shows up at
                // the next update.
                leaderObject.SetActive(true);
            }
            else
            {
                leaderObject.SetActive(false);
            }

            // When immediately is set, the drawn bar snaps to the new value. Otherwise only the
            // target moves and OnUpdate eases toward it; for example, 80 of 100 gives a target of
            // 0.8.
            if (immediately)
            {
                curPercent = (float)curHp / maxHp;
            }
            targetPercent = (float)curHp / maxHp;
        }

        protected override void OnInit()
        {
            base.OnInit();

            battlePanel.SetActive(true);

            // Names come from the stored playerName, not from the character info.
            for (int i = 0; i < nameMeshs.Length; ++i)
            {
                nameMeshs[i].text = playerName;
            }

            // The career icon is taken from the main character's info, not from the career field.
            // The sprite is assigned when the load callback runs.
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(GameDefine.GetCareerIconName(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career), (sprite) =>
            {
                iconCareer.sprite = sprite;
            }, true);

            // Only guild challenge battles show the team icon, using a fixed sprite; every other
            // battle type hides it.
            if (BattleManager.instance.CurBattleType == BattleType.Guild_Chanllenge)
            {
                iconTeam.gameObject.SetActive(true);

                SingleInstance<ResourceManager>.instance.LoadSpriteAsset("icon_fangyuta_lan", (sprite) =>
                {
                    iconTeam.sprite = sprite;
                }, true);
            }
            else
            {
                iconTeam.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Estimates width as one fontSize per character; for example, 6 characters at size 0.5
        /// give 3.0.
        /// </summary>
        float GetTextWidth(string name, float fontSize)
        {//unity text 

            float textWidth = 0.0f;
            float wordWidth = fontSize;

            textWidth = wordWidth * name.Length;
            return textWidth;
        }

        protected override void OnTitleChanged(int achieveId, string guildName, int nameColor, string guildIcon, int realmLevel, int guildPost)
        {
            // Achievement id 0 hides the title line. A non-zero id with no definition shows an
            // empty title and keeps the current color.
            if (achieveId == 0)
            {
                anchorTitle.gameObject.SetActive(false);
            }
            else
            {
                anchorTitle.gameObject.SetActive(true);
                AchievetitleDef def = AchievetitleDefManager.instance.GetDataByID(achieveId);
                for (int i = 0; i < titleMeshs.Length; ++i)
                {
                    titleMeshs[i].text = def == null ? string.Empty : Helper.GetLanguage(def.m_name);
                    if (def != null)
                    {
                        titleMeshs[i].color = UITools.ColorParse(def.m_color_rgb);
                    }
                }
            }

            // Post and icon must be stored before UpdateGuildName, which reads them; guild renames
            // reuse them later.
            myGuildPost = guildPost;
            myGuildIcon = guildIcon;
            // This also decides whether the guild anchor is active, which the title placement
            // below depends on.
            UpdateGuildName(guildName);            

            if (realmLevel == 0)
            {
                for (int i = 0; i < iconRealm.Length; ++i)
                {
                    iconRealm[i].gameObject.SetActive(false);
                }
            }
            else
            {
                BoundaryDef def = BoundaryDefManager.Instance.GetDataByID(realmLevel);

                //获取名称宽度 //和帮会名称格式调整成一样的。
                float nameWidth = 0.5f * nameMeshs[0].text.Length;
                // Realm icons sit to the left of the name, offset by its estimated width plus 2.1.
                // For example, a 6-character name gives x = -(3 + 2.1) = -5.1. The width is
                // captured before the sprite loads.
                SingleInstance<ResourceManager>.instance.LoadSpriteAsset(def.m_iconName, (sprite) =>
                {
                    for (int i = 0; i < iconRealm.Length; ++i)
                    {
                        iconRealm[i].gameObject.SetActive(true);
                        Vector3 pos = iconRealm[i].transform.localPosition;
                        pos.x = (nameWidth + 2.1f) * -1f;
                        iconRealm[i].transform.localPosition = pos;
                        iconRealm[i].sprite = sprite;
                        iconRealm[i].size = new Vector2(1.03f, 0.45f);

                    }
                }, true);

            }

            // With a title but no guild line, the title sits at height 1.0; in every other case it
            // sits at 1.41.
            if (anchorTitle.gameObject.activeSelf && !anchorGuildName.gameObject.activeSelf)
            {
                anchorTitle.transform.localPosition = Vector3.up * 1.0f;
            }
            else
            {
                anchorTitle.transform.localPosition = Vector3.up * 1.41f;
            }


            // Color 0 starts from the first preset and lets the VIP level adjust it. Colors 1 and
            // 2 use fixed presets, and any other value leaves the names unchanged.
            switch (nameColor)
            {
                case 0:
                    var namecolor = UITools.GetVipColor(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.VipLevel, GameDefine.COLOR_HUDNAME00);
                    for (int i = 0; i < nameMeshs.Length; ++i)
                    {
                        nameMeshs[i].color = namecolor;
                    }
                    break;
                case 1:
                    for (int i = 0; i < nameMeshs.Length; ++i)
                    {
                        nameMeshs[i].color = GameDefine.COLOR_HUDNAME01;
                    }
                    break;
                case 2:
                    for (int i = 0; i < nameMeshs.Length; ++i)
                    {
                        nameMeshs[i].color = GameDefine.COLOR_HUDNAME02;
                    }
                    break;
                default:
                    break;
            }
        }

        void UpdateGuildName(string guildName)
        {
            // A null or empty guild name hides the guild line, but the text and icon are still
            // set.
            anchorGuildName.gameObject.SetActive(!string.IsNullOrEmpty(guildName));

            StringBuilder nameSB = new StringBuilder();
            StringBuilder plainNameSB = new StringBuilder();
            nameSB.Append(guildName);
            plainNameSB.Append(guildName);
            // Posts 0 and 3 add no label. Posts 1 and 2 append a colored label to the shown text
            // and the same label without color tags to the measured text.
            if (myGuildPost == 0 || myGuildPost == 3)
            {
            }
            else if (myGuildPost == 1)
            {
                nameSB.Append(" <color=#8797FFFF>[帮主]</color>");

                plainNameSB.Append(" [帮主]");
            }
            else if (myGuildPost == 2)
            {
                nameSB.Append(" <color=#8797FFFF>[副帮主]</color>");

                plainNameSB.Append(" [副帮主]");
            }

            // Width is measured on the plain text so that color tags do not count. For example, a
            // 4-character name plus a 5-character label gives 9 × 0.45 = 4.05, which puts the icon
            // at x = -4.85.
            float guildNameWidth = 0.45f * plainNameSB.Length;
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(myGuildIcon, (sprite) =>
            {
                for (int i = 0; i < iconGuild.Length; ++i)
                {
                    Vector3 pos = iconGuild[i].transform.localPosition;
                    pos.x = (guildNameWidth + 0.8f) * -1;
                    iconGuild[i].transform.localPosition = pos;
                    iconGuild[i].sprite = sprite;
                    iconGuild[i].size = new Vector2(0.36f, 0.36f);
                }
            }, true);

            for (int i = 0; i < guildNameMeshs.Length; ++i)
            {
                guildNameMeshs[i].text = nameSB.ToString();
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (inBattle)
            {
                // A drop drains at percentSpeed per second and stops at the target; for example,
                // going from 1.0 to 0.5 at speed 2 takes 0.25 s. A rise, or an equal value, jumps
                // straight to the target.
                if (curPercent > targetPercent)
                {
                    curPercent = Mathf.Clamp(curPercent - percentSpeed * Time.deltaTime, targetPercent, 1);
                } 
                else
                {
                    curPercent = Mathf.Clamp01(targetPercent);
                }
                core.localScale = new Vector3(curPercent, 1, 1);

                deltaTime += Time.deltaTime;

                // Battle mode ends duration seconds after EnterBattle; health updates do not
                // extend it.
                if (deltaTime >= duration)
                {
                    ExitBattle();
                }
            }
            else
            {
                // Out of battle the bar shows current HP, treating MaxHP as at least 1 and
                // clamping the result to 0..1.
                curPercent = ((float)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HP) / Mathf.Max(1, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.MaxHP);
                curPercent = Mathf.Clamp01(curPercent);
                core.localScale = new Vector3(curPercent, 1, 1);
            }
        }
    }
}
