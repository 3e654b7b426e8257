/*
 * Drives the overhead display of another player: the name, the achievement title, a guild line
 * with rank, guild, realm, career and team icons, and a health bar that drains smoothly. OnInit,
 * OnTitleChanged, OnUpdateBlood and OnUpdate override HUDBase hooks. ShowByMode and
 * CheckByFriendType are public and switch between the idle and battle panels. OnInit keeps the
 * battle panel on for fight maps and guild boss instances, and ShowByMode ignores every request
 * there. The bar state lives in curPercent and targetPercent: OnUpdateBlood writes them and
 * OnUpdate reads them each frame.
 */
using System.Text;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using Util.Resources;
using ProtoMessage;
using Util.SingleInstance;

namespace Game
{ 
    public class HUDOtherPlayer : HUDBase
    {
        /// <summary>
        /// Shown only while owner.m_info.isCaptain is true, and refreshed on every health update.
        /// </summary>
        [SerializeField]
        GameObject[] leaderObjects;

        [SerializeField]
        Transform core;

        /// <summary>
        /// Every mesh in each of these arrays gets the same text. The text in nameMeshs[0] also
        /// sets the realm icon offset in OnTitleChanged.
        /// </summary>
        [SerializeField]
        TextMesh[] nameMeshs;

        [SerializeField]
        TextMesh[] titleMeshs;

        [SerializeField]
        TextMesh[] guildNameMeshs;

        [SerializeField]
        Transform anchorTitleIdle;

        [SerializeField]
        Transform anchorGuildNameIdle;

        [SerializeField]
        Transform anchorTitleFight;

        [SerializeField]
        Transform anchorGuildNameFight;

        [SerializeField]
        GameObject idlePanel;

        [SerializeField]
        GameObject battlePanel;

        [HideInInspector]
        public string playerName;

        [HideInInspector]
        public Career_Type career;

        [HideInInspector]
        public OtherPlayer owner;

        [SerializeField]
        SpriteRenderer iconCareer; 

        [SerializeField]
        SpriteRenderer[] iconGuild; 

        [SerializeField]
        SpriteRenderer[] iconRealm; 

        [SerializeField]
        SpriteRenderer iconTeam;

        /// <summary>
        /// CheckByFriendType picks between these bar sprites: friendBlood for friends and
        /// enemyBlood for every other type.
        /// </summary>
        public Sprite friendBlood;
        public Sprite enemyBlood;

        #region PrivateMember

        /// <summary>
        /// Fill fraction the bar is heading to, set from curHp/maxHp in OnUpdateBlood.
        /// </summary>
        private float targetPercent = 1f;

        /// <summary>
        /// Fill fraction currently drawn as the x scale of core; OnUpdate moves it toward
        /// targetPercent.
        /// </summary>
        private float curPercent = 1f;

        /// <summary>
        /// Drain rate in fill fraction per second; at 2 a full bar empties in half a second.
        /// </summary>
        public float percentSpeed = 2;

        public float duration = 10;

        private float deltaTime;

        /// <summary>
        /// Set by EnterBattle and cleared by OutBattle. While true it keeps the bar animating and
        /// stops UnSelect from going back to idle.
        /// </summary>
        private bool inBattle =false;

        /// <summary>
        /// True only in fight maps and guild boss instances, where the bar animates whatever
        /// inBattle holds.
        /// </summary>
        private bool bShowBlood = false;

        //是否常态显示
        private bool isAlwaysShow = false;

        #endregion

        public int teamSide;

        /// <summary>
        /// Sets the default colours for titles and guild names; OnTitleChanged later overrides the
        /// title colour when the achievement definition exists.
        /// </summary>
        void Awake()
        {
            foreach (var titleMesh in this.titleMeshs)
            {
                this.SetColor(titleMesh, GameDefine.COLOR_HUDTITLE);
            }

            foreach (var guildNameMesh in this.guildNameMeshs)
            {
                this.SetColor(guildNameMesh, GameDefine.COLOR_HUDGUILD);
            }
        }

