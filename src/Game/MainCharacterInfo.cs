/*
 * Holds the local player's character state and keeps it in step with the server. ChangeInfo loads
 * the full record from the login player-info message, and ChangeSelectPlayerInfo loads the smaller
 * PlayerBase record shown on character selection. After that, ChangeAttribute applies single
 * property updates: it stores the value, refreshes the bound character's model or HUD, raises game
 * events, and then hands the update to the base class. A separate attribute table, filled by
 * ResPlayerAttributeMessage and read through GetPlayerAttributeValue, backs derived values such as
 * PowerValue, while getters like Speed, FashionSizeId and CurveName compute their results from the
 * stored fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using Util.Resources;

namespace Game
{
    public class MainCharacterInfo : CharacterBaseInfo
    {
        public int WeaponID        { get; private set; }
        public int m_weaponItemID;
        public int TeamID          { get; private set; }
        public int FiveElementType { get; set; } = 1;//对应Resolution表中的五行福
        public int TeamId;
        /// <summary>
        /// Both revive counters are written only by ChangeInfo and by the two sesurrection cases of
        /// ChangeAttribute.
        /// </summary>
        public int m_reviveCount;//已经免费复活次数
        public int m_maxReviveCount;//可免费复活次数

        public int achieveId;
        private string m_guildName;
        private string m_guildIcon;
        private int m_guildPost;
        private int m_realmLevel;
        /// <summary>
        /// Keyed by buff ID. ChangeInfo adds new buffs or replaces existing ones, and nothing in
        /// this class removes an entry.
        /// </summary>
        public Dictionary<long, BuffAttribute> Buffs = new Dictionary<long, BuffAttribute>();
        public PK_Model PKState;
        public int isExpAdd;
        public Career_Type m_career = Career_Type.ALl_Career;
        public Sex_Type m_sex = Sex_Type.Man;

        public MainCharacterInfo():base()
        { 
        }

        /// <summary>
        /// Always returns GameDefine.CLOSE_TO_PLAYER_SIZE, whatever the base class would report.
        /// </summary>
        public override float Size
        {
            get { return GameDefine.CLOSE_TO_PLAYER_SIZE; }
        }
        public bool isSafeArea { get; set; }


        #region 各种属性字段
        public int Level            { get; set; }
        public long Exp              { get; set; }
        public long ExpMax           { get; set; }
        public long LoginOutTime     { get; set; }
        public bool IsOnValidNavMesh { get; set; } = true;
        /// <summary>
        /// The setter stores the base speed unchanged. The getter adds
        /// GameDefine.TASK_RUNNING_SPEED_ADD only while ActionState is Fast_Running, the same test
        /// IsTaskRunning uses.
        /// </summary>
        public override float Speed
        {
            get
            {
                return ActionState == CharacterMountStateType.Fast_Running ? speed + GameDefine.TASK_RUNNING_SPEED_ADD : speed;
            }
            set { speed = value; }
        }
        public bool FightState      { get; set; }
        public int PowerValue {
            get
            {
                // Reads the FIGHT entry from the attribute table, so it is 0 until a
                // ResPlayerAttributeMessage has supplied that entry.
                return GetPlayerAttributeValue(AttributeType.FIGHT);
            }
        }
        public int VipLevel         { get; set; }
        public int Mount            { get; private set; }
        public int Fashion          { get; private set; }
        /// <summary>
        /// With no fashion (0), the id is built from career and sex. If the enums' underlying
        /// values were 2 and 1, the result would be 2 * 10 + 1 = 21. Any nonzero Fashion is
        /// returned as is.
        /// </summary>
        public int FashionSizeId {
            get
            {
                if(Fashion != 0)
                {
                    return Fashion;
                }
                return (int)m_career * 10 + (int)m_sex;
            }
        }
        public int Wings            { get; private set; }

        public string WingsMeshName {
            get
            {
                // Returns an empty string both when no wings are worn (0) and when the wing ID has
                // no FashionDef.
                if (Wings == 0)
                {
                    return string.Empty;
                }
                FashionDef wingDef = SingleInstance<FashionDefManager>.instance.GetDataByID(Wings);
                if(wingDef != null)
                {
                    return wingDef.m_meshName;
                }

                return string.Empty;
            }
        }

        public CharacterMountStateType ActionState { get; set; }
        public int NameColor          { get; set; }
        public long CreateTime        { get; set; }

        /// <summary>
        /// 仙盟名称
        /// </summary>
        public string GuildName
        {
            get
            {
                // Fills itself lazily. While the stored name is null or empty and the player has
                // joined a guild, the name is copied from GuildInfoManager's own guild entity, and
                // later reads reuse the cached value.
                if(string.IsNullOrEmpty(m_guildName) && BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
                {
                    m_guildName = BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity().guildName;
                }
                return m_guildName;
            }
            set { m_guildName = value; }
        }
        /// <summary>
        /// 仙盟图标
        /// </summary>
        public string GuildIcon
        {
            get
            {
                // Uses the same lazy rule as GuildName, copying guildIcon from the self guild
                // entity when the cache is empty.
                if (string.IsNullOrEmpty(m_guildIcon) && BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
                {
                    m_guildIcon = BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity().guildIcon;
                }
                return m_guildIcon;
            }
            set { m_guildIcon = value; }
        }

        /// <summary>
        /// 仙盟职位
        /// </summary>
        public int GuildPost
        {
            get { return m_guildPost; }
            set { m_guildPost = value; }
        }

        /// <summary>
        /// 境界等级
        /// </summary>
        public int RealmLevel { get { return m_realmLevel; } set { m_realmLevel = value; } }

        public bool IsTaskRunning
        {
            get
            {
                return ActionState == CharacterMountStateType.Fast_Running;
            }
        }

        public int IntensifyAwaken
        {
            get;
            private set;
        }

        public int WeaponUpLevel
        {
            get;
            private set;
        }

        public bool IsSpiritFirst
        {
            get;
            set;
        }

        public string CurveName
        {
            get
            {
                // Picks the animation curve asset by career. Only Assassin also depends on sex,
                // and any career not listed, such as the ALl_Career default, gets an empty string.
                switch (m_career)
                {
                    case Career_Type.Warrior:
                        return "zhujue_lishi_nan_01_curve";
                    case Career_Type.Assassin:
                        if (m_sex == Sex_Type.Woman)
                        {
                            return "zhujue_cike_nv_01_curve";
                        }
                        return "zhujue_cike_nan_01_curve";
                    case Career_Type.Assist:
                        return "zhujue_qinshi_nan_01_curve";
                    case Career_Type.Controler:
                        return "zhujue_fashi_nv_01_curve";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 控制角色切换技能动作的流畅度
        /// </summary>
        public bool UseLowSkillEffect
        {
            get;
            set;
        }
        /// <summary>
        /// 头像框ID
        /// </summary>
        public string HeadFrame
        {
            get;
            set;
        }
        /// <summary>
        /// 玩家头像url
        /// </summary>
        public string HeadUrl
        {
            get;
            set;
        }


        /// <summary>
        /// 命运之战竞技积分
        /// </summary>
        public int DestinyIntegral
        {
            get;
            set;
        }
        /// <summary>
        /// 旗帜战积分
        /// </summary>
        public int FlagIntegral
        {
            get;
            set;
        }
        /// <summary>
        /// 战场关键NPC血条数据
        /// </summary>
        public ConditionInfo battleTask
        {
            get;
            set;
        }
        public bool DoubleWeapon
        {
            get
            {
                // True only for Assassin. The value goes to the weapon mesh calls as their last
                // argument.
                switch (m_career)
                {
                    case Career_Type.Assassin:
                        return true;
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 接受到角色登录角色信息包
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeInfo(ResPlayerInfoMessage msg)
        {
            // Copies every field of the login player record, replacing whatever the object held
            // before.
            this.ID = msg.playerAttribute.id;
            this.Name = msg.playerAttribute.name;
            this.HP = msg.playerAttribute.hp;
            this.MaxHP = msg.playerAttribute.maxHp;
            this.m_career = (Career_Type)msg.playerAttribute.job;
            this.m_sex = (Sex_Type)msg.playerAttribute.sex;
            this.Level = msg.playerAttribute.level;
            this.Speed = msg.playerAttribute.speed;
            this.Exp = msg.playerAttribute.exp;
            // ExpMax is looked up from the exp table by Level, so Level has to be assigned before
            // this line.
            this.ExpMax = SingleInstance<PlayerexpDefManager>.Instance.GetDataByID(Level).m_next_exp;
            this.FlagState = new CharacterStateFlag(msg.playerAttribute.state);
            this.Mount = msg.playerAttribute.mountsModelId;
            this.Fashion = msg.playerAttribute.fashionModelId;
            this.Wings = msg.playerAttribute.wingModelId;
            this.FightState = msg.playerAttribute.fight_state == 1;
            this.ActionState = (CharacterMountStateType)msg.playerAttribute.actionStatus;
            this.m_reviveCount = msg.playerAttribute.alreadySesurrectionCount;
            this.m_maxReviveCount = msg.playerAttribute.notreadySesurrectionCount;
            this.WeaponID = (int)msg.playerAttribute.weaponId;
            this.TeamID = (int)msg.playerAttribute.teamId;
            this.achieveId = msg.playerAttribute.achieveTitleId;
            this.GuildName = msg.playerAttribute.GuildName;
            this.GuildIcon = msg.playerAttribute.guildIcon;
            this.GuildPost = msg.playerAttribute.guildPost;
            this.RealmLevel = msg.playerAttribute.boundaryLevel;
            this.NameColor = msg.playerAttribute.nameColor;
            this.VipLevel = msg.playerAttribute.vipLevel;
            this.IntensifyAwaken = msg.playerAttribute.IntensifyAwaken;
            this.WeaponUpLevel = msg.playerAttribute.weaponUpLevel;
            this.PKState = (PK_Model)msg.playerAttribute.pkState;
            this.isExpAdd = msg.playerAttribute.isExpAdd;
            // The player id is also written into LoginSystem.selectPlayerid.
            SingleInstance<LoginSystem>.Instance.selectPlayerid = msg.playerAttribute.id;
            this.HeadFrame = msg.playerAttribute.headFrame;
            this.HeadUrl = msg.playerAttribute.headUrl;
            this.DestinyIntegral = msg.playerAttribute.destinyIntegral;
            this.FlagIntegral = msg.playerAttribute.flagIntegral;
            this.CreateTime = msg.playerAttribute.createTime;
            // The sin value is handed to PKInfoManager before MainCharacterPKValueChanged fires,
            // so listeners can read the updated value.
            BaseManager<PKInfoManager>.instance.ReceivePkValueChanged(msg.playerAttribute.sinValue);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterPKValueChanged);
                // Each buff in the message is added or overwrites the same ID. Buffs missing from
                // the message stay in the dictionary.
                foreach (BuffAttribute buff in msg.playerAttribute.buffs)
                {
                    if (Buffs.ContainsKey(buff.buffId))
                    {
                        Buffs[buff.buffId] = buff;
                    }
                    else
                    {
                        Buffs.Add(buff.buffId, buff);
                    }
                }
         }

        /// <summary>
        /// 接受到角色登录角色信息包
        /// </summary>
        /// <param name="playerAttribute"></param>
        public void ChangeSelectPlayerInfo(PlayerBase playerAttribute)
        {
            // Fills only the fields a character-selection entry carries. HP, speed, buffs and the
            // rest keep their current values.
            this.ID = playerAttribute.id;
            this.Name = playerAttribute.name;
            this.m_career = (Career_Type)playerAttribute.job;
            this.m_sex = (Sex_Type)playerAttribute.sex;
            this.Level = playerAttribute.level;
            // LoginOutTime and CreateTime both take playerAttribute.createTime.
            this.LoginOutTime = playerAttribute.createTime;
            this.Fashion = playerAttribute.fashionId;
            this.WeaponID = playerAttribute.weaponId;
            this.Wings = playerAttribute.wingId;
            this.WeaponUpLevel = playerAttribute.weaponUpLevel;
            this.IntensifyAwaken = playerAttribute.IntensifyAwaken;
            // Writes the backing field directly, which has the same effect as the GuildPost
            // setter.
            this.m_guildPost = playerAttribute.guildPost;
            this.CreateTime = playerAttribute.createTime;
        }

        public void ChangeExp(ResPlayerExpChangeMessage message)
        {
            // Only Exp changes here. ExpMax follows only on a level change.
            Exp = message.currentExp;
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainCharacterExpChange);
        }

        protected override void ChangeAttribute(AttributeChanged info)
        {
            // Dispatches on the property type. Each case stores the value and refreshes the
            // matching visual or raises its event. Unlisted types do nothing locally. Every path
            // reaches base.ChangeAttribute at the end except the two ActionState values that
            // return early.
            switch ((Property_Type)info.type)
            {
                case Property_Type.Name:
                    // Name updates use the string field info.value, while most other cases read
                    // the numeric info.value1.
                    this.Name = info.value;
                    m_character.PlayHUD(HUDShowMode.NoChange);                    
                    break;
                case Property_Type.Level:
                    int lvl = (int)info.value1;
                    // Only an increase is applied: a change from 10 to 11 runs the whole level-up
                    // sequence, while 11 to 9 leaves Level unchanged and raises nothing.
                    if (this.Level != lvl && lvl > this.Level)
                    {
                        this.Level = lvl;
                        this.ExpMax = SingleInstance<PlayerexpDefManager>.Instance.GetDataByID(Level).m_next_exp;
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterLevelUp);
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BackPackUI_UpdateItem);
                        if (AppConst.IsOpenSDKLogin)
                        {
                            QuickSDKManager.UpdateRole();
                        }
                        UIManager.Instance.ShowUI("ui_levelup_tip_panel", Level);
                        //角色升级  
                        AudioHelper.PlaySFXOneShot(AudioOneShotEvent.角色升级);
                        EffectUnit effectUnit = SingleInstance<EffectManager>.instance.PlayEffect(3001, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance, null, Vector3.up * 0.25f);
                        // The level-up effect is destroyed after 5 seconds if it still exists.
                        Util.Helper.AddDelayAction(5f, () => {
                            if (effectUnit != null)
                            {
                                GameObject.Destroy(effectUnit.gameObject);
                            }
                        });
                        // Every monster's HUD is redrawn, because their HUDs may depend on the
                        // player's new level.
                        Dictionary<long, Monster> monsters = Util.BaseManager<CharacterManager>.instance.GetMonsters();
                        foreach (Monster item in monsters.Values)
                        {
                            if(item != null)
                            {
                                item.PlayHUD(HUDShowMode.NoChange);
                            }
                        }
                    }
                    break;
                case Property_Type.Hp:
                    int hp = (int)info.value1;
                    // Events and the HUD refresh fire only when the HP value actually differs.
                    if (this.HP != hp)
                    {
                        this.HP = hp;
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainCharacterHPChange);                        
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD(HUDShowMode.NoChange);                        
                    }
                    break;
                case Property_Type.HpMax:
                    // Unlike Hp, MaxHP raises MainCharacterHPChange even when unchanged.
                    this.MaxHP = (int)info.value1;
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainCharacterHPChange);
                    break;
                case Property_Type.Mount:
                    this.Mount = (int)info.value1;
                    ((MainCharacterBase)m_character).MountChanged();
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Fashion_Refresh, true);
                    break;
                case Property_Type.Wings:
                    this.Wings = (int)info.value1;
                    ((MainCharacterBase)m_character).WingsChanged();
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Fashion_Refresh, true);
                    break;
                case Property_Type.Fashion:
                    this.Fashion = (int)info.value1;
                    // A Fashion of 0 leaves MeshName as it was. A nonzero ID updates it only when
                    // a FashionDef exists.
                    if(Fashion != 0)
                    {
                        FashionDef fashion = SingleInstance<FashionDefManager>.instance.GetDataByID(Fashion);
                        if (fashion != null)
                        {
                            this.MeshName = fashion.m_meshName;
                        }
                    }
                    MainCharacterBase character = m_character as MainCharacterBase;
                    //要先等角色生成完再刷时装
                    character.FashionChanged(() => { character.MountChanged(); });
                    character.PlayHUD(HUDShowMode.NoChange);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterFashionChanged);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Fashion_Refresh, true);
                    break;
                case Property_Type.ActionState:
                    {
                        // Value 32 is stored and switches the mesh into task running. The return
                        // skips both the rest of this case and base.ChangeAttribute.
                        if((int)info.value1 == 32)
                        {
                            ActionState = (CharacterMountStateType)(int)info.value1;
                            m_character.meshControl.SetTaskRunning(true);
                            return;
                        }
                        else
                        {
                            // Any other value turns task running off, but only if a mesh
                            // controller exists.
                            if (m_character.meshControl)
                            {
                                m_character.meshControl.SetTaskRunning(false);
                            }
                        }
                        // Value 33 is stored and sends the main character to idle. It also returns
                        // early, so no mount refresh and no base call happen.
                        if ((int)info.value1 == 33)
                        {
                            ActionState = (CharacterMountStateType)(int)info.value1;
                            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeStateIdle();
                            return;
                        }
                        ActionState = (CharacterMountStateType)(int)info.value1;
                        (m_character as MainCharacterBase).MountChanged();
                        // While hiding, moving into any land or wing idle, move or charge state
                        // asks the server to leave HIDING.
                        if (FlagState[Person_State.HIDING])
                        {
                            if (ActionState == CharacterMountStateType.Land_Idle
                              || ActionState == CharacterMountStateType.Land_Move
                              || ActionState == CharacterMountStateType.Wing_Idle
                              || ActionState == CharacterMountStateType.Wing_Move
                              || ActionState == CharacterMountStateType.Wing_Charge)
                            {
                                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.RequestExitPersonState(Person_State.HIDING);
                            }
                        }
                    }
                    break;
                case Property_Type.EquipWeapon:
                    this.WeaponID = (int)info.value1;
                    ((MainCharacterBase)m_character).WeaponChanged();
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterWeaponChanged);
                    break;
                case Property_Type.FightState:
                    bool state = info.value1 == 1;
                    // Only runs on the transition out of combat (true to false). Nearby characters
                    // within 100 units get their HUDs redrawn out of battle, and pets that are
                    // neither friend nor duel target have theirs hidden.
                    if(state != FightState && !state)
                    {
                        List<CharacterUnitBase> list = BaseManager<CharacterManager>.instance.GetCharacterListByDis(m_character.transform.position, 100);
                        foreach (CharacterUnitBase item in list)
                        {
                            if(item.GetCharacterType() == CharacterType.Pet)
                            {
                                Pet pet = item as Pet;
                                if (pet != null && pet.GetBattleTargetType() != BattleTargetType.Friend && pet.GetBattleTargetType() != BattleTargetType.DuelTarget)
                                {
                                    pet.hudPet.HideHUD();
                                }
                            }
                            else
                            {
                                item.PlayHUD(HUDShowMode.OutBattle);
                            }
                        }
                    }
                    // The value, the event and ChangeFightState are applied on every update,
                    // including repeats of the same state.
                    FightState = state;
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainCharacterFightStateChanged, state);
                    ((MainCharacterBase)m_character).ChangeFightState();
                    break;
                case Property_Type.TeamSide:
                    // The TeamSide property is stored in TeamID.
                    this.TeamID = (int)info.value1;
                    break;
                case Property_Type.achieveTitleId:
                    achieveId = (int)info.value1;
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD(HUDShowMode.NoChange);
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.TitleChange, achieveId);
                    break;
                case Property_Type.GuildName:
                    // The guild cases write the backing fields directly and then redraw the main
                    // character's HUD.
                    this.m_guildName = info.value;
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD(HUDShowMode.NoChange);
                    break;
                case Property_Type.GuildIcon:
                    this.m_guildIcon = info.value;
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD(HUDShowMode.NoChange);
                    break;
                case Property_Type.guildPost:
                    this.m_guildPost = (int)info.value1;
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD(HUDShowMode.NoChange);
                    break;
                case Property_Type.BoundaryLevel:
                    this.m_realmLevel = (int)info.value1;
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD(HUDShowMode.NoChange);
                    break;
                case Property_Type.PkState:
                    // The state-changed event compares against the old PKState, so it fires only
                    // on a real change. PKInfoManager is notified every time, and the field is
                    // updated last.
                    if((int)this.PKState != (int)info.value1)
                    {
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterPKStateChanged, (PK_Model)info.value1);
                    }
                    BaseManager<PKInfoManager>.instance.ReceivePKStateChanged((PK_Model)info.value1);
                    this.PKState = (PK_Model)info.value1;
                    break;
                case Property_Type.IntensifyAwaken:
                    IntensifyAwaken = (int)info.value1;
                    (m_character as MainCharacterBase).WeaponAwakeChanged();
                    break;
                case Property_Type.weaponUpLevel:
                    WeaponUpLevel = (int)info.value1;
                    (m_character as MainCharacterBase).WeaponChanged();
                    break;
                // Nothing happens locally. The update still reaches base.ChangeAttribute.
                case Property_Type.FightPower:
                    break;
                case Property_Type.isCaptain:
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD(HUDShowMode.NoChange);
                    break;
                case Property_Type.notreadySesurrectionCount:
                    m_maxReviveCount = (int)info.value1;
                    break;
                case Property_Type.alreadySesurrectionCount:
                    m_reviveCount = (int)info.value1;
                    break;
                case Property_Type.VipLevel:
                    VipLevel = (int)info.value1;
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD(HUDShowMode.NoChange);
                    break;
            }
            base.ChangeAttribute(info);
        }

        /// <summary>
        /// Attribute table keyed by AttributeType. It is only ever added to or overwritten, never
        /// cleared.
        /// </summary>
        private Dictionary<AttributeType, int> m_player_attr = new Dictionary<AttributeType, int>();

        public void ResPlayerAttributeMessage(ResPlayerAttributeMessage _msg)
        {
            // Each attribute in the message is upserted. Types absent from this message keep their
            // earlier values.
            for (int i = 0; i < _msg.ability.attr.Count; i++)
            {
                BaseAttribute _sysattr = _msg.ability.attr[i];
                if (m_player_attr.ContainsKey(_sysattr.basetype))
                {
                    m_player_attr[_sysattr.basetype] = _sysattr.attrValue;
                }
                else
                {
                    m_player_attr.Add(_sysattr.basetype, _sysattr.attrValue);
                }
            }
            // Both events fire once, after the whole table is updated, not once per attribute.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.PlayerAttributeUpdate);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainCharacterHPChange);
        }

        public int GetPlayerAttributeValue(AttributeType _type)
        {
            // A type that has never been received reads as 0.
            if (m_player_attr.ContainsKey(_type))
            {
                return m_player_attr[_type];
            }
            return 0;
        }
 

        /// <summary>
        /// 当前状态技能是否可用
        /// </summary>
        /// <returns></returns>
        public bool IsFlagStateSkillEnable()
        {
            // Dizziness, silence or puzzle blocks skills. Unlike movement, immobilize does not.
            return !FlagState[Person_State.ON_DIZZINESS] && !FlagState[Person_State.SILENCE] && !FlagState[Person_State.PUZZLE];
        }

        /// <summary>
        /// 当前状态是否能移动
        /// </summary>
        /// <returns></returns>
        public bool IsFlagStateMoveEnable()
        {
            // Dizziness, immobilize or puzzle blocks movement. Silence does not.
            return !FlagState[Person_State.ON_DIZZINESS] && !FlagState[Person_State.Immobilize_State] && !FlagState[Person_State.PUZZLE];
        }
    }
}
