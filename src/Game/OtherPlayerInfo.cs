/*
 * Holds the client-side state of another player's character and keeps it in step with the server.
 * SetInfoByMessage fills the fields from one MapObject snapshot, and ChangeAttribute applies later
 * single-property updates. Each update goes through the base handler first, then stores the new
 * value and asks the attached character (m_character, often cast to OtherPlayer) to refresh the
 * matching visual: HUD, mount, weapon, wings, fashion or fa bao. State flag updates are compared
 * with the stored FlagState, so only changed flags reach the character's immobilize and silence
 * handlers. Speed is read through ActionState, so the two stay linked.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Resources;
using UI;
using UIFrameWork;
using ProtoMessage;
using static GameDefine;
using static CharacterMountStateType;
using static Game.HUDShowMode;

namespace Game {
    //客户端地图上显示的其他玩家角色单位的名字类
    public class OtherPlayerInfo : CharacterBaseInfo
    {
	    //角色行走状态类型
	    public CharacterMountStateType ActionState;
	    public override string Name { get; set; } = string.Empty;    //玩家角色单位名字
	    public PK_Model PKState;
        /// <summary>
        /// Filled only by SetInfoByMessage in this class, and that method adds entries without
        /// clearing the dictionary first.
        /// </summary>
        public Dictionary<long /*buffID*/, BuffAttribute> Buffs = new Dictionary<long, BuffAttribute>();  //Buff的属性

        //实现 CharacterBaseInfo 里面的 HP 属性
        public override int MaxHP {get; set;}
        //实现 CharacterBaseInfo 里面的 Size 属性
        public override float Size { get { return CLOSE_TO_PLAYER_SIZE; } }

	    public int FightValue { get; set; }
        public Career_Type Career { get; set; }
        public Sex_Type Sex { get; set; }
        /// <summary>
        /// VipLevel, Mount, Fashion and Wings are written by SetInfoByMessage and ChangeAttribute;
        /// Level is written only by SetInfoByMessage.
        /// </summary>
        public int VipLevel { get; private set; }
        public int Level { get; private set; }
        public int Mount { get; private set; }  //坐骑
        public int Fashion { get; private set; }  //时装
        public int Wings {get; private set;} 

        //获取角色的行走速度
        public override float Speed
        {
            // The bonus is applied on read, not stored. While ActionState is Fast_Running the
            // getter returns speed + TASK_RUNNING_SPEED_ADD, otherwise the plain stored speed, so
            // a change of ActionState changes Speed at once without rewriting it.
            get
            {
                if (ActionState == Fast_Running)
                {
                    return speed + TASK_RUNNING_SPEED_ADD;
                }
                else
                {
                    return speed;
                }
            }
            set
            {
                // The setter keeps the raw value, so assigning Speed while fast running does not
                // fold the bonus in.
                speed = value;
            }
        }

        /// <summary>
        /// Only the value 1 from fight_state or a FightState update counts as in battle; any other
        /// number means out of battle.
        /// </summary>
        public bool FightState { get; private set; }
	    public int WeaponID { get; private set; }
	    public int achieveId { get; private set; }
	    public bool isCaptain { get; private set; }
	    public string GuildName { get; private set; }
	    public string GuildIcon { get; private set; }
	    public int GuildPost { get; private set; }
	    public int RealmLevel { get; private set; }
        public int TranformID { get; private set; }
        /// <summary>
        /// True means hidden. The FaBaoIsHide update maps 0 to hidden, while SetInfoByMessage
        /// copies faBaoIsHide as it arrives.
        /// </summary>
        public bool IsFaBaoHide { get; private set; }
	    public int NameColor { get; set; }
	    public int IntensifyAwaken {get; private set;} 
	    public int WeaponUpLevel {get ; private set;}

        /// <summary>
        /// Only the Assassin career counts as two-weapon; Warrior and every other career return
        /// false.
        /// </summary>
        public bool DoubleWeapon{
            get{
                switch(Career){
                    case Career_Type.Warrior: return false;
                    case Career_Type.Assassin:return true;
                    default:return false;
                }
            }
        }
        /// <summary>
        /// Private. It is written from equipSuitId here and from EquipSuitId updates, and only the
        /// update path refreshes the HUD.
        /// </summary>
        int SuitId { get; set; }
	
	    /// <summary>
	    /// Copies one full server snapshot into this object. It only sets fields and calls nothing
	    /// on m_character, so no visual changes until something reads these values. A ConfigID of 0
	    /// gets the fixed default MeshName below.
	    /// </summary>
	    public void SetInfoByMessage(MapObject message)
	    {

		    //角色的ID
		    this.ID = message.id;
		    
		    //角色的ConfigID
		    this.ConfigID = message.modelID;
		    
		    //若ConfigID为0，则采用默认配置的玩家角色资源创建
		    if (this.ConfigID == 0)
		    {
			    this.MeshName = "1001";
		    }

		    //角色的名字
		    this.Name = message.person.name;

		    //角色的等级
		    this.Level = message.person.level;

		    //角色HP
		    this.HP = message.person.hp;

		    //角色的maxHP
		    this.MaxHP = message.person.maxHp;

		    //角色的FightValue属性
		    this.FightValue = message.person.fight;

		    //角色的Career属性
		    this.Career = (Career_Type)message.person.job;

		    //角色的Sex属性
		    this.Sex = (Sex_Type)message.person.sex;

		    //角色的Speed属性
		    this.Speed = message.person.speed;

		    //角色的Mount属性
		    this.Mount = message.person.mountsModelId;

		    //角色的Fashion属性
		    this.Fashion = message.person.fashionModelId;

		    //角色的Wings属性
		    this.Wings = message.person.wingModelId;

		    //角色的行走状态属性
		    this.ActionState = (CharacterMountStateType)message.person.actionStatus;

		    //角色的武器ID
		    this.WeaponID = (int)message.person.weaponId;

		    //角色的状态属性
		    this.FlagState = new CharacterStateFlag(message.person.state);

		    //判断角色的战斗状态属性
		    if (message.person.fight_state == 1)
		    {
			    this.FightState = true;
		    }
		    else
		    {
			    this.FightState = false;
		    }

		    //角色的achieveId属性
		    this.achieveId = message.person.achieveTitleId;

		    //角色所属帮派的名字
		    this.GuildName = message.person.GuildName;
		    
		    //角色所属帮派的Icon
		    this.GuildIcon = message.person.guildIcon;
		    
		    //角色的帮派职位属性
		    this.GuildPost = message.person.guildPost;

		    //角色的境界属性
		    this.RealmLevel = message.person.boundaryLevel;

		    //角色名的颜色属性
		    this.NameColor = message.person.nameColor;

		    //角色的阵营属性
		    this.TeamSide = message.person.teamState;
		    
		    //角色采集Flag的Id属性
		    this.FlagID = message.person.flagId;

		    //角色的武器强化属性
		    this.IntensifyAwaken = message.person.IntensifyAwaken;
		    
		    //角色的武器等级属性
		    this.WeaponUpLevel = message.person.weaponUpLevel;

		    //角色是否生产采集队长的属性
		    if (message.person.isCaptain == 1) {
			    this.isCaptain = true;
		    }
		    else {
			    this.isCaptain = false;
		    }

		    //角色的TransformId属性
		    this.TranformID = message.person.transformId;

		    //角色的VipLevel属性
		    this.VipLevel = message.person.vipLevel;

		    //角色精进等级无法显示隐藏
		    //非零  都不是 隐藏 肯定有一个或两个功能显示 一个就是强化  第二个就是精进
		    //零 都隐藏 但是有两个功能 这样才法宝才是隐藏
		    this.IsFaBaoHide = message.person.faBaoIsHide;

		    //角色的套装属性
		    this.SuitId = message.person.equipSuitId;

		    //角色的Buff属性
		    for (int i = 0; i < message.person.buffInfo.Count; i++) {
                // Each buff is stored under its own buffId. Dictionary.Add throws if an id repeats
                // in the list or is already present from an earlier call.
                BuffAttribute buffAttr = message.person.buffInfo[i];
                this.Buffs.Add(buffAttr.buffId, buffAttr);
		    }
        }

	
	    //角色状态的改变函数
	    void ChangePerson_State(CharacterStateFlag newState, CharacterStateFlag oldState)
	    {
		    // Walks every flag index and acts only where old and new differ, so unchanged flags
		    // cause no calls. The index is cast to Person_State, so flag positions must match that
		    // enum. ChangeAttribute calls this before it replaces FlagState, so oldState is still
		    // the previous value. Example: STATIC_IDLE on→off and SILENCE off→on both differ;
		    // STATIC_IDLE does nothing and SILENCE calls OnFlagStateSilence(true).
		    for (int i = 0; i < CharacterStateFlag.GetFlagCount(); i++)
		    {
			    if (newState[i] != oldState[i])
			    {
				    switch ((Person_State)i)
				    {
					    case Person_State.STATIC_IDLE:
					    {
						    break;
					    }
					    case Person_State.Immobilize_State:
					    {
						    // The character is looked up by ID on each change, and the call is
						    // skipped if CharacterManager returns null. Immobilize, hiding and
						    // dizziness all go to OnFlagStateImmobilize with the new flag value.
						    MessageCharacter character = BaseManager<CharacterManager>.Instance.GetCharacter(ID);
						    if (character != null)
						    {
							    character.OnFlagStateImmobilize(newState[i]);
						    }
						    break;
					    }
					    case Person_State.HIDING:
					    {
						    MessageCharacter character = BaseManager<CharacterManager>.Instance.GetCharacter(ID);
						    if (character != null)
						    {
							    character.OnFlagStateImmobilize(newState[i]);
						    }
						    break;
					    }
					    case Person_State.ON_DIZZINESS:
					    {
						    MessageCharacter character = BaseManager<CharacterManager>.Instance.GetCharacter(ID);
						    if (character != null)
						    {
							    character.OnFlagStateImmobilize(newState[i]);
						    }
						    break;
					    }
					    case Person_State.SILENCE:
					    {
						    MessageCharacter character = BaseManager<CharacterManager>.Instance.GetCharacter(ID);
						    if (character != null)
						    {
							    character.OnFlagStateSilence(newState[i]);
						    }
						    break;
					    }

				    }
			    }
		    }
	    }


	    /// <summary>
	    /// Enters COLLECTION_STATE only when ActionState is Collection; any other action state does
	    /// nothing.
	    /// </summary>
	    void OtherPlayerActionCheck()
	    {
		    if (ActionState == Collection)
		    {
			    m_character.ChangeState(CharacterStateType.COLLECTION_STATE);
		    }
	    }
	
	    /// <summary>
	    /// Runs the base handler first, then applies this class's effect for one property. Most
	    /// cases store info.value1, or the string info.value, and then refresh one visual. Cases
	    /// that cast m_character to OtherPlayer call methods that only that type has.
	    /// </summary>
	    protected override void ChangeAttribute(AttributeChanged info)
	    {
		    //改变角色的基础属性
		    base.ChangeAttribute(info);

		    switch ((Property_Type)info.type)
		    {
			    //名字属性
			    case Property_Type.Name:
			    {
				    //改变名字
				    this.Name = info.value;
				    //显示HUD
				    m_character.PlayHUD();
				    break;
			    }
			    //HP属性
			    case Property_Type.Hp:
			    {
				    //显示HUD
				    m_character.PlayHUD();
				    break;
			    }
			    //mount属性
			    case Property_Type.Mount:
			    {
				    bool changeMount = false;
				    // A mount swap is flagged only when both the old and new ids are non-zero and
				    // differ. Example: 5→7 gives true, while 0→7 or 5→0 gives false. The flag must
				    // be computed before Mount is overwritten, because it needs the old id.
				    if (Mount != 0 && info.value1 != 0 && Mount != (int)info.value1)
				    {
					    changeMount = true;
				    }
				    Mount = (int)info.value1;
				    OtherPlayer player = m_character as OtherPlayer;
				    // MountChanged gets no completion action here, only the swap flag.
				    player.MountChanged(null, changeMount);
				    break;
			    }
			    //角色状态属性
			    case Property_Type.StateFlag:
			    {
				    //初始化
				    CharacterStateFlag newState = new CharacterStateFlag((int)info.value1);
				    //角色的状态的改变
				    ChangePerson_State(newState, FlagState);
				    //赋值
				    FlagState = newState;
				    break;
			    }
			    //Wings属性
			    case Property_Type.Wings:
			    {
				    //改变翅膀属性
				    Wings = (int)info.value1;
				    //改变翅膀模型
				    OtherPlayer player = m_character as OtherPlayer;
				    player.WingsChanged();
				    break;
			    }
			    //Fashion属性
			    case Property_Type.Fashion:
			    {
				    //改变Fashion属性
				    Fashion = (int)info.value1;
				    //改变Fashion模型
				    OtherPlayer player = m_character as OtherPlayer;
				    player.FashionChanged();
				    break;
			    }
			    //行走状态属性
			    case Property_Type.ActionState:
			    {
				    // Value 32 stores ActionState and turns task running on for the mesh; any
				    // other value turns it off first. Every branch ends with ActionState equal to
				    // value1. The Collection check below reads the previous ActionState, so the
				    // assignment there has to come after it.
				    if ((int)info.value1 == 32)
				    {
					    ActionState = (CharacterMountStateType)((int)info.value1);
					    m_character?.meshControl?.SetTaskRunning(true);
				    }
				    else
				    {
					    m_character?.meshControl?.SetTaskRunning(false);

					    OtherPlayer player = m_character as OtherPlayer;
					    if ((int)info.value1 == 31)
					    {
						    // For 31 the mount is refreshed and COLLECTION_STATE is entered, and
						    // only then is ActionState stored.
						    player.MountChanged();
						    m_character.ChangeState(CharacterStateType.COLLECTION_STATE);

						    ActionState = (CharacterMountStateType)((int)info.value1);
					    }
					    else if (ActionState == Collection && (int)info.value1 == 0)
					    {
						    // Leaving Collection with value 0 returns to FIGHTIDLE_STATE or
						    // IDLE_STATE depending on FightState; this path does not refresh the
						    // mount.
						    if (FightState)
						    {
							    m_character.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
						    }
						    else
						    {
							    m_character.ChangeState(CharacterStateType.IDLE_STATE);
						    }

						    ActionState = (CharacterMountStateType)((int)info.value1);
					    }
					    else
					    {
						    // Any other value stores ActionState before calling MountChanged, the
						    // reverse of the order in the 31 branch.
						    ActionState = (CharacterMountStateType)((int)info.value1);
						    player.MountChanged();
					    }
				    }

				    break;
			    }
			    //角色是否装备武器的属性
			    case Property_Type.EquipWeapon:
			    {
				    //改变武器
				    WeaponID = (int)info.value1;
				    //加载武器
				    OtherPlayer player = m_character as OtherPlayer;
				    player.WeaponChanged();
				    break;
			    }
			    //角色是否在战斗状态
			    case Property_Type.FightState:
			    {
				    //判断角色是否在战斗状态
				    if (info.value1 == 1)
				    {
					    //角色属性即为战斗状态
					    FightState = true;
				    }
				    else
				    {
					    //角色属性为非战斗状态
					    FightState = false;
				    }

				    //角色进入Idle状态
				    OtherPlayer player = m_character as OtherPlayer;
				    // Called after FightState is stored, so the idle switch runs with the new
				    // value.
				    player.ChangeStateIdle();

				    break;
			    }

			    //角色的阵营属性
			    case Property_Type.TeamSide:
				    TeamSide = (int)info.value1;
				    break;
			    //收集玩法属性
			    case Property_Type.CollectionState:
			    {
				    // Non-zero enters COLLECTION_STATE. Zero leaves it only if the character is
				    // currently in COLLECTION_STATE, so a zero that arrives in another state
				    // changes nothing.
				    if (info.value1 != 0)
				    {
					    //寻找角色
					    OtherPlayer target = m_character as OtherPlayer;
					    //判断角色是否存在
					    if (target != null)
					    {
						    target.ChangeState(CharacterStateType.COLLECTION_STATE);
					    }
				    }
				    else
				    {
					    //寻找该角色
					    OtherPlayer target = m_character as OtherPlayer;
					    //判断角色是否存在
					    if (target != null)
					    {
						    //判断角色的状态
						    if (target.GetState() == CharacterStateType.COLLECTION_STATE)
						    {
							    target.ChangeStateIdle();
						    }
					    }
				    }

				    break;
			    }
			    //添加achieveId属性
			    case Property_Type.achieveTitleId:
			    {
				    //改变achieveId属性
				    achieveId = (int)info.value1;
				    //刷新头顶
				    m_character.PlayHUD();
				    break;
			    }
			    //添加帮派名属性
			    case Property_Type.GuildName:
			    {
				    //改变帮派名属性
				    this.GuildName = info.value;
				    //刷新头顶
				    m_character.PlayHUD();
				    break;
			    }
			    //添加帮派Icon属性
			    case Property_Type.GuildIcon:
			    {
				    //改变帮派Icon属性
				    this.GuildIcon = info.value;
				    //刷新头顶
				    m_character.PlayHUD();
				    break;
			    }
			    //添加帮派职位属性
			    case Property_Type.guildPost:
			    {
				    //改变帮派职位
				    this.GuildPost = (int)info.value1;
				    //刷新头顶
				    m_character.PlayHUD();
				    break;
			    }
			    //添加境界等级属性
			    case Property_Type.BoundaryLevel:
			    {
				    //改变境界等级
				    this.RealmLevel = (int)info.value1;
				    //刷新头顶
				    m_character.PlayHUD();
				    break;
			    }
			    //角色PK状态属性 
			    case Property_Type.PkState:
			    {
				    //改变角色PK状态属性
				    this.PKState = (PK_Model)(int)info.value1;
				    break;
			    }
			    //角色武器强化属性
			    case Property_Type.IntensifyAwaken: {
				    //改变角色武器强化属性
				    this.IntensifyAwaken = (int)info.value1;
				    //角色更换武器
				    OtherPlayer player = m_character as OtherPlayer;
				    // An IntensifyAwaken change refreshes only the awaken effect, while a
				    // weaponUpLevel change below reloads the whole weapon.
				    player.WeaponAwakeChanged();

				    break;
			    }
			    //角色武器等级属性
			    case Property_Type.weaponUpLevel: {
				    //改变角色武器等级
				    this.WeaponUpLevel = (int)info.value1;
				    //角色更换武器
				    OtherPlayer player = m_character as OtherPlayer;
				    player.WeaponChanged();

				    break;
			    }
			    //角色是否是队长属性
			    case Property_Type.isCaptain:
			    {
				    //改变队长属性
				    this.isCaptain = info.value1 == 1;
				    //刷新HUD
				    OtherPlayer player = m_character as OtherPlayer;
				    player.PlayHUD();

				    break;
			    }
			    //角色采集Flag的Id属性
			    case Property_Type.flagId: {
                    OtherPlayer player = m_character as OtherPlayer;
				    // FlagID is stored before the flag object changes. A positive id picks the
				    // flag up; zero or a negative id destroys it.
				    this.FlagID = (int)info.value1;

				    //如果该队伍有Flag则采集
                    if (info.value1 > 0)
					    player.PickUpFlag();
				    else
					    player.DestroyFlag();

				    break;
			    }
			    //角色TransformId属性
			    case Property_Type.TransformId: {

				    //改变TransformId 值
				    this.TranformID = (int)info.value1;
				    //刷新角色的法宝
				    OtherPlayer player = m_character as OtherPlayer;
				    // Only a positive id refreshes the fa bao. A change to 0 or below updates
				    // TranformID without any visual refresh.
				    if (info.value1 > 0) {
					    player.FaBaoChanged();
				    }
				    break;
			    }
			    // Value 0 means hidden and any other value means shown. Unlike TransformId, this
			    // refreshes the fa bao on every change.
			    case Property_Type.FaBaoIsHide: {
				    //是否显示法宝值
				    if (info.value1 == 0) {
					    
					    this.IsFaBaoHide = true;
				    }
				    else {
					    this.IsFaBaoHide = false;
				    }
				    //更新法宝值
				    OtherPlayer player = m_character as OtherPlayer;
				    player.FaBaoChanged();
				    break;
			    }
                case Property_Type.VipLevel: {
                    //更新vip值
                    this.VipLevel = (int)info.value1;
                    //刷新HUD
				    m_character.PlayHUD();
                    break;
                }
		    case Property_Type.EquipSuitId: {
                    //更新套装属性
                    this.SuitId = (int)info.value1;
                    //刷新HUD
				    m_character.PlayHUD();
                    break;
                }
            }
        }
    }
}