        /// <summary>
        /// PK界面外 复查血条类型
        /// </summary>
        public void CheckByFriendType()
        {
            // Friends and duel targets are forced into battle mode, unless ShowByMode ignores the
            // request in fight scenes. Other types only swap the sprite and keep their current
            // panel.
            if (owner.GetBattleTargetType() == BattleTargetType.Friend)
            {
                core.GetComponentInChildren<SpriteRenderer>().sprite = friendBlood;
                ShowByMode(HUDShowMode.EnterBattle);
            }
            else if (owner.GetBattleTargetType() == BattleTargetType.DuelTarget)
            {
                core.GetComponentInChildren<SpriteRenderer>().sprite = enemyBlood;
                ShowByMode(HUDShowMode.EnterBattle);
            }
            else
            {
                core.GetComponentInChildren<SpriteRenderer>().sprite = enemyBlood;
            }
        }

        /// <summary>
        /// 获取一个字符串占用的位置
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        float GetTextWidth(string name,float fontSize)
        {
            // Counts fontSize per character, with every character weighted the same; "abcd" at 0.5
            // gives 2.0.
            float res = 0;
            float size = fontSize;
            res = size * name.Length;
            return res;
        }

        protected override void OnTitleChanged(int achieveId, string guildName, int nameColor, string guildIcon, int realmLevel, int guildPost)
        {

            #region Main

            // An id of 0 means no title. Both title anchors hide, and the title meshes keep their
            // previous text.
            if (achieveId == 0)
            {
                this.anchorTitleIdle.gameObject.SetActive(false);
                this.anchorTitleFight.gameObject.SetActive(false);
            }
            else
            {
                this.anchorTitleIdle.gameObject.SetActive(true);
                this.anchorTitleFight.gameObject.SetActive(true);

                // If no definition is found, the anchors stay active with empty text and the
                // colour is left unchanged.
                var thisData = AchievetitleDefManager.instance.GetDataByID(achieveId);

                foreach (var titleMesh in titleMeshs)
                {
                    titleMesh.text = thisData == null ? string.Empty : Helper.GetLanguage(thisData.m_name);
                    if (thisData != null)
                        titleMesh.color = UITools.ColorParse(thisData.m_color_rgb);
                }
            }

            // The guild line shows only for a non-empty guild name. The title placement further
            // down reads these activeSelf values, so these lines must stay before it.
            anchorGuildNameIdle.gameObject.SetActive(!string.IsNullOrEmpty(guildName));
            anchorGuildNameFight.gameObject.SetActive(!string.IsNullOrEmpty(guildName));
            var guildSb = new StringBuilder();
            var plainGuildSb = new StringBuilder();
            guildSb.Append(guildName);
            plainGuildSb.Append(guildName);
            // Posts 1 and 2 append a coloured rank tag; 0, 3 and any other value add nothing.
            if (guildPost == 0 || guildPost == 3)
            {

            }
            else if (guildPost == 1)
            {
                guildSb.Append(" <color=#8797FFFF>[帮主]</color>");
                // plainGuildSb holds the same text without colour markup so its Length counts only
                // visible characters for the width estimate.
                plainGuildSb.Append(" [帮主]");
            }
            else if (guildPost == 2)
            {
                guildSb.Append(" <color=#8797FFFF>[副帮主]</color>");
                plainGuildSb.Append(" [副帮主]");
            }
            // Allows 0.45 per visible character. A 4-character guild plus " [帮主]" is 9 characters
            // and 4.05 wide, so the callback below moves each guild icon to x = -(4.05 + 0.8) =
            // -4.85.
            float guildNameWidth = 0.45f * plainGuildSb.Length;
            
            // The callback captures guildNameWidth and sets the sprite and x position of every
            // guild icon, keeping y and z.
            ResourceManager.instance.LoadSpriteAsset(guildIcon, sprite =>
            {
                foreach (var sprender in iconGuild)
                {
                    var iconCareesVec = sprender.transform.localPosition;
                    iconCareesVec.x = (guildNameWidth + 0.8f) * -1;
                    sprender.transform.localPosition = iconCareesVec;

                    sprender.sprite = sprite;
                }

            }, true);


            // Realm 0 hides every realm icon; otherwise the load callback turns them on again.
            if(realmLevel == 0)
            {
                foreach (var sprender in iconRealm)
                {
                    sprender.gameObject.SetActive(false);
                }
            }
            else
            {
                var model = BoundaryDefManager.Instance.GetDataByID(realmLevel);
                // Reads the text in nameMeshs[0] as it is now, so the name must already be written
                // (OnInit writes it). A 6-character name gives 3.0 and an icon x of -(3.0 + 2.1) =
                // -5.1.
                var nameWidth = 0.5f * nameMeshs[0].text.Length;
                ResourceManager.instance.LoadSpriteAsset(model.m_iconName, sprite =>
                {
                    foreach (var sprender in iconRealm)
                    {
                        sprender.gameObject.SetActive(true);
                        var iconCareesVec = sprender.transform.localPosition;
                        iconCareesVec.x = (nameWidth + 2.1f) * -1;
                        sprender.transform.localPosition = iconCareesVec;

                        sprender.sprite = sprite;
                        sprender.size = new Vector2(1.03f, 0.45f);
                    }

                }, true);
            }


            // A title with no guild line drops to the guild line's height (0.41 idle, 0.86 fight).
            // Otherwise it sits above the guild line at 0.8 or 1.25.
            if (anchorTitleIdle.gameObject.activeSelf && !anchorGuildNameIdle.gameObject.activeSelf )
            {
                anchorTitleIdle.transform.localPosition = Vector3.up * 0.41f;
            }
            else
            {
                anchorTitleIdle.transform.localPosition = Vector3.up * 0.8f;
            }

            if (anchorTitleFight.gameObject.activeSelf && !anchorGuildNameFight.gameObject.activeSelf)
            {
                anchorTitleFight.transform.localPosition = Vector3.up * 0.86f;
            }
            else
            {
                anchorTitleFight.transform.localPosition = Vector3.up * 1.25f;
            }

            // The guild text is written before the duel check below, so it updates even when the
            // name colour step is skipped.
            foreach (var guildNameMesh in guildNameMeshs)
            {
                guildNameMesh.text = guildSb.ToString();
            }

            #endregion

            #region Color
            //若是仇人给中予最高优先级
            if (BaseManager<PKInfoManager>.instance.IsDuelTarget(owner.m_info.id))
                return;

            // Reached only for players who are not duel targets. 0 uses a colour from the VIP
            // level, passed with COLOR_HUDNAME00; 1 and 2 use fixed colours; any other value
            // leaves the current name colour.
            switch (nameColor)
            {
                case 0:
                    {
                        var color = UITools.GetVipColor(owner.m_info.VipLevel, GameDefine.COLOR_HUDNAME00);
                        foreach (var nameMesh in nameMeshs)
                        {
                            nameMesh.color = color;
                        }
                    }
                    break;
                case 1:
                    {
                        foreach (var nameMesh in nameMeshs)
                        {
                            nameMesh.color = GameDefine.COLOR_HUDNAME01;
                        }
                    }
                    break;
                case 2:
                    {
                        foreach (var nameMesh in nameMeshs)
                        {
                            nameMesh.color = GameDefine.COLOR_HUDNAME02;
                        }
                    }
                    break;
                default:
                    break;
            }
            #endregion
        }

