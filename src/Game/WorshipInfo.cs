/*
 * Holds the visible state of a player-like character. It is filled from a server MapObject
 * snapshot and then kept current by single-property change messages. SetInfoByMessage copies the
 * whole snapshot once. ChangeAttribute runs the base handler, updates one field per message and
 * tells the linked character object (m_character, cast to Worship or OtherPlayer) to rebuild its
 * look or redraw its HUD. State-flag updates are compared bit by bit with the stored FlagState
 * before the new flags replace it. Speed reads higher while the action state is Fast_Running.
 */
using ProtoMessage;
namespace Game
{
    public class WorshipInfo : CharacterBaseInfo
    {
        /// <summary>
        /// Drives the Speed getter and the branching in the ActionState case of ChangeAttribute.
        /// </summary>
        public CharacterMountStateType ActionState;
        public ProtoMessage.PK_Model PKState;
        /// <summary>
        /// Starts as an empty string, so Name is never null before a snapshot arrives.
        /// </summary>
        public override string Name { get; set; } = string.Empty;
        public WorshipInfo()
        {
        }
        public override int MaxHP { get; set; }
        public override float Size
        {
            // Size is a fixed constant and does not come from message data.
            get { return GameDefine.CLOSE_TO_PLAYER_SIZE; }
        }
        #region Message attribute
        public int FightValue { get; set; }
        public ProtoMessage.Career_Type Career { get; set; }
        public ProtoMessage.Sex_Type Sex { get; set; }
        public int VipLevel { get; private set; }
        public int Level { get; private set; }
        public int Mount { get; private set; }
        public int Fashion { get; private set; }
        public int Wings { get; private set; }
        public override float Speed
        {
            // The setter stores only the base value, and the getter adds TASK_RUNNING_SPEED_ADD
            // only while ActionState is Fast_Running. So after setting 5 in that state, a read
            // returns 5 plus the bonus.
            get { return ActionState == CharacterMountStateType.Fast_Running ? speed + GameDefine.TASK_RUNNING_SPEED_ADD : speed; }
            set { speed = value; }
        }
        public bool FightState { get; private set; }
        public int WeaponID { get; private set; }
        public int achieveId { get; private set; }
        public bool isCaptain { get; private set; }
        public string GuildName { get; private set; }
        public string GuildIcon { get; private set; }
        public int GuildPost { get; private set; }
        public int RealmLevel { get; private set; }
        public int TranformID { get; private set; }
        public bool IsFaBaoHide { get; private set; }
        public int NameColor { get; set; }
        public int IntensifyAwaken { get; private set; }
        public int WeaponUpLevel { get; private set; }
        public bool DoubleWeapon
        {
            // Only Assassin yields true. Warrior and every other career yield false.
            get
            {
                switch (this.Career)
                {
                    case ProtoMessage.Career_Type.Warrior: return false;
                    case ProtoMessage.Career_Type.Assassin: return true;
                    default: return false;
                }
            }
        }
        /// <summary>
        /// Private, written only from the snapshot and from the EquipSuitId change.
        /// </summary>
        int SuitId { get; set; }
        /// <summary>
        /// Copies every field from the snapshot. Integer fields are cast to enums without range
        /// checks, and fight_state and isCaptain count as true only when they equal 1. When modelID
        /// is 0, a fixed default mesh name is used in place of a configured model.
        /// </summary>
        public void SetInfoByMessage(ProtoMessage.MapObject message)
        {
            ID = message.id;
            ConfigID = message.modelID;
            if (ConfigID == 0)
            {
                MeshName = "1001";
            }
            Name = message.person.name;
            Level = message.person.level;
            HP = message.person.hp;
            MaxHP = message.person.maxHp;
            FightValue = message.person.fight;
            Career = (ProtoMessage.Career_Type)message.person.job;
            Sex = (ProtoMessage.Sex_Type)message.person.sex;
            Speed = message.person.speed;
            Mount = message.person.mountsModelId;
            Fashion = message.person.fashionModelId;
            Wings = message.person.wingModelId;
            ActionState = (CharacterMountStateType)message.person.actionStatus;
            WeaponID = (int)message.person.weaponId;
            FlagState = new CharacterStateFlag(message.person.state);
            FightState = message.person.fight_state == 1;
            achieveId = message.person.achieveTitleId;
            GuildName = message.person.GuildName;
            GuildIcon = message.person.guildIcon;
            GuildPost = message.person.guildPost;
            RealmLevel = message.person.boundaryLevel;
            NameColor = message.person.nameColor;
            TeamSide = message.person.teamState;
            FlagID = message.person.flagId;
            IntensifyAwaken = message.person.IntensifyAwaken;
            WeaponUpLevel = message.person.weaponUpLevel;
            isCaptain = message.person.isCaptain == 1;
            TranformID = message.person.transformId;
            VipLevel = message.person.vipLevel;
            IsFaBaoHide = message.person.faBaoIsHide;
            SuitId = message.person.equipSuitId;
            // Each buff is added under its buffId, and nothing clears earlier entries in Buffs
            // first.
            foreach (ProtoMessage.BuffAttribute buff in message.person.buffInfo)
            {
                this.Buffs.Add(buff.buffId, buff);
            }
        }
        /// <summary>
        /// Walks every flag index and acts only where the new bit differs from the old one, casting
        /// the index to Person_State. Immobilize_State, HIDING and ON_DIZZINESS each pass the new
        /// bit to OnFlagStateImmobilize, and SILENCE passes it to OnFlagStateSilence. Every other
        /// index, STATIC_IDLE included, is ignored. The character is looked up by ID each time and
        /// skipped when not found.
        /// </summary>
        void ChangePerson_State(CharacterStateFlag newState, CharacterStateFlag oldState)
        {
            for (int i = 0; i < CharacterStateFlag.GetFlagCount(); i++)
            {
                if (newState[i] != oldState[i])
                {
                    switch ((Person_State)i)
                    {
                        case Person_State.STATIC_IDLE:
                            break;
                        case Person_State.Immobilize_State:
                            MessageCharacter character = CharacterManager.Instance.GetCharacter(ID);
                            if (character != null)
                            {
                                character.OnFlagStateImmobilize(
                                    newState[i]);
                            }
                            break;
                        case Person_State.HIDING:
                            MessageCharacter character2 = CharacterManager.Instance.GetCharacter(ID);
                            if (character2 != null)
                            {
                                character2.OnFlagStateImmobilize(
                                    newState[i]);
                            }
                            break;
                        case Person_State.ON_DIZZINESS:
                            MessageCharacter character3 = CharacterManager.Instance.GetCharacter(ID);
                            if (character3 != null)
                            {
                                character3.OnFlagStateImmobilize(
                                    newState[i]);
                            }
                            break;
                        case Person_State.SILENCE:
                            MessageCharacter character4 = CharacterManager.Instance.GetCharacter(ID);
                            if (character4 != null)
                            {
                                character4.OnFlagStateSilence(
                                    newState[i]);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The base handler runs first, then only the case matching info.type is handled. String
        /// properties arrive in info.value and numeric ones in info.value1.
        /// </summary>
        protected override void ChangeAttribute(ProtoMessage.AttributeChanged info)
        {
            base.ChangeAttribute(info);
            switch ((Property_Type)info.type)
            {
                case Property_Type.Name:
                    {
                        Name = info.value;
                        // A renamed character needs its HUD redrawn in place to show the new name.
                        m_character.PlayHUD(HUDShowMode.NoChange);
                        break;
                    }
                case Property_Type.Hp:
                    {
                        m_character.PlayHUD(HUDShowMode.NoChange);
                        break;
                    }
                case Property_Type.Mount:
                    {
                        bool useFX = false;
                        // The change effect plays only when both the old and new mount ids are
                        // nonzero and differ. For example, 3 to 5 plays it, while 0 to 5 and 5 to
                        // 0 do not.
                        if (this.Mount != 0 && info.value1 != 0 && this.Mount != info.value1)
                        {
                            useFX = true;
                        }
                        // Mount has to be stored before MountChanged runs, so the rebuild sees the
                        // new id.
                        Mount = (int)info.value1;
                        Worship worship = this.m_character as Worship;
                        worship.MountChanged(null, useFX);
                    }
                    break;
                case Property_Type.StateFlag:
                    {
                        CharacterStateFlag newState = new CharacterStateFlag((int)info.value1);
                        // The comparison needs the old flags, so it must run before FlagState is
                        // overwritten.
                        ChangePerson_State(newState, FlagState);
                        FlagState = newState;
                    }
                    break;
                case Property_Type.Wings:
                    {
                        // The field is updated before WingsChanged, so the rebuild reads the new
                        // wings id.
                        Wings = (int)info.value1;
                        Worship worship = this.m_character as Worship;
                        worship.WingsChanged();
                    }
                    break;
                case Property_Type.Fashion:
                    {
                        // Stored before FashionChanged so the rebuild reads the new fashion id.
                        Fashion = (int)info.value1;
                        Worship worship = this.m_character as Worship;
                        worship.FashionChanged();
                    }
                    break;
                case Property_Type.ActionState:
                    {
                        // 采集装填
                        if (info.value1 == 32)
                        {
                            // Value 32 is stored and task running is turned on, and handling stops
                            // there without a mount refresh. If m_character or its meshControl is
                            // null, it stops right after storing.
                            this.ActionState = (CharacterMountStateType)(int)info.value1;
                            if (this.m_character == null) break;
                            CharacterMeshContrll control = this.m_character.meshControl;
                            if (control == null) break;
                            control.SetTaskRunning(true);
                            break;
                        }
                        // For every value other than 32, task running is switched off before any
                        // further handling.
                        if (this.m_character != null)
                        {
                            CharacterMeshContrll control = this.m_character.meshControl;
                            if (control != null)
                            {
                                control.SetTaskRunning(false);
                            }
                        }

                        Worship worship = this.m_character as Worship;
                        // 坐骑装填
                        if (info.value1 == 31)
                        {
                            // For value 31, the mount is refreshed without effect and
                            // COLLECTION_STATE is entered. ActionState is stored last.
                            worship.MountChanged(null, false);
                            m_character.ChangeState(CharacterStateType.COLLECTION_STATE);

                            this.ActionState = (CharacterMountStateType)info.value1;
                            break;
                        }
                        // 下坐骑装填
                        if (this.ActionState == CharacterMountStateType.Collection)
                        {
                            // Moving from Collection to 0 returns the character to fight idle or
                            // plain idle depending on FightState, and skips the mount refresh.
                            if (info.value1 == 0)
                            {
                                if (this.FightState)
                                {
                                    m_character.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                                }
                                else
                                {
                                    m_character.ChangeState(CharacterStateType.IDLE_STATE);
                                }
                                this.ActionState = (CharacterMountStateType)info.value1;
                                break;
                            }
                        }
                        // Every remaining value is stored and followed by a mount refresh without
                        // the change effect.
                        this.ActionState = (CharacterMountStateType)info.value1;
                        worship.MountChanged(null, false);
                        break;
                    }
                case Property_Type.EquipWeapon:
                    {
                        // Stored before WeaponChanged so the rebuild uses the new weapon id.
                        WeaponID = (int)info.value1;
                        Worship worship = this.m_character as Worship;
                        worship.WeaponChanged();
                    }
                    break;
                case Property_Type.FightState:
                    {
                        // Only 1 counts as fighting. The idle change then picks the pose that
                        // matches the new FightState.
                        FightState = info.value1 == 1;
                        Worship worship = this.m_character as Worship;
                        worship.ChangeStateIdle();
                    }
                    break;
                case Property_Type.TeamSide:
                    {
                        // Stored only, with no refresh call.
                        TeamSide = (int)info.value1;
                    }
                    break;
                case Property_Type.CollectionState:
                    {
                        // A nonzero value enters COLLECTION_STATE. Zero leaves it only when the
                        // character is currently collecting, so any other state is left untouched.
                        if (info.value1 != 0)
                        {
                            Worship worship = this.m_character as Worship;
                            if (worship != null)
                            {
                                worship.ChangeState(CharacterStateType.COLLECTION_STATE);
                            }
                        }
                        else
                        {
                            Worship worship = this.m_character as Worship;
                            if (worship != null)
                            {
                                if (worship.GetState() == CharacterStateType.COLLECTION_STATE)
                                {
                                    worship.ChangeStateIdle();
                                }
                            }
                        }
                    }
                    break;
                case Property_Type.achieveTitleId:
                    {
                        achieveId = (int)info.value1;
                        // The title shows in the HUD, so it is redrawn in place.
                        m_character.PlayHUD(HUDShowMode.NoChange);
                    }
                    break;
                case Property_Type.GuildName:
                    {
                        // Guild name, icon and post all redraw the HUD after being stored.
                        GuildName = info.value;
                        m_character.PlayHUD(HUDShowMode.NoChange);
                    }
                    break;
                case Property_Type.GuildIcon:
                    {
                        GuildIcon = info.value;
                        m_character.PlayHUD(HUDShowMode.NoChange);
                    }
                    break;
                case Property_Type.guildPost:
                    {
                        GuildPost = (int)info.value1;
                        m_character.PlayHUD(HUDShowMode.NoChange);
                    }
                    break;
                case Property_Type.BoundaryLevel:
                    {
                        // Stored as RealmLevel from the boundary level value, then the HUD is
                        // redrawn.
                        RealmLevel = (int)info.value1;
                        m_character.PlayHUD(HUDShowMode.NoChange);
                    }
                    break;
                case Property_Type.PkState:
                    {
                        // Stored only, with no refresh call.
                        PKState = (PK_Model)info.value1;
                    }
                    break;
                case Property_Type.IntensifyAwaken:
                    {
                        IntensifyAwaken = (int)info.value1;
                        // From this case on, the linked character is cast to OtherPlayer instead
                        // of Worship.
                        OtherPlayer otherplayer = this.m_character as OtherPlayer;
                        otherplayer.WeaponAwakeChanged();
                    }
                    break;
                case Property_Type.weaponUpLevel:
                    {
                        // WeaponChanged is called here as well as for EquipWeapon, so the weapon
                        // rebuild also picks up the new upgrade level.
                        this.WeaponUpLevel = (int)info.value1;
                        OtherPlayer otherplayer = this.m_character as OtherPlayer;
                        otherplayer.WeaponChanged();
                    }
                    break;
                case Property_Type.isCaptain:
                    {
                        // Only 1 marks a captain, and the HUD is redrawn to reflect it.
                        isCaptain = info.value1 == 1;
                        OtherPlayer otherplayer = this.m_character as OtherPlayer;
                        otherplayer.PlayHUD(HUDShowMode.NoChange);
                    }
                    break;
                case Property_Type.flagId:
                    {
                        OtherPlayer otherplayer = this.m_character as OtherPlayer;
                        this.FlagID = (int)info.value1;
                        // A positive flag id picks the flag up, while zero or a negative id
                        // destroys it. FlagID is stored either way.
                        if (info.value1 > 0)
                        {
                            otherplayer.PickUpFlag();
                        }
                        else
                        {
                            otherplayer.DestroyFlag();
                        }
                    }
                    break;
                case Property_Type.TransformId:
                    {
                        this.TranformID = (int)info.value1;
                        OtherPlayer otherplayer = this.m_character as OtherPlayer;
                        // Only a positive id triggers FaBaoChanged. Zero is stored without a
                        // refresh.
                        if (info.value1 > 0)
                        {
                            otherplayer.FaBaoChanged();
                        }
                    }
                    break;
                case Property_Type.FaBaoIsHide:
                    {
                        // A value of 0 sets IsFaBaoHide true and any other value sets it false.
                        // FaBaoChanged runs in both cases.
                        if (info.value1 == 0)
                        {
                            IsFaBaoHide = true;
                        }
                        else
                        {
                            IsFaBaoHide = false;
                        }
                        OtherPlayer otherplayer = this.m_character as OtherPlayer;
                        otherplayer.FaBaoChanged();
                    }
                    break;
                case Property_Type.VipLevel:
                    {
                        // The HUD is redrawn after the VIP level is stored.
                        VipLevel = (int)info.value1;
                        m_character.PlayHUD(HUDShowMode.NoChange);
                    }
                    break;
                case Property_Type.EquipSuitId:
                    {
                        // SuitId is stored and the HUD redrawn; no mesh rebuild is triggered for a
                        // suit change.
                        SuitId = (int)info.value1;
                        m_character.PlayHUD(HUDShowMode.NoChange);
                    }
                    break;
            }
        }
        #endregion
    }
}
