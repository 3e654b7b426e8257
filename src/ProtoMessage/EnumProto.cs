/*
 * Declares enumerations for protobuf-net to serialize; they hold no methods or state, so the
 * numbers are the whole contract. Each type carries a ProtoContract Name for the schema. Each
 * member carries a ProtoEnum Name and Value; for every member here, the Value equals the C#
 * constant and the Name equals the identifier. An enum field goes over the wire as its integer
 * Value, so the numbers, not the identifiers, must agree with whatever reads or writes these
 * messages. Several types start at 1, so default(T), which is 0 in C#, matches none of their
 * members.
 */
namespace ProtoMessage {
  /// <summary>
  /// CopyMapType has no member at 0, so a field of this type left at the C# default holds 0, which
  /// matches none of SingleMap, MultiMap or ActionMap.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CopyMapType")]
  public enum CopyMapType {
    [global::ProtoBuf.ProtoEnum(Name = @"SingleMap", Value = 1)]
    SingleMap = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"MultiMap", Value = 2)]
    MultiMap = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"ActionMap", Value = 3)]
    ActionMap = 3
  }

  /// <summary>
  /// Each ChatChannel_Type value is a distinct power of two from 1 to 64, so channels can be OR-ed
  /// into one int without overlap: World | Team gives 2 | 16 = 18, and (18 &amp; 16) != 0 tests for
  /// Team. The type has no Flags attribute, so ToString on a combined value such as 18 prints the
  /// number, not the member names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChatChannel_Type")]
  public enum ChatChannel_Type {
    /// <summary>
    /// System holds the lowest bit, and the seven bits together sum to 1 + 2 + 4 + 8 + 16 + 32 + 64
    /// = 127, the mask that covers every channel at once.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"System", Value = 1)]
    System = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"World", Value = 2)]
    World = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"Faction", Value = 4)]
    Faction = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"Private", Value = 8)]
    Private = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"Team", Value = 16)]
    Team = 16,
    [global::ProtoBuf.ProtoEnum(Name = @"Current", Value = 32)]
    Current = 32,
    [global::ProtoBuf.ProtoEnum(Name = @"Camp", Value = 64)]
    Camp = 64
  }

  /// <summary>
  /// FunctionOpen_State numbers its three states 0, 1 and 2. Not_Open, at 0, is also what a newly
  /// created field or array element of this type holds before anything is assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FunctionOpen_State")]
  public enum FunctionOpen_State {
    [global::ProtoBuf.ProtoEnum(Name = @"Not_Open", Value = 0)]
    Not_Open = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"Has_Open", Value = 1)]
    Has_Open = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Has_Received", Value = 2)]
    Has_Received = 2
  }

  /// <summary>
  /// Career_Type gives the six specific careers the values 1 through 6 and puts a catch-all name at
  /// each end: CareerAll at 0, which is the C# default, and ALl_Career at 7, one past Saber. The
  /// two are different numbers, so a test against one does not match the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Career_Type")]
  public enum Career_Type {
    [global::ProtoBuf.ProtoEnum(Name = @"CareerAll", Value = 0)]
    CareerAll = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"Warrior", Value = 1)]
    Warrior = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Assassin", Value = 2)]
    Assassin = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"Assist", Value = 3)]
    Assist = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"Archer", Value = 4)]
    Archer = 4,
    /// <summary>
    /// Controler is spelled the same in the identifier and the ProtoEnum Name. The spelling is part
    /// of the schema name and of what Enum.Parse accepts, while the wire carries only the value 5.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"Controler", Value = 5)]
    Controler = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"Saber", Value = 6)]
    Saber = 6,
    /// <summary>
    /// ALl_Career keeps its mixed case in both places; Enum.Parse compares case-sensitively by
    /// default, so it must be given ALl_Career exactly, and All_Career would not parse.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"ALl_Career", Value = 7)]
    ALl_Career = 7
  }

  /// <summary>
  /// Currency_Type reserves 0 for CurrencyNone and numbers every other member from 2000001 upward,
  /// one apart. 2000017 is skipped between ExpValue and TheVoidValue. A new member needs a value no
  /// other member uses, because the wire carries only the number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Currency_Type")]
  public enum Currency_Type {
    [global::ProtoBuf.ProtoEnum(Name = @"CurrencyNone", Value = 0)]
    CurrencyNone = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"Gold", Value = 2000001)]
    Gold = 2000001,
    [global::ProtoBuf.ProtoEnum(Name = @"Silver", Value = 2000002)]
    Silver = 2000002,
    [global::ProtoBuf.ProtoEnum(Name = @"Ingot", Value = 2000003)]
    Ingot = 2000003,
    [global::ProtoBuf.ProtoEnum(Name = @"AnimaValue", Value = 2000004)]
    AnimaValue = 2000004,
    [global::ProtoBuf.ProtoEnum(Name = @"PracticeValue", Value = 2000005)]
    PracticeValue = 2000005,
    [global::ProtoBuf.ProtoEnum(Name = @"IngotBindValue", Value = 2000006)]
    IngotBindValue = 2000006,
    [global::ProtoBuf.ProtoEnum(Name = @"RewardValue", Value = 2000007)]
    RewardValue = 2000007,
    [global::ProtoBuf.ProtoEnum(Name = @"ActiveValue", Value = 2000008)]
    ActiveValue = 2000008,
    [global::ProtoBuf.ProtoEnum(Name = @"GuildValue", Value = 2000009)]
    GuildValue = 2000009,
    [global::ProtoBuf.ProtoEnum(Name = @"TalentPoint", Value = 2000010)]
    TalentPoint = 2000010,
    [global::ProtoBuf.ProtoEnum(Name = @"FiveSpiritFlagment", Value = 2000011)]
    FiveSpiritFlagment = 2000011,
    [global::ProtoBuf.ProtoEnum(Name = @"FiveSpiritValue", Value = 2000012)]
    FiveSpiritValue = 2000012,
    [global::ProtoBuf.ProtoEnum(Name = @"VIT", Value = 2000013)]
    VIT = 2000013,
    [global::ProtoBuf.ProtoEnum(Name = @"Physique", Value = 2000014)]
    Physique = 2000014,
    [global::ProtoBuf.ProtoEnum(Name = @"ExperienceValue", Value = 2000015)]
    ExperienceValue = 2000015,
    [global::ProtoBuf.ProtoEnum(Name = @"ExpValue", Value = 2000016)]
    ExpValue = 2000016,
    /// <summary>
    /// Because ExpValue is 2000016 and TheVoidValue is 2000018, a received 2000017 has no named
    /// member. Casting it still yields a Currency_Type, but Enum.IsDefined returns false for it and
    /// ToString prints the digits.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"TheVoidValue", Value = 2000018)]
    TheVoidValue = 2000018,
    [global::ProtoBuf.ProtoEnum(Name = @"Arena1V1Value", Value = 2000019)]
    Arena1V1Value = 2000019
  }

  /// <summary>
  /// Damage_Type uses lower-case member names, and its values run from 0 to 10 without gaps;
  /// All_Damage_Type, at 11, sits one past notreat.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Damage_Type")]
  public enum Damage_Type {
    /// <summary>
    /// normal at 0 is also the C# default, so a Damage_Type field that was never assigned reads as
    /// normal.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"normal", Value = 0)]
    normal = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"crit", Value = 1)]
    crit = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"parry", Value = 2)]
    parry = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"dodge", Value = 3)]
    dodge = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"rift", Value = 4)]
    rift = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"recovery", Value = 5)]
    recovery = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"vertigo", Value = 6)]
    vertigo = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"silence", Value = 7)]
    silence = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"confused", Value = 8)]
    confused = 8,
    /// <summary>
    /// fixed is a C# keyword, so the identifier needs the @ prefix. The member's name is still
    /// fixed, which matches the ProtoEnum Name and what Enum.ToString returns.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"fixed", Value = 9)]
    @fixed = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"notreat", Value = 10)]
    notreat = 10,
    [global::ProtoBuf.ProtoEnum(Name = @"All_Damage_Type", Value = 11)]
    All_Damage_Type = 11
  }

  /// <summary>
  /// Effect_Type starts at 1 and has no 0 member, so the default value of a field of this type
  /// matches none of Elude through Dead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Effect_Type")]
  public enum Effect_Type {
    [global::ProtoBuf.ProtoEnum(Name = @"Elude", Value = 1)]
    Elude = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Hit", Value = 2)]
    Hit = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"HitAni", Value = 3)]
    HitAni = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"Recovery", Value = 4)]
    Recovery = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"Dead", Value = 5)]
    Dead = 5
  }

  /// <summary>
  /// DropPickType runs from 1 to 6 without gaps and has no member at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DropPickType")]
  public enum DropPickType {
    [global::ProtoBuf.ProtoEnum(Name = @"Normal", Value = 1)]
    Normal = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Click", Value = 2)]
    Click = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"Body", Value = 3)]
    Body = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"Collect", Value = 4)]
    Collect = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"Boss", Value = 5)]
    Boss = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"BatchPick", Value = 6)]
    BatchPick = 6
  }

  /// <summary>
  /// Bag_Type reserves 0 for None, so an unset field reads as None; Bag, Store and Bag_Temp take
  /// the values 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Bag_Type")]
  public enum Bag_Type {
    [global::ProtoBuf.ProtoEnum(Name = @"None", Value = 0)]
    None = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"Bag", Value = 1)]
    Bag = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Store", Value = 2)]
    Store = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"Bag_Temp", Value = 3)]
    Bag_Temp = 3
  }

  /// <summary>
  /// Goods_Channel values are not contiguous: 6 to 8 and 11 to 15 have no members. Code that loops
  /// from the first value to the last, or indexes an array by value, will meet unnamed numbers in
  /// those gaps. From 16 up to Wipe_Out at 55 the values run one apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Goods_Channel")]
  public enum Goods_Channel {
    /// <summary>
    /// ChannelNone at 0 is the C# default, so an unset field of this type reads as ChannelNone.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"ChannelNone", Value = 0)]
    ChannelNone = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"Self", Value = 1)]
    Self = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Sys", Value = 2)]
    Sys = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"GM", Value = 3)]
    GM = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"Open_Box", Value = 4)]
    Open_Box = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"Activity_Emperor_Task", Value = 5)]
    Activity_Emperor_Task = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"Activity_Reward_Task", Value = 9)]
    Activity_Reward_Task = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"Activity_World_Boss", Value = 10)]
    Activity_World_Boss = 10,
    /// <summary>
    /// Acitvity_Active_Box is spelled as it stands in both the identifier and the ProtoEnum Name.
    /// The wire carries only 16, so these strings matter for schema output and Enum.Parse, not for
    /// decoding.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"Acitvity_Active_Box", Value = 16)]
    Acitvity_Active_Box = 16,
    [global::ProtoBuf.ProtoEnum(Name = @"Guild_Task", Value = 17)]
    Guild_Task = 17,
    [global::ProtoBuf.ProtoEnum(Name = @"Task_Main", Value = 18)]
    Task_Main = 18,
    [global::ProtoBuf.ProtoEnum(Name = @"Task_Branch", Value = 19)]
    Task_Branch = 19,
    [global::ProtoBuf.ProtoEnum(Name = @"Monster_Drop", Value = 20)]
    Monster_Drop = 20,
    [global::ProtoBuf.ProtoEnum(Name = @"Deal_Pitch", Value = 21)]
    Deal_Pitch = 21,
    [global::ProtoBuf.ProtoEnum(Name = @"Deal_Point", Value = 22)]
    Deal_Point = 22,
    [global::ProtoBuf.ProtoEnum(Name = @"Deal_Point_Shop", Value = 23)]
    Deal_Point_Shop = 23,
    [global::ProtoBuf.ProtoEnum(Name = @"Other_Equip_Decompose", Value = 24)]
    Other_Equip_Decompose = 24,
    [global::ProtoBuf.ProtoEnum(Name = @"Other_Email", Value = 25)]
    Other_Email = 25,
    [global::ProtoBuf.ProtoEnum(Name = @"Boundary_Get_Reward", Value = 26)]
    Boundary_Get_Reward = 26,
    [global::ProtoBuf.ProtoEnum(Name = @"Boundary_Get_Reward_Buy", Value = 27)]
    Boundary_Get_Reward_Buy = 27,
    [global::ProtoBuf.ProtoEnum(Name = @"Draw", Value = 28)]
    Draw = 28,
    [global::ProtoBuf.ProtoEnum(Name = @"Function_Open", Value = 29)]
    Function_Open = 29,
    [global::ProtoBuf.ProtoEnum(Name = @"Goods_Compose", Value = 30)]
    Goods_Compose = 30,
    [global::ProtoBuf.ProtoEnum(Name = @"Goods_Sell", Value = 31)]
    Goods_Sell = 31,
    [global::ProtoBuf.ProtoEnum(Name = @"Treasure", Value = 32)]
    Treasure = 32,
    [global::ProtoBuf.ProtoEnum(Name = @"Instance", Value = 33)]
    Instance = 33,
    [global::ProtoBuf.ProtoEnum(Name = @"Task_Channel", Value = 34)]
    Task_Channel = 34,
    [global::ProtoBuf.ProtoEnum(Name = @"LifeSkill_Compose", Value = 35)]
    LifeSkill_Compose = 35,
    [global::ProtoBuf.ProtoEnum(Name = @"LifeSkill_Gather", Value = 36)]
    LifeSkill_Gather = 36,
    [global::ProtoBuf.ProtoEnum(Name = @"Bag_Temp_Channel", Value = 37)]
    Bag_Temp_Channel = 37,
    [global::ProtoBuf.ProtoEnum(Name = @"MAIL", Value = 38)]
    MAIL = 38,
    [global::ProtoBuf.ProtoEnum(Name = @"LUCKDRAW", Value = 39)]
    LUCKDRAW = 39,
    [global::ProtoBuf.ProtoEnum(Name = @"Pet_To", Value = 40)]
    Pet_To = 40,
    [global::ProtoBuf.ProtoEnum(Name = @"Boss_Drop_Box", Value = 41)]
    Boss_Drop_Box = 41,
    [global::ProtoBuf.ProtoEnum(Name = @"Ranking_Award", Value = 42)]
    Ranking_Award = 42,
    [global::ProtoBuf.ProtoEnum(Name = @"OperateActivity_Award", Value = 43)]
    OperateActivity_Award = 43,
    [global::ProtoBuf.ProtoEnum(Name = @"Achievement_Award", Value = 44)]
    Achievement_Award = 44,
    [global::ProtoBuf.ProtoEnum(Name = @"GrowthCourse_Award", Value = 45)]
    GrowthCourse_Award = 45,
    [global::ProtoBuf.ProtoEnum(Name = @"Activity_Award", Value = 46)]
    Activity_Award = 46,
    [global::ProtoBuf.ProtoEnum(Name = @"Deal_Withdraw", Value = 47)]
    Deal_Withdraw = 47,
    [global::ProtoBuf.ProtoEnum(Name = @"XianWuToken", Value = 48)]
    XianWuToken = 48,
    [global::ProtoBuf.ProtoEnum(Name = @"Boss_Drop_Guild", Value = 49)]
    Boss_Drop_Guild = 49,
    [global::ProtoBuf.ProtoEnum(Name = @"Instance_XianMoJie_BaoRan", Value = 50)]
    Instance_XianMoJie_BaoRan = 50,
    [global::ProtoBuf.ProtoEnum(Name = @"Monster_Kill", Value = 51)]
    Monster_Kill = 51,
    [global::ProtoBuf.ProtoEnum(Name = @"Stall_In", Value = 52)]
    Stall_In = 52,
    [global::ProtoBuf.ProtoEnum(Name = @"Jewel_Up", Value = 53)]
    Jewel_Up = 53,
    [global::ProtoBuf.ProtoEnum(Name = @"OpenPrivileg", Value = 54)]
    OpenPrivileg = 54,
    [global::ProtoBuf.ProtoEnum(Name = @"Wipe_Out", Value = 55)]
    Wipe_Out = 55
  }

  /// <summary>
  /// AttributeType groups its values into three runs, 400 to 434, 440 to 459 and 500 to 505, with
  /// NONE at 0; 435 to 439 and 460 to 499 have no member. An array indexed by value minus 400 fits
  /// the first run (POWER 400 becomes 0, NEILI_REPLY 434 becomes 34), but PHY_ATTACK_PERCENT
  /// becomes 40 and leaves slots 35 to 39 empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AttributeType")]
  public enum AttributeType {
    [global::ProtoBuf.ProtoEnum(Name = @"NONE", Value = 0)]
    NONE = 0,
    /// <summary>
    /// POWER opens the first run at 400; NONE at 0 is the value an unset field holds.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"POWER", Value = 400)]
    POWER = 400,
    [global::ProtoBuf.ProtoEnum(Name = @"WIT", Value = 401)]
    WIT = 401,
    [global::ProtoBuf.ProtoEnum(Name = @"AGILITY", Value = 402)]
    AGILITY = 402,
    [global::ProtoBuf.ProtoEnum(Name = @"YILI", Value = 403)]
    YILI = 403,
    [global::ProtoBuf.ProtoEnum(Name = @"TILI", Value = 404)]
    TILI = 404,
    [global::ProtoBuf.ProtoEnum(Name = @"PHY_ATTACK", Value = 405)]
    PHY_ATTACK = 405,
    [global::ProtoBuf.ProtoEnum(Name = @"PHY_DEFENCE", Value = 406)]
    PHY_DEFENCE = 406,
    [global::ProtoBuf.ProtoEnum(Name = @"MAGIC_ATTACK", Value = 407)]
    MAGIC_ATTACK = 407,
    [global::ProtoBuf.ProtoEnum(Name = @"MAGIC_DEFENCE", Value = 408)]
    MAGIC_DEFENCE = 408,
    [global::ProtoBuf.ProtoEnum(Name = @"HIT", Value = 409)]
    HIT = 409,
    [global::ProtoBuf.ProtoEnum(Name = @"DODGE", Value = 410)]
    DODGE = 410,
    [global::ProtoBuf.ProtoEnum(Name = @"HP", Value = 411)]
    HP = 411,
    [global::ProtoBuf.ProtoEnum(Name = @"HP_REPLY", Value = 412)]
    HP_REPLY = 412,
    [global::ProtoBuf.ProtoEnum(Name = @"PARRY", Value = 413)]
    PARRY = 413,
    [global::ProtoBuf.ProtoEnum(Name = @"PO_PARRY", Value = 414)]
    PO_PARRY = 414,
    [global::ProtoBuf.ProtoEnum(Name = @"CRIT", Value = 415)]
    CRIT = 415,
    [global::ProtoBuf.ProtoEnum(Name = @"RESIST", Value = 416)]
    RESIST = 416,
    [global::ProtoBuf.ProtoEnum(Name = @"CRIT_MULTIPLY", Value = 417)]
    CRIT_MULTIPLY = 417,
    [global::ProtoBuf.ProtoEnum(Name = @"RIFT", Value = 418)]
    RIFT = 418,
    [global::ProtoBuf.ProtoEnum(Name = @"RESIST_RIFT", Value = 419)]
    RESIST_RIFT = 419,
    [global::ProtoBuf.ProtoEnum(Name = @"RIFT_MULTIPLY", Value = 420)]
    RIFT_MULTIPLY = 420,
    [global::ProtoBuf.ProtoEnum(Name = @"HUSHI_PHY_DEFENCE", Value = 421)]
    HUSHI_PHY_DEFENCE = 421,
    [global::ProtoBuf.ProtoEnum(Name = @"HUSHI_MAGIC_DEFENCE", Value = 422)]
    HUSHI_MAGIC_DEFENCE = 422,
    [global::ProtoBuf.ProtoEnum(Name = @"HUSHI_PHY_ATTACK", Value = 423)]
    HUSHI_PHY_ATTACK = 423,
    [global::ProtoBuf.ProtoEnum(Name = @"HUSHI_MAGIC_ATTACK", Value = 424)]
    HUSHI_MAGIC_ATTACK = 424,
    [global::ProtoBuf.ProtoEnum(Name = @"SPEED", Value = 425)]
    SPEED = 425,
    [global::ProtoBuf.ProtoEnum(Name = @"HURT_ADD", Value = 426)]
    HURT_ADD = 426,
    [global::ProtoBuf.ProtoEnum(Name = @"HURT_REDUCE", Value = 427)]
    HURT_REDUCE = 427,
    [global::ProtoBuf.ProtoEnum(Name = @"DRAINS", Value = 428)]
    DRAINS = 428,
    [global::ProtoBuf.ProtoEnum(Name = @"PHY_ATTACK_ADD", Value = 429)]
    PHY_ATTACK_ADD = 429,
    [global::ProtoBuf.ProtoEnum(Name = @"MAGIC_ATTACK_ADD", Value = 430)]
    MAGIC_ATTACK_ADD = 430,
    [global::ProtoBuf.ProtoEnum(Name = @"PHY_DEFENCE_ADD", Value = 431)]
    PHY_DEFENCE_ADD = 431,
    [global::ProtoBuf.ProtoEnum(Name = @"MAGIC_DEFENCE_ADD", Value = 432)]
    MAGIC_DEFENCE_ADD = 432,
    [global::ProtoBuf.ProtoEnum(Name = @"NEILI", Value = 433)]
    NEILI = 433,
    [global::ProtoBuf.ProtoEnum(Name = @"NEILI_REPLY", Value = 434)]
    NEILI_REPLY = 434,
    /// <summary>
    /// The percent-named members continue at 440 rather than 435, so there is a five-number gap
    /// after NEILI_REPLY.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"PHY_ATTACK_PERCENT", Value = 440)]
    PHY_ATTACK_PERCENT = 440,
    [global::ProtoBuf.ProtoEnum(Name = @"PHY_DEFENCE_PERCENT", Value = 441)]
    PHY_DEFENCE_PERCENT = 441,
    [global::ProtoBuf.ProtoEnum(Name = @"MAGIC_ATTACK_PERCENT", Value = 442)]
    MAGIC_ATTACK_PERCENT = 442,
    [global::ProtoBuf.ProtoEnum(Name = @"MAGIC_DEFENCE_PERCENT", Value = 443)]
    MAGIC_DEFENCE_PERCENT = 443,
    [global::ProtoBuf.ProtoEnum(Name = @"HUSHI_PHY_DEFENCE_PERCENT", Value = 444)]
    HUSHI_PHY_DEFENCE_PERCENT = 444,
    [global::ProtoBuf.ProtoEnum(Name = @"HUSHI_MAGIC_DEFENCE_PERCENT", Value = 445)]
    HUSHI_MAGIC_DEFENCE_PERCENT = 445,
    [global::ProtoBuf.ProtoEnum(Name = @"HUSHI_PHY_ATTACK_PERCENT", Value = 446)]
    HUSHI_PHY_ATTACK_PERCENT = 446,
    [global::ProtoBuf.ProtoEnum(Name = @"HUSHI_MAGIC_ATTACK_PERCENT", Value = 447)]
    HUSHI_MAGIC_ATTACK_PERCENT = 447,
    [global::ProtoBuf.ProtoEnum(Name = @"HURT_ADD_PERCENT", Value = 448)]
    HURT_ADD_PERCENT = 448,
    [global::ProtoBuf.ProtoEnum(Name = @"HURT_REDUCE_PERCENT", Value = 449)]
    HURT_REDUCE_PERCENT = 449,
    /// <summary>
    /// From VERTIGO at 450 the members come in pairs, each effect followed by its RESIST_
    /// counterpart one higher. Adding 1 to an effect's value gives its resistance: SILENT 452 + 1 =
    /// 453, RESIST_SILENT. The pattern holds through NOTREAT 458 and RESIST_NOTREAT 459. These
    /// members follow their own numbering, apart from Damage_Type's vertigo (6) through notreat
    /// (10), so casting between the two types does not carry the meaning across.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"VERTIGO", Value = 450)]
    VERTIGO = 450,
    [global::ProtoBuf.ProtoEnum(Name = @"RESIST_VERTIGO", Value = 451)]
    RESIST_VERTIGO = 451,
    [global::ProtoBuf.ProtoEnum(Name = @"SILENT", Value = 452)]
    SILENT = 452,
    [global::ProtoBuf.ProtoEnum(Name = @"RESIST_SILENT", Value = 453)]
    RESIST_SILENT = 453,
    [global::ProtoBuf.ProtoEnum(Name = @"CONFUSED", Value = 454)]
    CONFUSED = 454,
    [global::ProtoBuf.ProtoEnum(Name = @"RESIST_CONFUSED", Value = 455)]
    RESIST_CONFUSED = 455,
    [global::ProtoBuf.ProtoEnum(Name = @"FIXED", Value = 456)]
    FIXED = 456,
    [global::ProtoBuf.ProtoEnum(Name = @"RESIST_FIXED", Value = 457)]
    RESIST_FIXED = 457,
    [global::ProtoBuf.ProtoEnum(Name = @"NOTREAT", Value = 458)]
    NOTREAT = 458,
    [global::ProtoBuf.ProtoEnum(Name = @"RESIST_NOTREAT", Value = 459)]
    RESIST_NOTREAT = 459,
    /// <summary>
    /// FIGHT and the PET_ members form a third run, from 500 to 505.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"FIGHT", Value = 500)]
    FIGHT = 500,
    [global::ProtoBuf.ProtoEnum(Name = @"PET_ATTACK", Value = 501)]
    PET_ATTACK = 501,
    [global::ProtoBuf.ProtoEnum(Name = @"PET_DEFENSE", Value = 502)]
    PET_DEFENSE = 502,
    [global::ProtoBuf.ProtoEnum(Name = @"PET_HP", Value = 503)]
    PET_HP = 503,
    [global::ProtoBuf.ProtoEnum(Name = @"PET_SPEED", Value = 504)]
    PET_SPEED = 504,
    [global::ProtoBuf.ProtoEnum(Name = @"PET_STRIKE", Value = 505)]
    PET_STRIKE = 505
  }

  /// <summary>
  /// Elements_Type has five members, 1 to 5, and none at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Elements_Type")]
  public enum Elements_Type {
    [global::ProtoBuf.ProtoEnum(Name = @"metal", Value = 1)]
    metal = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"wood", Value = 2)]
    wood = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"water", Value = 3)]
    water = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"fire", Value = 4)]
    fire = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"earth", Value = 5)]
    earth = 5
  }

  /// <summary>
  /// FiveSpiritChannel numbers five channels 1 to 5 and has no 0 member, so a default-valued field
  /// matches none of them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FiveSpiritChannel")]
  public enum FiveSpiritChannel {
    [global::ProtoBuf.ProtoEnum(Name = @"Pick", Value = 1)]
    Pick = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Exchange", Value = 2)]
    Exchange = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"EquipChange", Value = 3)]
    EquipChange = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"Resolve", Value = 4)]
    Resolve = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"Swallow", Value = 5)]
    Swallow = 5
  }

  /// <summary>
  /// GuildPost numbers its posts 1 to 3 with no 0 member, so the C# default of a GuildPost field is
  /// not UNIONMEMBER or any other post.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildPost")]
  public enum GuildPost {
    [global::ProtoBuf.ProtoEnum(Name = @"UNIONBADGE", Value = 1)]
    UNIONBADGE = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"UNIONPROBADGE", Value = 2)]
    UNIONPROBADGE = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"UNIONMEMBER", Value = 3)]
    UNIONMEMBER = 3
  }

  /// <summary>
  /// Experience_Source numbers three sources 1 to 3 and has no member at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Experience_Source")]
  public enum Experience_Source {
    [global::ProtoBuf.ProtoEnum(Name = @"kill_monster", Value = 1)]
    kill_monster = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"additional", Value = 2)]
    additional = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"cost", Value = 3)]
    cost = 3
  }

  /// <summary>
  /// EquipPart numbers slots from 0, so Weapon is also the C# default. Length, at 10, is one past
  /// Boot and equals the count of the ten members before it, so (int)EquipPart.Length can size an
  /// array indexed by slot: new T[10] holds indexes 0 to 9.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipPart")]
  public enum EquipPart {
    [global::ProtoBuf.ProtoEnum(Name = @"Weapon", Value = 0)]
    Weapon = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"Clothe", Value = 1)]
    Clothe = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Gloves", Value = 2)]
    Gloves = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"Pants", Value = 3)]
    Pants = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"Ring", Value = 4)]
    Ring = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"Head", Value = 5)]
    Head = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"NeckLace", Value = 6)]
    NeckLace = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"Belt", Value = 7)]
    Belt = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"Earring", Value = 8)]
    Earring = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"Boot", Value = 9)]
    Boot = 9,
    /// <summary>
    /// Length shares the slots' numbering, so Enum.GetValues on EquipPart returns Length along with
    /// the ten slots, and a loop over those values must leave it out if it wants only slots.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"Length", Value = 10)]
    Length = 10
  }

  /// <summary>
  /// Draw_Reward_Type numbers ten kinds, 1 to 10, without gaps and has no 0 member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Draw_Reward_Type")]
  public enum Draw_Reward_Type {
    [global::ProtoBuf.ProtoEnum(Name = @"Buy_Discount", Value = 1)]
    Buy_Discount = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"Get_Buff", Value = 2)]
    Get_Buff = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"Boss_Base_Reward_Double", Value = 3)]
    Boss_Base_Reward_Double = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"Reset_Talent_Point", Value = 4)]
    Reset_Talent_Point = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"Reward_Currency", Value = 5)]
    Reward_Currency = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"Reward_Tool", Value = 6)]
    Reward_Tool = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"Add_Instance_Count", Value = 7)]
    Add_Instance_Count = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"Reset_Emperial_Task_Count", Value = 8)]
    Reset_Emperial_Task_Count = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"Reset_Offer_Task_Count", Value = 9)]
    Reset_Offer_Task_Count = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"Add_Activity_Count", Value = 10)]
    Add_Activity_Count = 10
  }

  /// <summary>
  /// InhaulCableEnum starts with NOTHING at 1, not 0, so a field left at the C# default holds 0
  /// rather than NOTHING. From there the values run without gaps up to WORSHIP_BUTTON at 17.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"InhaulCableEnum")]
  public enum InhaulCableEnum {
    [global::ProtoBuf.ProtoEnum(Name = @"NOTHING", Value = 1)]
    NOTHING = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"DESTINY_BATTLE_BUTTON", Value = 2)]
    DESTINY_BATTLE_BUTTON = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"FLAG_BATTLE_APPLY_BUTTON", Value = 3)]
    FLAG_BATTLE_APPLY_BUTTON = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"FLAG_BATTLE_BUTTON", Value = 4)]
    FLAG_BATTLE_BUTTON = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"GUILD_CHANNEL_APPLY_BUTTON", Value = 5)]
    GUILD_CHANNEL_APPLY_BUTTON = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"GUILD_CHANNEL_BUTTON", Value = 6)]
    GUILD_CHANNEL_BUTTON = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"QUESTION_WORLD", Value = 7)]
    QUESTION_WORLD = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"QUESTION_EXAM_METROPOLITAN", Value = 8)]
    QUESTION_EXAM_METROPOLITAN = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"QUESTION_EXAM_IMPERIAL", Value = 9)]
    QUESTION_EXAM_IMPERIAL = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"ZHENG_TAO_TIAN_MO", Value = 10)]
    ZHENG_TAO_TIAN_MO = 10,
    [global::ProtoBuf.ProtoEnum(Name = @"MO_ZU_CHIEF", Value = 11)]
    MO_ZU_CHIEF = 11,
    [global::ProtoBuf.ProtoEnum(Name = @"QIAN_KUN_LIAN", Value = 12)]
    QIAN_KUN_LIAN = 12,
    [global::ProtoBuf.ProtoEnum(Name = @"THEVOID_BATTLE_APPLY_BUTTON", Value = 13)]
    THEVOID_BATTLE_APPLY_BUTTON = 13,
    [global::ProtoBuf.ProtoEnum(Name = @"THEVOID_BATTLE_BUTTON", Value = 14)]
    THEVOID_BATTLE_BUTTON = 14,
    [global::ProtoBuf.ProtoEnum(Name = @"GUILD_GUAJI", Value = 15)]
    GUILD_GUAJI = 15,
    [global::ProtoBuf.ProtoEnum(Name = @"GUILD_SHAGUAI", Value = 16)]
    GUILD_SHAGUAI = 16,
    [global::ProtoBuf.ProtoEnum(Name = @"WORSHIP_BUTTON", Value = 17)]
    WORSHIP_BUTTON = 17
  }
  /// <summary>
  /// MapObject.type as CharacterManager.CreateObject reads it; only the fighting unit (monster,
  /// case 2) is named by the code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapObject_Type")]
  public enum MapObject_Type {
    /// <summary>
    /// person, at 2, is the only value this type defines. Any other number cast to MapObject_Type
    /// is still a legal C# value, but Enum.IsDefined returns false for it and ToString prints the
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"person", Value = 2)]
    person = 2
  }
}
