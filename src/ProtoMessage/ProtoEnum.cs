/*
 * Declares the enumerations that protobuf-net reads and writes as enum fields of the program's
 * messages. Each type carries a ProtoContract attribute and each member a ProtoEnum attribute. The
 * attribute Name pins the contract name apart from the C# identifier, and the attribute Value is
 * the integer actually encoded as a varint on the wire. The types hold no state and no methods, so
 * these numbers are the whole contract. The peer that reads these messages must map the same Value
 * to the same member, and renumbering or reusing a Value changes the meaning of data already sent
 * or stored.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace ProtoMessage
{
    /// <summary>
    /// Normal_Map is 0, so default(Map_Type), a new C# field of this type and a zero integer cast
    /// to Map_Type all read as Normal_Map. A Map_Type field that was never assigned therefore looks
    /// the same as one that was set to Normal_Map.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Map_Type")]
     public enum Map_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Normal_Map", Value = 0)]
            Normal_Map = 0,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Copy_Map", Value = 1)]
            Copy_Map = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Guild_Map", Value = 2)]
            Guild_Map = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Fight_Map", Value = 3)]
            Fight_Map = 3,

            /// <summary>
            /// Point_Map closes a run of consecutive values 0 to 4. A new map kind needs a Value
            /// not used above, such as 5, because each existing number already names a kind for
            /// both ends of the connection.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Point_Map", Value = 4)]
            Point_Map = 4
         }
    
    /// <summary>
    /// No member is 0, so default(NameChange_Type) is an unnamed value.
    /// Enum.IsDefined(typeof(NameChange_Type), 0) returns false and ToString() on it gives "0". A
    /// switch over the three members needs a default branch to handle that value or any other
    /// undeclared number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"NameChange_Type")]
     public enum NameChange_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_NAME", Value = 1)]
            PLAYER_NAME = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"GUILD_NAME", Value = 2)]
            GUILD_NAME = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PET_NAME", Value = 3)]
            PET_NAME = 3
         }
    
    /// <summary>
    /// Only 1 and 2 are declared. C# casts do not check the range, so (OperateActivityReceiveType)3
    /// compiles and runs and yields a value matching neither member. Code that branches on
    /// AchieveLevel versus Integral has to decide what such values mean.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OperateActivityReceiveType")]
     public enum OperateActivityReceiveType
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"AchieveLevel", Value = 1)]
            AchieveLevel = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Integral", Value = 2)]
            Integral = 2
         }
    
    /// <summary>
    /// The values are sequential codes, not bit flags, and the type has no Flags attribute. OR-ing
    /// members collides with other members: PEACE_MODEL | FIGHT_MODEL is 1 | 2 = 3, which equals
    /// GUILD_MODEL. A Pk_Model value therefore stands for exactly one mode.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PK_Model")]
     public enum PK_Model
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"PEACE_MODEL", Value = 1)]
            PEACE_MODEL = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"FIGHT_MODEL", Value = 2)]
            FIGHT_MODEL = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"GUILD_MODEL", Value = 3)]
            GUILD_MODEL = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"GOOD_EVIL_MODEL", Value = 4)]
            GOOD_EVIL_MODEL = 4,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"BATTLE_FIELD_MODEL", Value = 5)]
            BATTLE_FIELD_MODEL = 5
         }
    
    /// <summary>
    /// Each of the two members encodes as a single varint byte: Ping as 0x01 and Pong as 0x02. The
    /// default value 0 matches neither member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PantType")]
     public enum PantType
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Ping", Value = 1)]
            Ping = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Pong", Value = 2)]
            Pong = 2
         }
    
    /// <summary>
    /// Values are grouped by their tens digit. 11–12 are the Friend_ actions, 21–22 the Guild_
    /// actions, 31–38 the Team_ actions, 41–42 the Black_ actions and 51–54 the Common_ actions.
    /// Integer division by 10 recovers these groups; for example Team_Ban is 36 / 10 = 3, the same
    /// as every other Team_ member. The last run, 61 to 71, is consecutive but spans two tens, so
    /// dividing by 10 puts 61–69 in 6 and 70–71 in 7.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Person_Button_Type")]
     public enum Person_Button_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Friend_Add", Value = 11)]
            Friend_Add = 11,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Friend_Delete", Value = 12)]
            Friend_Delete = 12,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Guild_Invite", Value = 21)]
            Guild_Invite = 21,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Guild_Apply", Value = 22)]
            Guild_Apply = 22,
                    
            /// <summary>
            /// The Team_ block uses 31 through 38 with no gaps. A new team action placed here would
            /// take 39, which is the last number left before the 41 Black_ block.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Team_Apply", Value = 31)]
            Team_Apply = 31,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Team_Join", Value = 32)]
            Team_Join = 32,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Team_Follow_Captain", Value = 33)]
            Team_Follow_Captain = 33,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Team_Follow_Cancel", Value = 34)]
            Team_Follow_Cancel = 34,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Team_Follow_Invite", Value = 35)]
            Team_Follow_Invite = 35,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Team_Ban", Value = 36)]
            Team_Ban = 36,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Team_Leader_Change", Value = 37)]
            Team_Leader_Change = 37,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Team_Become_Leader", Value = 38)]
            Team_Become_Leader = 38,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Black_Join", Value = 41)]
            Black_Join = 41,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Black_Remove", Value = 42)]
            Black_Remove = 42,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Common_View_Equip", Value = 51)]
            Common_View_Equip = 51,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Common_Send_Message", Value = 52)]
            Common_Send_Message = 52,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Common_Give_Gift", Value = 53)]
            Common_Give_Gift = 53,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Common_Player_Report", Value = 54)]
            Common_Player_Report = 54,
                    
            /// <summary>
            /// From Deal_Show_Stall at 61 to TransferGuildBadge at 71 the values run without gaps.
            /// Every value in this enum is below 128, so each one encodes as a single varint byte.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Deal_Show_Stall", Value = 61)]
            Deal_Show_Stall = 61,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Deal_Target", Value = 62)]
            Deal_Target = 62,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Duel_Target", Value = 63)]
            Duel_Target = 63,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Melt_Yuan", Value = 64)]
            Melt_Yuan = 64,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Up_Post", Value = 65)]
            Up_Post = 65,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Kick_Out", Value = 66)]
            Kick_Out = 66,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Drop_Out", Value = 67)]
            Drop_Out = 67,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PJZJ", Value = 68)]
            PJZJ = 68,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"JiangXing", Value = 69)]
            JiangXing = 69,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"JiangHun", Value = 70)]
            JiangHun = 70,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"TransferGuildBadge", Value = 71)]
            TransferGuildBadge = 71
         }
    
    /// <summary>
    /// STATIC_IDLE is 0, so default(Person_State) and any uninitialised field read as idle. The
    /// values 0–18 are consecutive codes, not bits. Immobilize_State | HIDING is 1 | 2 = 3, which
    /// reads back as ON_DIZZINESS, so several simultaneous states cannot be packed into one
    /// Person_State by OR-ing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Person_State")]
     public enum Person_State
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"STATIC_IDLE", Value = 0)]
            STATIC_IDLE = 0,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Immobilize_State", Value = 1)]
            Immobilize_State = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"HIDING", Value = 2)]
            HIDING = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"ON_DIZZINESS", Value = 3)]
            ON_DIZZINESS = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SILENCE", Value = 4)]
            SILENCE = 4,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"CRUEL", Value = 5)]
            CRUEL = 5,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"FLAME", Value = 6)]
            FLAME = 6,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SHIELD", Value = 7)]
            SHIELD = 7,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"INVINCIBLE", Value = 8)]
            INVINCIBLE = 8,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"WEAK", Value = 9)]
            WEAK = 9,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SNEER", Value = 10)]
            SNEER = 10,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PUZZLE", Value = 11)]
            PUZZLE = 11,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"RELIEVE_DEBUFF", Value = 12)]
            RELIEVE_DEBUFF = 12,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SKILL_DRIFT", Value = 13)]
            SKILL_DRIFT = 13,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"EXTRA_HURT", Value = 14)]
            EXTRA_HURT = 14,
                    
            /// <summary>
            /// DIE is 15, in the middle of the run; ordering comparisons such as state &gt; DIE
            /// compare these numbers, not any severity implied by the names.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"DIE", Value = 15)]
            DIE = 15,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"NOTTREAT", Value = 16)]
            NOTTREAT = 16,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SPEED_UP", Value = 17)]
            SPEED_UP = 17,
                    
            /// <summary>
            /// SPEED_CUT at 18 is the highest value. Every member is below 128 and so takes one
            /// varint byte, for example SPEED_UP encodes as 0x11.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"SPEED_CUT", Value = 18)]
            SPEED_CUT = 18
         }
    
    /// <summary>
    /// The values start at 100, not 0 or 1, so default(PetAptitudeType) is the unnamed value 0.
    /// Subtracting 100 maps the six members onto 0 to 5, with Aptitude_Grow_Up at 0 and the five
    /// Aptitude_ stat members at 1 to 5. All six values are still below 128, so each is one varint
    /// byte on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetAptitudeType")]
     public enum PetAptitudeType
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Aptitude_Grow_Up", Value = 100)]
            Aptitude_Grow_Up = 100,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Aptitude_Hp", Value = 101)]
            Aptitude_Hp = 101,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Aptitude_Phy_Attack", Value = 102)]
            Aptitude_Phy_Attack = 102,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Aptitude_Magic_Attack", Value = 103)]
            Aptitude_Magic_Attack = 103,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Aptitude_Phy_Defense", Value = 104)]
            Aptitude_Phy_Defense = 104,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Aptitude_Magic_Defense", Value = 105)]
            Aptitude_Magic_Defense = 105
         }
    
    /// <summary>
    /// Rest is 0, so default(Pet_State) is Rest. Reviveing is spelled as it stands in both the
    /// identifier and the attribute Name, and correcting only one of the two would make them
    /// differ.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Pet_State")]
     public enum Pet_State
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Rest", Value = 0)]
            Rest = 0,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Fight", Value = 1)]
            Fight = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Reviveing", Value = 2)]
            Reviveing = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Fight_Instance", Value = 3)]
            Fight_Instance = 3
         }
    
    /// <summary>
    /// The only member is level = 1, and every other number, including the default 0, is unnamed.
    /// This type is separate from Property_Type, so casting by number maps
    /// PlayerProperty_Type.level (1) onto Property_Type.Name (1), not onto Property_Type.Level (2).
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PlayerProperty_Type")]
     public enum PlayerProperty_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"level", Value = 1)]
            level = 1
         }
    
    /// <summary>
    /// Values 1 to 4 are consecutive, then the enum jumps to 301. No member is 0, so
    /// default(PopEnum) matches none of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PopEnum")]
     public enum PopEnum
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"ERROR", Value = 1)]
            ERROR = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"NORMAL", Value = 2)]
            NORMAL = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"CONFIRM_BOX", Value = 3)]
            CONFIRM_BOX = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"BUTTON", Value = 4)]
            BUTTON = 4,
                    
            /// <summary>
            /// 301 is above 127, so this member takes two varint bytes. Its low seven bits, 45, are
            /// sent as 0xAD with the continuation bit set, and the remaining 301 &gt;&gt; 7 = 2 is
            /// sent as 0x02. Every other PopEnum member fits in one byte.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"GUILD_ROBBER_CONFIRM_BOX", Value = 301)]
            GUILD_ROBBER_CONFIRM_BOX = 301
         }
    
    /// <summary>
    /// Values 1 to 35 are consecutive. The identifiers mix casing (achieveTitleId, isCaptain,
    /// weaponUpLevel, flagId) and each attribute Name repeats its identifier exactly. If an
    /// identifier is renamed while the Name is kept, the contract name stays the same, and the
    /// numeric Value alone decides what is sent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Property_Type")]
     public enum Property_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Name", Value = 1)]
            Name = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Level", Value = 2)]
            Level = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Exp", Value = 3)]
            Exp = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Hp", Value = 4)]
            Hp = 4,
                    
            /// <summary>
            /// StateFlag, PkState, ActionState, FightState and CollectionState are ordinary members
            /// of this enum with values 5, 6, 15, 17 and 19. Nothing in this type ties them to
            /// Person_State or PK_Model.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"StateFlag", Value = 5)]
            StateFlag = 5,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PkState", Value = 6)]
            PkState = 6,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"HpMax", Value = 7)]
            HpMax = 7,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"VipLevel", Value = 8)]
            VipLevel = 8,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Speed", Value = 9)]
            Speed = 9,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"GuildName", Value = 10)]
            GuildName = 10,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"FightPower", Value = 11)]
            FightPower = 11,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Mount", Value = 12)]
            Mount = 12,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Fashion", Value = 13)]
            Fashion = 13,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Wings", Value = 14)]
            Wings = 14,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"ActionState", Value = 15)]
            ActionState = 15,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"EquipWeapon", Value = 16)]
            EquipWeapon = 16,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"FightState", Value = 17)]
            FightState = 17,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"TeamSide", Value = 18)]
            TeamSide = 18,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"CollectionState", Value = 19)]
            CollectionState = 19,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"achieveTitleId", Value = 20)]
            achieveTitleId = 20,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"IntensifyAwaken", Value = 21)]
            IntensifyAwaken = 21,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"weaponUpLevel", Value = 22)]
            weaponUpLevel = 22,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"AttributePoint", Value = 23)]
            AttributePoint = 23,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"isCaptain", Value = 24)]
            isCaptain = 24,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"GuildIcon", Value = 25)]
            GuildIcon = 25,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"BoundaryLevel", Value = 26)]
            BoundaryLevel = 26,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"guildPost", Value = 27)]
            guildPost = 27,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"LimitTime", Value = 28)]
            LimitTime = 28,
                    
            /// <summary>
            /// The identifiers notreadySesurrectionCount and alreadySesurrectionCount are spelled
            /// identically in their attribute Names. Enum.Parse with these strings only succeeds
            /// with the exact spelling, unless the overload that ignores case is used, and even
            /// that does not correct the spelling.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"notreadySesurrectionCount", Value = 29)]
            notreadySesurrectionCount = 29,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"specialEffects", Value = 30)]
            specialEffects = 30,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"alreadySesurrectionCount", Value = 31)]
            alreadySesurrectionCount = 31,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"flagId", Value = 32)]
            flagId = 32,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"TransformId", Value = 33)]
            TransformId = 33,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"FaBaoIsHide", Value = 34)]
            FaBaoIsHide = 34,
                    
            /// <summary>
            /// EquipSuitId = 35 is the highest value; the next free number for an appended property
            /// is 36.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"EquipSuitId", Value = 35)]
            EquipSuitId = 35
         }
    
    /// <summary>
    /// WORLD is 0, so default(Protos_ChatType) is the world channel. The values 0 to 11 have no
    /// gaps, which means casting any integer from 0 to 11 gives a named channel, while 12 or above
    /// gives an unnamed value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Protos_ChatType")]
     public enum Protos_ChatType
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"WORLD", Value = 0)]
            WORLD = 0,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SECRET", Value = 1)]
            SECRET = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"TEAM", Value = 2)]
            TEAM = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"CURRENT", Value = 3)]
            CURRENT = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"CAMP", Value = 4)]
            CAMP = 4,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SYSTEM", Value = 5)]
            SYSTEM = 5,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PERSONAGE", Value = 6)]
            PERSONAGE = 6,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"LABA", Value = 7)]
            LABA = 7,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"TEAMRECRUIT", Value = 8)]
            TEAMRECRUIT = 8,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SECRETRECRUIT", Value = 9)]
            SECRETRECRUIT = 9,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SLANDER", Value = 10)]
            SLANDER = 10,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"TEAMSYSTEM", Value = 11)]
            TEAMSYSTEM = 11
         }
    
    /// <summary>
    /// RelationType runs from 1 to 8 with no zero member, so default(RelationType) is not a
    /// relation. BlankList is spelled as it stands in both places.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RelationType")]
     public enum RelationType
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Friend", Value = 1)]
            Friend = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Enemy", Value = 2)]
            Enemy = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Party", Value = 3)]
            Party = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"MyTeam", Value = 4)]
            MyTeam = 4,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Apply", Value = 5)]
            Apply = 5,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"BlankList", Value = 6)]
            BlankList = 6,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"RecentContacts", Value = 7)]
            RecentContacts = 7,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Stranger", Value = 8)]
            Stranger = 8
         }
    
    /// <summary>
    /// Common is 0 and is the default, and Elite is 1. Any other number cast to Running_Type is
    /// unnamed, so checking for value != Common is not the same as checking for value == Elite.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Running_Type")]
     public enum Running_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Common", Value = 0)]
            Common = 0,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Elite", Value = 1)]
            Elite = 1
         }
    
    /// <summary>
    /// Man is 1 and Woman is 2. The default 0 matches neither, so a Sex_Type that was never
    /// assigned can be told apart from both members.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Sex_Type")]
     public enum Sex_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Man", Value = 1)]
            Man = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Woman", Value = 2)]
            Woman = 2
         }
    
    /// <summary>
    /// ShopType covers 1 to 9 with no gaps and no zero member. DarkDoudsShop and JjcIntegralShop
    /// are spelled the same in their identifiers and their attribute Names.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ShopType")]
     public enum ShopType
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"ShoeShop", Value = 1)]
            ShoeShop = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"GoldShop", Value = 2)]
            GoldShop = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SilverShop", Value = 3)]
            SilverShop = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"DarkDoudsShop", Value = 4)]
            DarkDoudsShop = 4,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"IntegralShop", Value = 5)]
            IntegralShop = 5,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"ShoeBindShop", Value = 6)]
            ShoeBindShop = 6,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"GuildShop", Value = 7)]
            GuildShop = 7,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PetShop", Value = 8)]
            PetShop = 8,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"JjcIntegralShop", Value = 9)]
            JjcIntegralShop = 9
         }
    
    /// <summary>
    /// Every value is a four-digit number from 4001 to 4072, and the tens digit groups related
    /// members. Integer division by 10 gives 400 for the Equipment_ intensify, consume and material
    /// members, 401 for the Jewel_ members, 403 for Equipment_Clear_, 404 for Equipment_Recast_,
    /// 405 for Reward_, 406 for Emperialr_ and 407 for ExpInstance_. No member falls in 402x.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"StarsAttributeType")]
     public enum StarsAttributeType
         {
                 
            /// <summary>
            /// Values from 128 up to 16383 take two varint bytes, so every member here is encoded
            /// in two. For example, 4001 = 31 × 128 + 33 is written as 0xA1 (33 with the
            /// continuation bit set) followed by 0x1F (31).
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Intensify_Success", Value = 4001)]
            Equipment_Intensify_Success = 4001,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Consume_Reduce", Value = 4002)]
            Equipment_Consume_Reduce = 4002,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Consume_Increase", Value = 4003)]
            Equipment_Consume_Increase = 4003,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Material_GainIncrease", Value = 4004)]
            Equipment_Material_GainIncrease = 4004,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Jewel_Synthesis_ConsumeReduce", Value = 4011)]
            Jewel_Synthesis_ConsumeReduce = 4011,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Jewel_Synthesis_ConsumeIncrease", Value = 4012)]
            Jewel_Synthesis_ConsumeIncrease = 4012,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Jewel_Obtain_Increase", Value = 4013)]
            Jewel_Obtain_Increase = 4013,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Jewel_Special_Increase", Value = 4014)]
            Jewel_Special_Increase = 4014,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Clear_HighProbability", Value = 4031)]
            Equipment_Clear_HighProbability = 4031,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Clear_LowProbability", Value = 4032)]
            Equipment_Clear_LowProbability = 4032,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Clear_ObtainProbability", Value = 4033)]
            Equipment_Clear_ObtainProbability = 4033,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Clear_ConsumeReduce", Value = 4034)]
            Equipment_Clear_ConsumeReduce = 4034,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Clear_ConsumeIncrease", Value = 4035)]
            Equipment_Clear_ConsumeIncrease = 4035,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Recast_HighProbability", Value = 4041)]
            Equipment_Recast_HighProbability = 4041,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Recast_LowProbability", Value = 4042)]
            Equipment_Recast_LowProbability = 4042,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Recast_ObtainProbability", Value = 4043)]
            Equipment_Recast_ObtainProbability = 4043,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Recast_ConsumeReduce", Value = 4044)]
            Equipment_Recast_ConsumeReduce = 4044,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Equipment_Recast_ConsumeIncrease", Value = 4045)]
            Equipment_Recast_ConsumeIncrease = 4045,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Reward_Blue_Probability", Value = 4051)]
            Reward_Blue_Probability = 4051,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Reward_Violet_Probability", Value = 4052)]
            Reward_Violet_Probability = 4052,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Reward_Golden_Probability", Value = 4053)]
            Reward_Golden_Probability = 4053,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Reward_Golden_Number", Value = 4054)]
            Reward_Golden_Number = 4054,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Reward_Golden_FreeRefreshNumber", Value = 4055)]
            Reward_Golden_FreeRefreshNumber = 4055,
                    
            /// <summary>
            /// The Emperialr_ prefix is spelled as it stands. The three members sit at 4061 to
            /// 4063, leaving 4064 to 4069 unused in that band.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Emperialr_ConsumeReduce", Value = 4061)]
            Emperialr_ConsumeReduce = 4061,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Emperialr_SilverIncrease", Value = 4062)]
            Emperialr_SilverIncrease = 4062,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Emperialr_SilverReduce", Value = 4063)]
            Emperialr_SilverReduce = 4063,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"ExpInstance_ExpAddition", Value = 4071)]
            ExpInstance_ExpAddition = 4071,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"ExpInstance_Count", Value = 4072)]
            ExpInstance_Count = 4072
         }
    
    /// <summary>
    /// Sub_Task_Type runs from 1 to 13 with no zero member. Its Daily is 10, while Task_Type.Daily
    /// is 3. Converting by name with ToString and Enum.Parse carries Daily to Daily, but casting
    /// the number carries 10 to an unnamed Task_Type value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Sub_Task_Type")]
     public enum Sub_Task_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"OFFERREWARD", Value = 1)]
            OFFERREWARD = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"HANGBANG", Value = 2)]
            HANGBANG = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"CULTIVATION", Value = 3)]
            CULTIVATION = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"GUILD", Value = 4)]
            GUILD = 4,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"SPY", Value = 5)]
            SPY = 5,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"JULING", Value = 6)]
            JULING = 6,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"TREASURE_TASK", Value = 7)]
            TREASURE_TASK = 7,
            
            [global::ProtoBuf.ProtoEnum(Name = @"SpecialCountDown", Value = 8)]
            SpecialCountDown = 8,
            
            [global::ProtoBuf.ProtoEnum(Name = @"Equal_Order", Value = 9)]
            Equal_Order = 9,
            
            [global::ProtoBuf.ProtoEnum(Name = @"Daily", Value = 10)]
            Daily = 10,
            
            [global::ProtoBuf.ProtoEnum(Name = @"Characteristic", Value = 11)]
            Characteristic = 11,
            
            [global::ProtoBuf.ProtoEnum(Name = @"Single", Value = 12)]
            Single = 12,
            
            [global::ProtoBuf.ProtoEnum(Name = @"Player", Value = 13)]
            Player = 13
         }
    
    /// <summary>
    /// Summon_Type has five consecutive members from 1 to 5. Ordering comparisons use these
    /// numbers, so Chu_Ji &lt; Sheng_Ji holds. The default 0 is not a member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Summon_Type")]
     public enum Summon_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Chu_Ji", Value = 1)]
            Chu_Ji = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Jing_Ying", Value = 2)]
            Jing_Ying = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Huang_Ji", Value = 3)]
            Huang_Ji = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Zong_Shi", Value = 4)]
            Zong_Shi = 4,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Sheng_Ji", Value = 5)]
            Sheng_Ji = 5
         }
    
    /// <summary>
    /// Values 1 to 23 have no gaps, and the last member, PLAYER_ITEM_HAND_IN, jumps to 33.
    /// Enum.GetValues returns exactly the 24 declared members, whereas counting from 1 to 33 also
    /// visits the nine undeclared numbers 24 to 32.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Task_Detai_Type")]
     public enum Task_Detai_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_DIALOGUE", Value = 1)]
            PLAYER_DIALOGUE = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_KILL_MONSTER", Value = 2)]
            PLAYER_KILL_MONSTER = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_GATHER", Value = 3)]
            PLAYER_GATHER = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_KILL_GATHER", Value = 4)]
            PLAYER_KILL_GATHER = 4,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_GEM_UP", Value = 5)]
            PLAYER_GEM_UP = 5,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_LEVEL_UP", Value = 6)]
            PLAYER_LEVEL_UP = 6,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_FINISH_INSTANCE_COUNT", Value = 7)]
            PLAYER_FINISH_INSTANCE_COUNT = 7,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_OVER_ACTIVITY", Value = 8)]
            PLAYER_OVER_ACTIVITY = 8,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_STRENGTH_COUNT", Value = 9)]
            PLAYER_STRENGTH_COUNT = 9,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_INLAY_COUNT", Value = 10)]
            PLAYER_INLAY_COUNT = 10,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_JOIN_CAMP", Value = 11)]
            PLAYER_JOIN_CAMP = 11,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_JOIN_FACTION", Value = 12)]
            PLAYER_JOIN_FACTION = 12,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_WORLD_CHANNEL_SEND", Value = 13)]
            PLAYER_WORLD_CHANNEL_SEND = 13,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_ADD_FRIENDS", Value = 14)]
            PLAYER_ADD_FRIENDS = 14,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_CAMP_DONATE", Value = 15)]
            PLAYER_CAMP_DONATE = 15,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_CAMP_UP", Value = 16)]
            PLAYER_CAMP_UP = 16,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_TASK_TYPE_FINISH", Value = 17)]
            PLAYER_TASK_TYPE_FINISH = 17,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_TASK_FINISH", Value = 18)]
            PLAYER_TASK_FINISH = 18,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_FINISH_INSTANCE_TYPE_COUNT", Value = 19)]
            PLAYER_FINISH_INSTANCE_TYPE_COUNT = 19,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_REMOULD_COUNT", Value = 20)]
            PLAYER_REMOULD_COUNT = 20,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_BAPTIZE_COUNT", Value = 21)]
            PLAYER_BAPTIZE_COUNT = 21,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_FINISH_RECAST_COUNT", Value = 22)]
            PLAYER_FINISH_RECAST_COUNT = 22,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_LEVEL_UP_COUNT", Value = 23)]
            PLAYER_LEVEL_UP_COUNT = 23,
                    
            /// <summary>
            /// 33 is the only value after the gap. Numbers 24 to 32 are free, so a new detail type
            /// can take one of them without colliding with an existing member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_ITEM_HAND_IN", Value = 33)]
            PLAYER_ITEM_HAND_IN = 33
         }
    
    /// <summary>
    /// Unreceived is 0 and is the default. The four states are numbered in the order Unreceived
    /// &lt; Received &lt; Completed &lt; Submit, so relational comparisons such as state &gt;=
    /// Completed depend on this numbering.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Task_State")]
     public enum Task_State
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Unreceived", Value = 0)]
            Unreceived = 0,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Received", Value = 1)]
            Received = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Completed", Value = 2)]
            Completed = 2,
            
            /// <summary>
            /// Submit at 3 is the highest state. A value read from the wire or cast from an integer
            /// above 3 is still a Task_State, just an unnamed one, since C# does not check enum
            /// ranges.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Submit", Value = 3)]
            Submit = 3
         }
    
    /// <summary>
    /// Task_Type is numbered 1 to 7 with no zero member. Its members are plain codes, not flags.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Task_Type")]
     public enum Task_Type
         {
                 
            [global::ProtoBuf.ProtoEnum(Name = @"Main", Value = 1)]
            Main = 1,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Feeder", Value = 2)]
            Feeder = 2,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Daily", Value = 3)]
            Daily = 3,
                    
            [global::ProtoBuf.ProtoEnum(Name = @"Perimeter", Value = 4)]
            Perimeter = 4,
                    
            /// <summary>
            /// All_Task_Type is the ordinary value 5, not a union of the others. OR-ing Main
            /// through Perimeter gives 1 | 2 | 3 | 4 = 7, which is Future, and no combination of
            /// members equals 5 except All_Task_Type itself.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"All_Task_Type", Value = 5)]
            All_Task_Type = 5,
            
            [global::ProtoBuf.ProtoEnum(Name = @"Pet", Value = 6)]
            Pet = 6,
            
            /// <summary>
            /// Future at 7 is the last member, and 8 is the next unused value. Pet and Future
            /// follow All_Task_Type numerically, so a check such as value &lt; All_Task_Type
            /// separates Main through Perimeter from Pet and Future.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Future", Value = 7)]
            Future = 7
         }
    }
