#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

using System.ComponentModel;

namespace ProtoMessage
{
    /// <summary>
    /// The contract name is given explicitly, so renaming the C# enum leaves the contract name
    /// TrackPointType as it is.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TrackPointType")]
    public enum TrackPointType
    {
            
        /// <summary>
        /// Numbering starts at 1, so the zero value matches no member; default(TrackPointType) and
        /// any uninitialized field hold it, and Enum.IsDefined returns false for it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Realm_Breakthrough", Value=1)]
        Realm_Breakthrough = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Realm_Entry", Value=2)]
        Realm_Entry = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TitleName", Value=3)]
        TitleName = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Email", Value=4)]
        Email = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Formally", Value=5)]
        Formally = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Activty", Value=6)]
        C_Activty = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Login_Gift", Value=7)]
        C_Login_Gift = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Operator_Activity", Value=8)]
        C_Operator_Activity = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"First_Gift", Value=9)]
        First_Gift = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ExpertJob", Value=10)]
        ExpertJob = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Repair_ExtractAnima", Value=11)]
        Repair_ExtractAnima = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Repair_SolubleYuan", Value=12)]
        Repair_SolubleYuan = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Repair_UpSteps", Value=13)]
        Repair_UpSteps = 13,
            
        /// <summary>
        /// With no gaps, a member sits at index Value minus 1 in Enum.GetValues order:
        /// Accomplishment, 14, is at index 13.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Accomplishment", Value=14)]
        Accomplishment = 14,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EveryDay_Experience", Value=15)]
        EveryDay_Experience = 15,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EveryDay_XMJ", Value=16)]
        EveryDay_XMJ = 16,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Equip_Intensify", Value=17)]
        C_Equip_Intensify = 17,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Equip_Wash", Value=18)]
        C_Equip_Wash = 18,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Equip_Recast", Value=19)]
        C_Equip_Recast = 19,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Equip_Stone", Value=20)]
        C_Equip_Stone = 20,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Equip_Refine", Value=21)]
        C_Equip_Refine = 21,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Equip_Polish", Value=22)]
        C_Equip_Polish = 22,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Xiuzhen", Value=23)]
        Xiuzhen = 23,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_EightDiagrams", Value=24)]
        C_EightDiagrams = 24,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Pet_Main", Value=25)]
        C_Pet_Main = 25,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Pet_Wash", Value=26)]
        C_Pet_Wash = 26,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Pet_Recruit", Value=27)]
        C_Pet_Recruit = 27,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Pet_Explore", Value=28)]
        C_Pet_Explore = 28,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LianXianLu", Value=29)]
        LianXianLu = 29,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Friend_Apply", Value=30)]
        Friend_Apply = 30,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Sign", Value=31)]
        C_Sign = 31,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_SevenDays_Practice", Value=32)]
        C_SevenDays_Practice = 32,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Skill", Value=33)]
        C_Skill = 33,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Talent", Value=34)]
        C_Talent = 34,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Pet_Artifact", Value=35)]
        Pet_Artifact = 35,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Team_Apply", Value=36)]
        C_Team_Apply = 36,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Guild_Apply", Value=37)]
        C_Guild_Apply = 37,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Fashion", Value=38)]
        C_Fashion = 38,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Player_Equip", Value=39)]
        C_Player_Equip = 39,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Auto_play", Value=40)]
        C_Auto_play = 40,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Welfare", Value=41)]
        C_Welfare = 41,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_RushServe", Value=42)]
        C_RushServe = 42,
            
        [global::ProtoBuf.ProtoEnum(Name=@"HeadFrame", Value=43)]
        HeadFrame = 43,
            
        [global::ProtoBuf.ProtoEnum(Name=@"XianWu", Value=44)]
        XianWu = 44,
            
        [global::ProtoBuf.ProtoEnum(Name=@"DoubleWelfare", Value=45)]
        DoubleWelfare = 45,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MonthCard", Value=46)]
        MonthCard = 46,
            
        /// <summary>
        /// Numbers do not group related names: Repair_Inject is 47 while the other Repair_ members
        /// are 11 to 13, so a test on a range of values cannot stand in for a name prefix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Repair_Inject", Value=47)]
        Repair_Inject = 47,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_Pet_Compound", Value=48)]
        C_Pet_Compound = 48,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_DailyRecharge", Value=49)]
        C_DailyRecharge = 49,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_FaBaoTransform", Value=50)]
        C_FaBaoTransform = 50,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_FaBaoLevelUp", Value=51)]
        C_FaBaoLevelUp = 51,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_FaBaoStarUp", Value=52)]
        C_FaBaoStarUp = 52,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_FaBaoSkill", Value=53)]
        C_FaBaoSkill = 53,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_OnlineAward", Value=54)]
        C_OnlineAward = 54,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_EncounterGift", Value=55)]
        C_EncounterGift = 55,
            
        [global::ProtoBuf.ProtoEnum(Name=@"C_AwardBack", Value=56)]
        C_AwardBack = 56,
            
        /// <summary>
        /// As the last member it has no trailing comma. A new member needs a comma added here and a
        /// fresh number above 57, since reusing a number would make older messages decode as the
        /// new member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"C_FashionPhantom", Value=57)]
        C_FashionPhantom = 57
    }
}

#endregion