        protected override void OnUpdateBlood(int curHp, int maxHp, bool immediately)
        {
            base.OnUpdateBlood(curHp, maxHp, immediately);
            if (immediately)
            {
                // With immediately set, the drawn fill jumps to the new value instead of draining;
                // 50/200 sets both fractions to 0.25.
                curPercent = curHp * 1.0f / maxHp;
            }

            // Always updated, so without immediately OnUpdate drains from the old curPercent down
            // to this value.
            targetPercent = curHp * 1.0f / maxHp;

            if (owner.m_info.isCaptain)
            {
                foreach (var leaderObj in leaderObjects)
                {
                    leaderObj.SetActive(true);
                }
            }
            else
            {
                foreach (var leaderObj in leaderObjects)
                {
                    leaderObj.SetActive(false);
                }
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Fight maps and guild boss instances show the battle panel for the whole life of this
            // HUD, and ShowByMode then ignores requests.
            if(SingleInstance<SceneManager>.instance.CurSceneType ==Map_Type.Fight_Map || BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Guild_Boss)
            {
                battlePanel.SetActive(true);
                idlePanel.SetActive(false);
                bShowBlood = true;
            }
            else
            {
                battlePanel.SetActive(false);
                idlePanel.SetActive(true);
                bShowBlood = false;
            }

            foreach (var nameMesh in nameMeshs)
            {
                nameMesh.text = playerName;
            }

            // The career icon is taken from owner.m_info.Career, not from the career field.
            ResourceManager.instance.LoadSpriteAsset(GameDefine.GetCareerIconName(owner.m_info.Career), sprite =>
              {
                  this.iconCareer.sprite = sprite;
              }, true);

            // The team icon appears only in guild challenge battles. teamSide must be assigned
            // before OnInit; it is compared with the main character's side to pick one of two
            // sprites.
            if (BaseManager<BattleManager>.instance.CurBattleType == BattleType.Guild_Chanllenge)
            {

                iconTeam.gameObject.SetActive(true);

                if (teamSide == Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide)
                {
                    ResourceManager.instance.LoadSpriteAsset("icon_fangyuta_lan", sprite =>
                   {
                       this.iconTeam.sprite = sprite;
                   }, true);
                }
                else
                {
                    ResourceManager.instance.LoadSpriteAsset("icon_fangyuta_hong", sprite =>
                    {
                        this.iconTeam.sprite = sprite;
                    }, true);
                }
            }
            else
            {
                iconTeam.gameObject.SetActive(false);
            }
        }

        protected override void OnUpdate()
        {    
            base.OnUpdate();

            // Both branches follow one rule. A falling target drains at percentSpeed per second:
            // from 1.0 to 0.4 at speed 2 takes 0.3 s, at 0.2 per 0.1 s frame, clamped at 0.4. A
            // rising or equal target snaps at once, clamped to 0..1. When neither flag is set the
            // bar scale stays frozen.
            if(bShowBlood == true)
            {
                if (curPercent > targetPercent)
                {
                    curPercent = Mathf.Clamp(curPercent - percentSpeed * Time.deltaTime, targetPercent, 1.0f);
                }
                else
                {
                    curPercent = Mathf.Clamp01(targetPercent);
                }

                core.localScale = new Vector3(curPercent, 1, 1);
            }
            else if(inBattle == true)
            {
                if (curPercent > targetPercent)
                {
                    curPercent = Mathf.Clamp(curPercent - percentSpeed * Time.deltaTime, targetPercent, 1.0f);
                }
                else
                {
                    curPercent = Mathf.Clamp01(targetPercent);
                }

                core.localScale = new Vector3(curPercent, 1, 1);
            }
            else
            {

            }
        }

        public void ShowByMode(HUDShowMode mode)
        {
            // Requests are ignored in scenes where OnInit fixed the battle panel.
            if(SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Fight_Map || BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Guild_Boss)
            {
                return;
            }

            switch (mode)
            {
                case HUDShowMode.EnterBattle:
                    {
                        deltaTime = 0;
                        inBattle = true;
                        battlePanel.SetActive(true);
                        idlePanel.SetActive(false);
                            
                        break;
                    }
                case HUDShowMode.OutBattle:
                    {
                        // Friends and duel targets keep their battle panel, and a null owner
                        // changes nothing.
                        if(owner !=null)
                        {
                            if (owner.GetBattleTargetType() !=BattleTargetType.Friend)
                            {
                                if (owner.GetBattleTargetType()!= BattleTargetType.DuelTarget)
                                {
                                    deltaTime = 0;
                                    inBattle = false;
                                    battlePanel.SetActive(false);
                                    idlePanel.SetActive(true);
                                }
                            }
                        }
                    }
                    break;

                case HUDShowMode.Select:
                    {
                        // Selecting an enemy shows the battle panel without setting inBattle.
                        // Outside fight scenes the bar therefore does not animate, and UnSelect
                        // can hide it again.
                        if(owner.GetBattleTargetType() == BattleTargetType.Enemy)
                        {
                            battlePanel.SetActive(true);
                            idlePanel.SetActive(false);
                        }
                    }
                    break;

                case HUDShowMode.UnSelect:
                    {
                        if (inBattle == false)
                        {
                            battlePanel.SetActive(false);
                            idlePanel.SetActive(true);
                        }
                    }
                    break;
            }
        }
    }
}
