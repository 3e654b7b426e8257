/*
 * Gives each message kind a fixed integer for the protobuf-net contract named MID. Each member's
 * C# value equals its ProtoEnum Value, so the number protobuf-net writes for a member is the same
 * one the code compares against. Members come in blocks that share leading digits. Inside many
 * blocks a name ending in Req and its Res partner differ by 100 (206001 and 206101) or by 1
 * (2041001 and 2041002), but many entries break those patterns, so a partner id has to be looked
 * up by name, not computed. Declaration order is not numeric order, and C# lets any int be cast to
 * MID even when no member has that value.
 */
namespace ProtoMessage
{
    /// <summary>
    /// Name = "MID" fixes the contract name protobuf-net reports for this type, apart from the C#
    /// identifier. No base type is given, so the enum is backed by int, and the largest value here,
    /// 2500027, is far below int.MaxValue. Written as a protobuf varint, values from 16384 to
    /// 2097151 take three bytes. So 100000 and 2041168 each take three bytes, while 2500010 and
    /// every value above it take four.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "MID")]
    public enum MID
    {

        /// <summary>
        /// The lowest block starts at 100000. Its heartbeat entries show the plus-100 layout used
        /// in much of the enum: Login_HeartBeatReq is 100001 and Login_HeartBeatRes is 100101. Here
        /// the ProtoEnum Name string matches the member name, so a schema built from the attributes
        /// uses the same spelling as the code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "UseEncrypteRes", Value = 100000)]
        UseEncrypteRes = 100000,
        /// <summary>
        /// Changing this number, or any Value below, changes the integer protobuf-net writes. A
        /// reader built against the old number would then see a different member or an unnamed
        /// value. The C# value and the attribute Value have to be changed together, because the
        /// attribute is what protobuf-net reads.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "Login_HeartBeatReq", Value = 100001)]
        Login_HeartBeatReq = 100001,
        [global::ProtoBuf.ProtoEnum(Name = "Login_HeartBeatRes", Value = 100101)]
        Login_HeartBeatRes = 100101,
        /// <summary>
        /// The 110000 block holds mostly names that begin with Inner. InnerReqServerList at 110002
        /// and InnerResServerList at 110102 follow the plus-100 layout. Most of the other entries,
        /// such as 110000, 110001, 110004 and 110005, have no 1101xx partner in this enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "InnerReqSubServerMsg", Value = 110000)]
        InnerReqSubServerMsg = 110000,
        [global::ProtoBuf.ProtoEnum(Name = "InnerReqRegisterUpdate", Value = 110001)]
        InnerReqRegisterUpdate = 110001,
        [global::ProtoBuf.ProtoEnum(Name = "InnerReqServerList", Value = 110002)]
        InnerReqServerList = 110002,
        [global::ProtoBuf.ProtoEnum(Name = "InnerResServerList", Value = 110102)]
        InnerResServerList = 110102,
        /// <summary>
        /// InnerChangeServer at 110003 and InnerRoleLoaded at 110103 sit 100 apart, like a Req/Res
        /// pair, though neither name carries those suffixes. Only the numbers link them, and
        /// nothing in the enum enforces that link.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "InnerChangeServer", Value = 110003)]
        InnerChangeServer = 110003,
        [global::ProtoBuf.ProtoEnum(Name = "InnerRoleLoaded", Value = 110103)]
        InnerRoleLoaded = 110103,
        [global::ProtoBuf.ProtoEnum(Name = "InnerReqLoginOut", Value = 110004)]
        InnerReqLoginOut = 110004,
        [global::ProtoBuf.ProtoEnum(Name = "InnerReqLoginChat", Value = 110005)]
        InnerReqLoginChat = 110005,
        /// <summary>
        /// After InnerReqLoginChat at 110005 the next value is 110007, and no member has 110006.
        /// Casting 110006 to MID gives a value that Enum.IsDefined rejects and that ToString prints
        /// as the bare number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BackSelfServerReq", Value = 110007)]
        BackSelfServerReq = 110007,
        [global::ProtoBuf.ProtoEnum(Name = "InnerReqCancelWait", Value = 110008)]
        InnerReqCancelWait = 110008,
        [global::ProtoBuf.ProtoEnum(Name = "OutPlayerGateLink", Value = 110009)]
        OutPlayerGateLink = 110009,
        /// <summary>
        /// ReadAgreement at 110010 ends the 1100xx run. Each of 110007 to 110010 is used once, and
        /// none of them has a partner at 110107 to 110110.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReadAgreement", Value = 110010)]
        ReadAgreement = 110010,
        /// <summary>
        /// The 2011xx block puts both directions in the same hundreds band. ResPopup through
        /// ResUpdateTrackPoint run from 201101 to 201111 with no gap. ReqNotice 201107 is followed
        /// directly by ResNotice 201108, so here a pair differs by 1, not 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResPopup", Value = 201101)]
        ResPopup = 201101,
        [global::ProtoBuf.ProtoEnum(Name = "ResBroadcast", Value = 201102)]
        ResBroadcast = 201102,
        [global::ProtoBuf.ProtoEnum(Name = "ResPop", Value = 201103)]
        ResPop = 201103,
        [global::ProtoBuf.ProtoEnum(Name = "ResHover", Value = 201104)]
        ResHover = 201104,
        [global::ProtoBuf.ProtoEnum(Name = "ResSysErrorMsg", Value = 201105)]
        ResSysErrorMsg = 201105,
        [global::ProtoBuf.ProtoEnum(Name = "ResAlert", Value = 201106)]
        ResAlert = 201106,
        [global::ProtoBuf.ProtoEnum(Name = "ReqNotice", Value = 201107)]
        ReqNotice = 201107,
        [global::ProtoBuf.ProtoEnum(Name = "ResNotice", Value = 201108)]
        ResNotice = 201108,
        /// <summary>
        /// ReqClickTrackPointEnd at 201109 is a Req name in a run of mostly Res names. In this
        /// block the value range alone cannot tell which suffix a member carries.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqClickTrackPointEnd", Value = 201109)]
        ReqClickTrackPointEnd = 201109,
        [global::ProtoBuf.ProtoEnum(Name = "ResTrackPoint", Value = 201110)]
        ResTrackPoint = 201110,
        [global::ProtoBuf.ProtoEnum(Name = "ResUpdateTrackPoint", Value = 201111)]
        ResUpdateTrackPoint = 201111,
        /// <summary>
        /// The 202xxx block goes back to plus 100. ReqExecuteGM 202001 sits 100 below ResExecuteGM
        /// 202101, ReqGetGMMails 202002 below ResGetGMMails 202102, and ReqGetDatas 202004 below
        /// ResGetDatas 202104.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqExecuteGM", Value = 202001)]
        ReqExecuteGM = 202001,
        [global::ProtoBuf.ProtoEnum(Name = "ResExecuteGM", Value = 202101)]
        ResExecuteGM = 202101,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGetGMMails", Value = 202002)]
        ReqGetGMMails = 202002,
        [global::ProtoBuf.ProtoEnum(Name = "ResGetGMMails", Value = 202102)]
        ResGetGMMails = 202102,
        /// <summary>
        /// ReqReplyMail at 202003 has no member at 202103, and InstructionsReq at 202005 has none
        /// at 202105. Code that adds 100 to find a reply id would get a value no member carries.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqReplyMail", Value = 202003)]
        ReqReplyMail = 202003,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGetDatas", Value = 202004)]
        ReqGetDatas = 202004,
        [global::ProtoBuf.ProtoEnum(Name = "ResGetDatas", Value = 202104)]
        ResGetDatas = 202104,
        /// <summary>
        /// Names mark direction either with a leading Req or Res (ReqGetDatas) or a trailing one
        /// (InstructionsReq, GatherFinshReq). A test on the name has to look at both ends.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "InstructionsReq", Value = 202005)]
        InstructionsReq = 202005,
        /// <summary>
        /// Gather ids put Req names in 2030xx and Res names in 2031xx: GatherFinshReq 203001 sits
        /// 100 below GatherFinshRes 203101. No member has 203002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GatherFinshReq", Value = 203001)]
        GatherFinshReq = 203001,
        [global::ProtoBuf.ProtoEnum(Name = "GatherFinshRes", Value = 203101)]
        GatherFinshRes = 203101,
        /// <summary>
        /// GatherStartReq 203003 and GatherInterruptReq 203004 have no 2031xx partner in this enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GatherStartReq", Value = 203003)]
        GatherStartReq = 203003,
        [global::ProtoBuf.ProtoEnum(Name = "GatherInterruptReq", Value = 203004)]
        GatherInterruptReq = 203004,
        /// <summary>
        /// The 2041xxx block uses seven-digit values. A Req has an odd value and its Res the next
        /// even one, so EnterMapInstanceReq 2041003 sits 1 below EnterMapInstanceRes 2041004. By
        /// value these ids fall above every six-digit member and below 2500010. Each is still under
        /// 2097152, so each takes three varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceDamageRecordReq", Value = 2041001)]
        MapInstanceDamageRecordReq = 2041001,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceDamageRecordRes", Value = 2041002)]
        MapInstanceDamageRecordRes = 2041002,
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapInstanceReq", Value = 2041003)]
        EnterMapInstanceReq = 2041003,
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapInstanceRes", Value = 2041004)]
        EnterMapInstanceRes = 2041004,
        /// <summary>
        /// MapInstanceRefreshMonster uses 2041005 and 2041006, and QuitMapInstance uses 2041007 and
        /// 2041008. The next value is 2041014, so 2041009 to 2041013 are not assigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceRefreshMonsterReq", Value = 2041005)]
        MapInstanceRefreshMonsterReq = 2041005,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceRefreshMonsterRes", Value = 2041006)]
        MapInstanceRefreshMonsterRes = 2041006,
        [global::ProtoBuf.ProtoEnum(Name = "QuitMapInstanceReq", Value = 2041007)]
        QuitMapInstanceReq = 2041007,
        [global::ProtoBuf.ProtoEnum(Name = "QuitMapInstanceRes", Value = 2041008)]
        QuitMapInstanceRes = 2041008,
        /// <summary>
        /// MapInstanceInfoChangeRes 2041014 is an even Res with no Req at 2041013, which breaks the
        /// odd/even pairing for one entry. The Finish pair picks it up again with 2041015 and
        /// 2041016.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceInfoChangeRes", Value = 2041014)]
        MapInstanceInfoChangeRes = 2041014,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceFinishReq", Value = 2041015)]
        MapInstanceFinishReq = 2041015,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceFinishRes", Value = 2041016)]
        MapInstanceFinishRes = 2041016,
        /// <summary>
        /// The confirm and cancel pairs keep odd Req and even Res: 2041017 with 2041018, and
        /// 2041019 with 2041020.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapInstanceConfirmReq", Value = 2041017)]
        EnterMapInstanceConfirmReq = 2041017,
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapInstanceConfirmRes", Value = 2041018)]
        EnterMapInstanceConfirmRes = 2041018,
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapInstanceCancelReq", Value = 2041019)]
        EnterMapInstanceCancelReq = 2041019,
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapInstanceCancelRes", Value = 2041020)]
        EnterMapInstanceCancelRes = 2041020,
        /// <summary>
        /// WorldBossInfo 2041021/2041022 and BabelRank 2041023/2041024 keep the same layout. Each
        /// Res is found by adding 1 to its Req.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "WorldBossInfoReq", Value = 2041021)]
        WorldBossInfoReq = 2041021,
        [global::ProtoBuf.ProtoEnum(Name = "WorldBossInfoRes", Value = 2041022)]
        WorldBossInfoRes = 2041022,
        [global::ProtoBuf.ProtoEnum(Name = "BabelRankReq", Value = 2041023)]
        BabelRankReq = 2041023,
        [global::ProtoBuf.ProtoEnum(Name = "BabelRankRes", Value = 2041024)]
        BabelRankRes = 2041024,
        /// <summary>
        /// ReceiveBabelAward, MapInstanceRefresh and the event pair fill 2041025 to 2041030. The
        /// event Res name adds a word, MapInstanceServerEventRes at 2041030, so matching on the
        /// name stem would miss it while the step of 1 still holds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReceiveBabelAwardReq", Value = 2041025)]
        ReceiveBabelAwardReq = 2041025,
        [global::ProtoBuf.ProtoEnum(Name = "ReceiveBabelAwardRes", Value = 2041026)]
        ReceiveBabelAwardRes = 2041026,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceRefreshReq", Value = 2041027)]
        MapInstanceRefreshReq = 2041027,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceRefreshRes", Value = 2041028)]
        MapInstanceRefreshRes = 2041028,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceEventReq", Value = 2041029)]
        MapInstanceEventReq = 2041029,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceServerEventRes", Value = 2041030)]
        MapInstanceServerEventRes = 2041030,
        /// <summary>
        /// Records and ChangeMonsterState take 2041031 to 2041034, in the same odd Req, even Res
        /// order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceRecordsReq", Value = 2041031)]
        MapInstanceRecordsReq = 2041031,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceRecordsRes", Value = 2041032)]
        MapInstanceRecordsRes = 2041032,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceChangeMonsterStateReq", Value = 2041033)]
        MapInstanceChangeMonsterStateReq = 2041033,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceChangeMonsterStateRes", Value = 2041034)]
        MapInstanceChangeMonsterStateRes = 2041034,
        /// <summary>
        /// The Robot list, EmployRobot and BabelBaseInfo pairs take 2041035 to 2041040, each Res
        /// one above its Req.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "RobotListReq", Value = 2041035)]
        RobotListReq = 2041035,
        [global::ProtoBuf.ProtoEnum(Name = "RobotListRes", Value = 2041036)]
        RobotListRes = 2041036,
        [global::ProtoBuf.ProtoEnum(Name = "EmployRobotReq", Value = 2041037)]
        EmployRobotReq = 2041037,
        [global::ProtoBuf.ProtoEnum(Name = "EmployRobotRes", Value = 2041038)]
        EmployRobotRes = 2041038,
        [global::ProtoBuf.ProtoEnum(Name = "BabelBaseInfoReq", Value = 2041039)]
        BabelBaseInfoReq = 2041039,
        [global::ProtoBuf.ProtoEnum(Name = "BabelBaseInfoRes", Value = 2041040)]
        BabelBaseInfoRes = 2041040,
        /// <summary>
        /// MapInstanceReconnectRes 2041042 and MapInstanceNavigationRes 2041044 are even Res values
        /// with no Req at 2041041 or 2041043.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceReconnectRes", Value = 2041042)]
        MapInstanceReconnectRes = 2041042,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceNavigationRes", Value = 2041044)]
        MapInstanceNavigationRes = 2041044,
        /// <summary>
        /// The LianXianLu ids fill 2041045 to 2041052 with four Req/Res pairs, each Res one above
        /// its Req.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "LianXianLuMapInfoReq", Value = 2041045)]
        LianXianLuMapInfoReq = 2041045,
        [global::ProtoBuf.ProtoEnum(Name = "LianXianLuMapInfoRes", Value = 2041046)]
        LianXianLuMapInfoRes = 2041046,
        [global::ProtoBuf.ProtoEnum(Name = "LianXianLuDifficultyInfoReq", Value = 2041047)]
        LianXianLuDifficultyInfoReq = 2041047,
        [global::ProtoBuf.ProtoEnum(Name = "LianXianLuDifficultyInfoRes", Value = 2041048)]
        LianXianLuDifficultyInfoRes = 2041048,
        [global::ProtoBuf.ProtoEnum(Name = "LianXianLuDetailInfoReq", Value = 2041049)]
        LianXianLuDetailInfoReq = 2041049,
        [global::ProtoBuf.ProtoEnum(Name = "LianXianLuDetailInfoRes", Value = 2041050)]
        LianXianLuDetailInfoRes = 2041050,
        [global::ProtoBuf.ProtoEnum(Name = "LianXianLuGetAwardReq", Value = 2041051)]
        LianXianLuGetAwardReq = 2041051,
        [global::ProtoBuf.ProtoEnum(Name = "LianXianLuGetAwardRes", Value = 2041052)]
        LianXianLuGetAwardRes = 2041052,
        /// <summary>
        /// XianMoJieInfo takes 2041053 and 2041054. SilverInstanceLayerRes stands alone at 2041056,
        /// and 2041055 is not assigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XianMoJieInfoReq", Value = 2041053)]
        XianMoJieInfoReq = 2041053,
        [global::ProtoBuf.ProtoEnum(Name = "XianMoJieInfoRes", Value = 2041054)]
        XianMoJieInfoRes = 2041054,
        [global::ProtoBuf.ProtoEnum(Name = "SilverInstanceLayerRes", Value = 2041056)]
        SilverInstanceLayerRes = 2041056,
        /// <summary>
        /// XianMoJieDialogue is 2041057/2041058. MapInstanceAddBuffReq 2041059 has no member at
        /// 2041060, and MoZuChiefNpcCount continues at 2041061/2041062.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XianMoJieDialogueReq", Value = 2041057)]
        XianMoJieDialogueReq = 2041057,
        [global::ProtoBuf.ProtoEnum(Name = "XianMoJieDialogueRes", Value = 2041058)]
        XianMoJieDialogueRes = 2041058,
        [global::ProtoBuf.ProtoEnum(Name = "MapInstanceAddBuffReq", Value = 2041059)]
        MapInstanceAddBuffReq = 2041059,
        [global::ProtoBuf.ProtoEnum(Name = "MoZuChiefNpcCountReq", Value = 2041061)]
        MoZuChiefNpcCountReq = 2041061,
        [global::ProtoBuf.ProtoEnum(Name = "MoZuChiefNpcCountRes", Value = 2041062)]
        MoZuChiefNpcCountRes = 2041062,
        /// <summary>
        /// From JuLingNpcRefreshReq onward this block switches to plus 100. 2041063 goes with
        /// 2041163 and JuLingPillTime 2041064 with 2041164, so the plus-1 step of the earlier
        /// 2041xxx entries does not apply here.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "JuLingNpcRefreshReq", Value = 2041063)]
        JuLingNpcRefreshReq = 2041063,
        [global::ProtoBuf.ProtoEnum(Name = "JuLingNpcRefreshRes", Value = 2041163)]
        JuLingNpcRefreshRes = 2041163,
        [global::ProtoBuf.ProtoEnum(Name = "JuLingPillTimeReq", Value = 2041064)]
        JuLingPillTimeReq = 2041064,
        [global::ProtoBuf.ProtoEnum(Name = "JuLingPillTimeRes", Value = 2041164)]
        JuLingPillTimeRes = 2041164,
        /// <summary>
        /// ZhengTaoTianMoRank and ZhengTaoTianMoStage keep the plus-100 step: 2041065/2041165 and
        /// 2041066/2041166.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ZhengTaoTianMoRankReq", Value = 2041065)]
        ZhengTaoTianMoRankReq = 2041065,
        [global::ProtoBuf.ProtoEnum(Name = "ZhengTaoTianMoRankRes", Value = 2041165)]
        ZhengTaoTianMoRankRes = 2041165,
        [global::ProtoBuf.ProtoEnum(Name = "ZhengTaoTianMoStageReq", Value = 2041066)]
        ZhengTaoTianMoStageReq = 2041066,
        [global::ProtoBuf.ProtoEnum(Name = "ZhengTaoTianMoStageRes", Value = 2041166)]
        ZhengTaoTianMoStageRes = 2041166,
        /// <summary>
        /// ZhengTaoTianMoInstanceFinishRes 2041167 and QianKunLianInfoRes 2041168 are Res values
        /// with no Req at 2041067 or 2041068. 2041168 is the highest value in the 2041xxx range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ZhengTaoTianMoInstanceFinishRes", Value = 2041167)]
        ZhengTaoTianMoInstanceFinishRes = 2041167,
        [global::ProtoBuf.ProtoEnum(Name = "QianKunLianInfoRes", Value = 2041168)]
        QianKunLianInfoRes = 2041168,
        /// <summary>
        /// Declaration order drops from 2041168 back to 205101 here. The 205xxx block opens with
        /// three Res-only values, 205101 to 205103, each with no 2050xx Req.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResPlayerAttribute", Value = 205101)]
        ResPlayerAttribute = 205101,
        [global::ProtoBuf.ProtoEnum(Name = "ResPersonAttributeChange", Value = 205102)]
        ResPersonAttributeChange = 205102,
        [global::ProtoBuf.ProtoEnum(Name = "ResMonsterPlay", Value = 205103)]
        ResMonsterPlay = 205103,
        /// <summary>
        /// ReqPlayerRelive 205004 and ResPlayerRelive 205104 are 100 apart. ResPlayerExpChange
        /// 205105 and PlayerCurrencyChangeListRes 205106 continue the 2051xx run with no 2050xx
        /// partner.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqPlayerRelive", Value = 205004)]
        ReqPlayerRelive = 205004,
        [global::ProtoBuf.ProtoEnum(Name = "ResPlayerRelive", Value = 205104)]
        ResPlayerRelive = 205104,
        [global::ProtoBuf.ProtoEnum(Name = "ResPlayerExpChange", Value = 205105)]
        ResPlayerExpChange = 205105,
        [global::ProtoBuf.ProtoEnum(Name = "PlayerCurrencyChangeListRes", Value = 205106)]
        PlayerCurrencyChangeListRes = 205106,
        /// <summary>
        /// ReqPlayerDelivery at 205107 and NoviceGuideStepReq at 205109 are Req names in the 2051xx
        /// band. So in this block the hundreds digit does not mark direction, and 205108 is not
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqPlayerDelivery", Value = 205107)]
        ReqPlayerDelivery = 205107,
        [global::ProtoBuf.ProtoEnum(Name = "NoviceGuideStepReq", Value = 205109)]
        NoviceGuideStepReq = 205109,
        [global::ProtoBuf.ProtoEnum(Name = "NoviceGuideListRes", Value = 205112)]
        NoviceGuideListRes = 205112,
        /// <summary>
        /// PersonPanelInfo 205010/205110 and PersonButtonType 205011/205111 are two more pairs 100
        /// apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PersonPanelInfoReq", Value = 205010)]
        PersonPanelInfoReq = 205010,
        [global::ProtoBuf.ProtoEnum(Name = "PersonPanelInfoRes", Value = 205110)]
        PersonPanelInfoRes = 205110,
        [global::ProtoBuf.ProtoEnum(Name = "PersonButtonTypeReq", Value = 205011)]
        PersonButtonTypeReq = 205011,
        [global::ProtoBuf.ProtoEnum(Name = "PersonButtonTypeRes", Value = 205111)]
        PersonButtonTypeRes = 205111,
        /// <summary>
        /// From SetPersonStateReq 205113 to ReqFeedback 205126 each value in the band is used once
        /// except 205118. Pairs here are adjacent, such as ReqReportPlayer 205114 with
        /// ResReportPlayer 205115.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "SetPersonStateReq", Value = 205113)]
        SetPersonStateReq = 205113,
        [global::ProtoBuf.ProtoEnum(Name = "ReqReportPlayer", Value = 205114)]
        ReqReportPlayer = 205114,
        [global::ProtoBuf.ProtoEnum(Name = "ResReportPlayer", Value = 205115)]
        ResReportPlayer = 205115,
        [global::ProtoBuf.ProtoEnum(Name = "PersonButtonTypeClickReq", Value = 205116)]
        PersonButtonTypeClickReq = 205116,
        [global::ProtoBuf.ProtoEnum(Name = "PersonButtonTypeClickRes", Value = 205117)]
        PersonButtonTypeClickRes = 205117,
        /// <summary>
        /// ActionStatusReq 205119 has no partner. ReqServerLevel 205120 and ResServerLevel 205121
        /// are adjacent, and so are ReqCheckHead 205122 and ResCheakHeadSucceed 205123. That last
        /// Res name adds a word, so only the step of 1 links the two.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ActionStatusReq", Value = 205119)]
        ActionStatusReq = 205119,
        [global::ProtoBuf.ProtoEnum(Name = "ReqServerLevel", Value = 205120)]
        ReqServerLevel = 205120,
        [global::ProtoBuf.ProtoEnum(Name = "ResServerLevel", Value = 205121)]
        ResServerLevel = 205121,
        [global::ProtoBuf.ProtoEnum(Name = "ReqCheckHead", Value = 205122)]
        ReqCheckHead = 205122,
        [global::ProtoBuf.ProtoEnum(Name = "ResCheakHeadSucceed", Value = 205123)]
        ResCheakHeadSucceed = 205123,
        [global::ProtoBuf.ProtoEnum(Name = "ReqHeadFrameChange", Value = 205124)]
        ReqHeadFrameChange = 205124,
        [global::ProtoBuf.ProtoEnum(Name = "ResHeadFrameChange", Value = 205125)]
        ResHeadFrameChange = 205125,
        /// <summary>
        /// ReqFeedback 205126 has no member at 205127 or 205226.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqFeedback", Value = 205126)]
        ReqFeedback = 205126,
        /// <summary>
        /// ResHeadFrameList 206127 and ReqHeadFrameList 206128 carry 206 values although they are
        /// declared among 205 ones, and the Res has the lower value. ResInhaulCable 206129 follows.
        /// All three are above the backpack ids below, which go no higher than 206114.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResHeadFrameList", Value = 206127)]
        ResHeadFrameList = 206127,
        [global::ProtoBuf.ProtoEnum(Name = "ReqHeadFrameList", Value = 206128)]
        ReqHeadFrameList = 206128,
        [global::ProtoBuf.ProtoEnum(Name = "ResInhaulCable", Value = 206129)]
        ResInhaulCable = 206129,
        /// <summary>
        /// Backpack ids mostly put Req names in 2060xx and Res names in 2061xx, with each Res 100
        /// above its Req: BackPackListReq 206001 and BackPackListRes 206101.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BackPackListReq", Value = 206001)]
        BackPackListReq = 206001,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackListRes", Value = 206101)]
        BackPackListRes = 206101,
        /// <summary>
        /// BackPackAddRes 206102, BackPackRemoveRes 206103 and BackPackAmountChangedRes 206104 have
        /// no Req at 206002 to 206004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BackPackAddRes", Value = 206102)]
        BackPackAddRes = 206102,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackRemoveRes", Value = 206103)]
        BackPackRemoveRes = 206103,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackAmountChangedRes", Value = 206104)]
        BackPackAmountChangedRes = 206104,
        /// <summary>
        /// ClearUp 206005/206105 and Sell 206006/206106 keep plus 100. BackPackSplitReq 206007 has
        /// no member at 206107.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BackPackClearUpReq", Value = 206005)]
        BackPackClearUpReq = 206005,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackClearUpRes", Value = 206105)]
        BackPackClearUpRes = 206105,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackSellReq", Value = 206006)]
        BackPackSellReq = 206006,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackSellRes", Value = 206106)]
        BackPackSellRes = 206106,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackSplitReq", Value = 206007)]
        BackPackSplitReq = 206007,
        /// <summary>
        /// BackPackUseReq 206008 has its Res at 206108 and BackPackTransferReq 206009 stands alone.
        /// UnLockGrid 206010/206110 and ViewItem 206011/206111 go back to pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BackPackUseReq", Value = 206008)]
        BackPackUseReq = 206008,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackUseRes", Value = 206108)]
        BackPackUseRes = 206108,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackTransferReq", Value = 206009)]
        BackPackTransferReq = 206009,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackUnLockGridReq", Value = 206010)]
        BackPackUnLockGridReq = 206010,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackUnLockGridRes", Value = 206110)]
        BackPackUnLockGridRes = 206110,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackViewItemReq", Value = 206011)]
        BackPackViewItemReq = 206011,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackViewItemRes", Value = 206111)]
        BackPackViewItemRes = 206111,
        /// <summary>
        /// The quality-sell ids take 206012 to 206014 for Req names and 206112 to 206114 for Res
        /// names, one pair for each step.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BackPackQualitySellReq", Value = 206012)]
        BackPackQualitySellReq = 206012,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackQualitySellRes", Value = 206112)]
        BackPackQualitySellRes = 206112,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackQualitySellListReq", Value = 206013)]
        BackPackQualitySellListReq = 206013,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackQualitySellListRes", Value = 206113)]
        BackPackQualitySellListRes = 206113,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackQualitySellChangeReq", Value = 206014)]
        BackPackQualitySellChangeReq = 206014,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackQualitySellChangeRes", Value = 206114)]
        BackPackQualitySellChangeRes = 206114,
        /// <summary>
        /// BackPackNumChangeRes at 206015 is a Res name in the 2060xx band, and BackPackOptionalReq
        /// 206016 has no 206116 partner. Direction here has to come from the name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BackPackNumChangeRes", Value = 206015)]
        BackPackNumChangeRes = 206015,
        [global::ProtoBuf.ProtoEnum(Name = "BackPackOptionalReq", Value = 206016)]
        BackPackOptionalReq = 206016,
        /// <summary>
        /// Equipment uses plus 100 again: EquipmentChangeReq 207001 and EquipmentChangeRes 207101.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentChangeReq", Value = 207001)]
        EquipmentChangeReq = 207001,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentChangeRes", Value = 207101)]
        EquipmentChangeRes = 207101,
        /// <summary>
        /// EquipmentAttrChangeRes 207002 is a Res name in 2070xx, and no member has 207102.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentAttrChangeRes", Value = 207002)]
        EquipmentAttrChangeRes = 207002,
        /// <summary>
        /// StrengthenList 207003/207103, StrengthenUp 207004/207104 and StrengthenResonate
        /// 207005/207105 are 100 apart. EquipmentStrengthenResonateSuccessRes adds a second Res at
        /// 207106, and no member has 207006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentStrengthenListReq", Value = 207003)]
        EquipmentStrengthenListReq = 207003,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentStrengthenListRes", Value = 207103)]
        EquipmentStrengthenListRes = 207103,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentStrengthenUpReq", Value = 207004)]
        EquipmentStrengthenUpReq = 207004,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentStrengthenUpRes", Value = 207104)]
        EquipmentStrengthenUpRes = 207104,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentStrengthenResonateReq", Value = 207005)]
        EquipmentStrengthenResonateReq = 207005,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentStrengthenResonateRes", Value = 207105)]
        EquipmentStrengthenResonateRes = 207105,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentStrengthenResonateSuccessRes", Value = 207106)]
        EquipmentStrengthenResonateSuccessRes = 207106,
        /// <summary>
        /// Clear, ClearSave, Recast, RecastSave, View and RecastLock run from 207007 to 207012,
        /// with their Res names at 207107 to 207112.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentClearReq", Value = 207007)]
        EquipmentClearReq = 207007,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentClearRes", Value = 207107)]
        EquipmentClearRes = 207107,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentClearSaveReq", Value = 207008)]
        EquipmentClearSaveReq = 207008,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentClearSaveRes", Value = 207108)]
        EquipmentClearSaveRes = 207108,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentRecastReq", Value = 207009)]
        EquipmentRecastReq = 207009,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentRecastRes", Value = 207109)]
        EquipmentRecastRes = 207109,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentRecastSaveReq", Value = 207010)]
        EquipmentRecastSaveReq = 207010,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentRecastSaveRes", Value = 207110)]
        EquipmentRecastSaveRes = 207110,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentViewReq", Value = 207011)]
        EquipmentViewReq = 207011,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentViewRes", Value = 207111)]
        EquipmentViewRes = 207111,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentRecastLockReq", Value = 207012)]
        EquipmentRecastLockReq = 207012,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentRecastLockRes", Value = 207112)]
        EquipmentRecastLockRes = 207112,
        /// <summary>
        /// PosClear ids continue the same layout, from 207013/207113 to 207016/207116.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PosClearListReq", Value = 207013)]
        PosClearListReq = 207013,
        [global::ProtoBuf.ProtoEnum(Name = "PosClearListRes", Value = 207113)]
        PosClearListRes = 207113,
        [global::ProtoBuf.ProtoEnum(Name = "PosClearReq", Value = 207014)]
        PosClearReq = 207014,
        [global::ProtoBuf.ProtoEnum(Name = "PosClearRes", Value = 207114)]
        PosClearRes = 207114,
        [global::ProtoBuf.ProtoEnum(Name = "PosClearSaveReq", Value = 207015)]
        PosClearSaveReq = 207015,
        [global::ProtoBuf.ProtoEnum(Name = "PosClearSaveRes", Value = 207115)]
        PosClearSaveRes = 207115,
        [global::ProtoBuf.ProtoEnum(Name = "PosClearLockReq", Value = 207016)]
        PosClearLockReq = 207016,
        [global::ProtoBuf.ProtoEnum(Name = "PosClearLockRes", Value = 207116)]
        PosClearLockRes = 207116,
        /// <summary>
        /// Refine 207017/207117 and the Nirvana pairs 207018/207118 and 207019/207119 close the
        /// equipment block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentRefineReq", Value = 207017)]
        EquipmentRefineReq = 207017,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentRefineRes", Value = 207117)]
        EquipmentRefineRes = 207117,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentNirvanaReq", Value = 207018)]
        EquipmentNirvanaReq = 207018,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentNirvanaRes", Value = 207118)]
        EquipmentNirvanaRes = 207118,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentNirvanaSaveReq", Value = 207019)]
        EquipmentNirvanaSaveReq = 207019,
        [global::ProtoBuf.ProtoEnum(Name = "EquipmentNirvanaSaveRes", Value = 207119)]
        EquipmentNirvanaSaveRes = 207119,
        /// <summary>
        /// The drop block starts with DropItemListRes at 208101, and no member has 208001.
        /// DropItemPick is 208002/208102. DropItemOwnerChangeRes 208103 and DropOnBodyItemListRes
        /// 208104 are Res-only.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "DropItemListRes", Value = 208101)]
        DropItemListRes = 208101,
        [global::ProtoBuf.ProtoEnum(Name = "DropItemPickReq", Value = 208002)]
        DropItemPickReq = 208002,
        [global::ProtoBuf.ProtoEnum(Name = "DropItemPickRes", Value = 208102)]
        DropItemPickRes = 208102,
        [global::ProtoBuf.ProtoEnum(Name = "DropItemOwnerChangeRes", Value = 208103)]
        DropItemOwnerChangeRes = 208103,
        [global::ProtoBuf.ProtoEnum(Name = "DropOnBodyItemListRes", Value = 208104)]
        DropOnBodyItemListRes = 208104,
        /// <summary>
        /// The shake-number ids alternate bands by suffix: 208105 (Res), 208006 (Req), 208107
        /// (Res), 208008 (Req). The last two digits run from 05 to 08 while the hundreds digit
        /// follows the suffix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "DropShakeNumberListRes", Value = 208105)]
        DropShakeNumberListRes = 208105,
        [global::ProtoBuf.ProtoEnum(Name = "DropShakeNumberReq", Value = 208006)]
        DropShakeNumberReq = 208006,
        [global::ProtoBuf.ProtoEnum(Name = "DropShakeNumberResultListRes", Value = 208107)]
        DropShakeNumberResultListRes = 208107,
        [global::ProtoBuf.ProtoEnum(Name = "DropShakeNumberResultCloseReq", Value = 208008)]
        DropShakeNumberResultCloseReq = 208008,
        /// <summary>
        /// StrengthenPosList 209001/209101 and StrengthenPosUp 209002/209102 use plus 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "StrengthenPosListReq", Value = 209001)]
        StrengthenPosListReq = 209001,
        [global::ProtoBuf.ProtoEnum(Name = "StrengthenPosListRes", Value = 209101)]
        StrengthenPosListRes = 209101,
        [global::ProtoBuf.ProtoEnum(Name = "StrengthenPosUpReq", Value = 209002)]
        StrengthenPosUpReq = 209002,
        [global::ProtoBuf.ProtoEnum(Name = "StrengthenPosUpRes", Value = 209102)]
        StrengthenPosUpRes = 209102,
        /// <summary>
        /// All Intensify ids sit in 2091xx. IntensifyUpReq 209103 and IntensifyUpRes 209104 differ
        /// by 1, and so do Lucky 209105/209106 and Inherit 209107/209108.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyUpReq", Value = 209103)]
        IntensifyUpReq = 209103,
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyUpRes", Value = 209104)]
        IntensifyUpRes = 209104,
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyLuckyReq", Value = 209105)]
        IntensifyLuckyReq = 209105,
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyLuckyRes", Value = 209106)]
        IntensifyLuckyRes = 209106,
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyInheritReq", Value = 209107)]
        IntensifyInheritReq = 209107,
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyInheritRes", Value = 209108)]
        IntensifyInheritRes = 209108,
        /// <summary>
        /// IntensifyAwakenChangeRes 209109 and IntensifyInfoRes 209110 are Res-only, and
        /// IntensifyOnekeyUpReq 209111 is a Req with no Res.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyAwakenChangeRes", Value = 209109)]
        IntensifyAwakenChangeRes = 209109,
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyInfoRes", Value = 209110)]
        IntensifyInfoRes = 209110,
        [global::ProtoBuf.ProtoEnum(Name = "IntensifyOnekeyUpReq", Value = 209111)]
        IntensifyOnekeyUpReq = 209111,
        /// <summary>
        /// Jewel ids use plus 100: 210001/210101, 210002/210102 and 210003/210103.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "JewelListReq", Value = 210001)]
        JewelListReq = 210001,
        [global::ProtoBuf.ProtoEnum(Name = "JewelListRes", Value = 210101)]
        JewelListRes = 210101,
        [global::ProtoBuf.ProtoEnum(Name = "JewelInLayReq", Value = 210002)]
        JewelInLayReq = 210002,
        [global::ProtoBuf.ProtoEnum(Name = "JewelInLayRes", Value = 210102)]
        JewelInLayRes = 210102,
        [global::ProtoBuf.ProtoEnum(Name = "JewelUpReq", Value = 210003)]
        JewelUpReq = 210003,
        [global::ProtoBuf.ProtoEnum(Name = "JewelUpRes", Value = 210103)]
        JewelUpRes = 210103,
        /// <summary>
        /// Treasure ids use the same plus-100 layout, from 211001/211101 to 211003/211103.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TreasureReq", Value = 211001)]
        TreasureReq = 211001,
        [global::ProtoBuf.ProtoEnum(Name = "TreasureRes", Value = 211101)]
        TreasureRes = 211101,
        [global::ProtoBuf.ProtoEnum(Name = "TreasureDigReq", Value = 211002)]
        TreasureDigReq = 211002,
        [global::ProtoBuf.ProtoEnum(Name = "TreasureDigRes", Value = 211102)]
        TreasureDigRes = 211102,
        [global::ProtoBuf.ProtoEnum(Name = "TreasureRemoveReq", Value = 211003)]
        TreasureRemoveReq = 211003,
        [global::ProtoBuf.ProtoEnum(Name = "TreasureRemoveRes", Value = 211103)]
        TreasureRemoveRes = 211103,
        /// <summary>
        /// Fashion ids start at 212001/212101 and keep plus 100 for shop, shop-up, list, unlock and
        /// put, up to 212005/212105.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FashionShopReq", Value = 212001)]
        FashionShopReq = 212001,
        [global::ProtoBuf.ProtoEnum(Name = "FashionShopRes", Value = 212101)]
        FashionShopRes = 212101,
        [global::ProtoBuf.ProtoEnum(Name = "FashionShopUpReq", Value = 212002)]
        FashionShopUpReq = 212002,
        [global::ProtoBuf.ProtoEnum(Name = "FashionShopUpRes", Value = 212102)]
        FashionShopUpRes = 212102,
        [global::ProtoBuf.ProtoEnum(Name = "FashionListReq", Value = 212003)]
        FashionListReq = 212003,
        [global::ProtoBuf.ProtoEnum(Name = "FashionListRes", Value = 212103)]
        FashionListRes = 212103,
        [global::ProtoBuf.ProtoEnum(Name = "FashionUnLockReq", Value = 212004)]
        FashionUnLockReq = 212004,
        [global::ProtoBuf.ProtoEnum(Name = "FashionUnLockRes", Value = 212104)]
        FashionUnLockRes = 212104,
        [global::ProtoBuf.ProtoEnum(Name = "FashionPutReq", Value = 212005)]
        FashionPutReq = 212005,
        [global::ProtoBuf.ProtoEnum(Name = "FashionPutRes", Value = 212105)]
        FashionPutRes = 212105,
        /// <summary>
        /// MountsOnRide 212006/212106 shares the 212 range and the plus-100 layout with the fashion
        /// pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MountsOnRideReq", Value = 212006)]
        MountsOnRideReq = 212006,
        [global::ProtoBuf.ProtoEnum(Name = "MountsOnRideRes", Value = 212106)]
        MountsOnRideRes = 212106,
        /// <summary>
        /// FashionInfoRes 212107 and FashionLockRes 212108 are Res-only in 2121xx.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FashionInfoRes", Value = 212107)]
        FashionInfoRes = 212107,
        [global::ProtoBuf.ProtoEnum(Name = "FashionLockRes", Value = 212108)]
        FashionLockRes = 212108,
        /// <summary>
        /// FashionUpStars takes 212116 and 212117 but is declared before 212109 to 212115. By
        /// value, the culture ids below come first.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FashionUpStarsReq", Value = 212116)]
        FashionUpStarsReq = 212116,
        [global::ProtoBuf.ProtoEnum(Name = "FashionUpStarsRes", Value = 212117)]
        FashionUpStarsRes = 212117,
        /// <summary>
        /// FashionCulture ids run from 212109 to 212115, all in 2121xx. Info 212109/212110 and
        /// UpLevel 212112/212113 are pairs one apart. Activation 212111, SoulBeadUse 212114 and
        /// Advanced 212115 are Req names with no Res.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FashionCultureInfoReq", Value = 212109)]
        FashionCultureInfoReq = 212109,
        [global::ProtoBuf.ProtoEnum(Name = "FashionCultureInfoRes", Value = 212110)]
        FashionCultureInfoRes = 212110,
        [global::ProtoBuf.ProtoEnum(Name = "FashionActivationReq", Value = 212111)]
        FashionActivationReq = 212111,
        [global::ProtoBuf.ProtoEnum(Name = "FashionCultureUpLevelReq", Value = 212112)]
        FashionCultureUpLevelReq = 212112,
        [global::ProtoBuf.ProtoEnum(Name = "FashionCultureUpLevelRes", Value = 212113)]
        FashionCultureUpLevelRes = 212113,
        [global::ProtoBuf.ProtoEnum(Name = "FashionCultureSoulBeadUseReq", Value = 212114)]
        FashionCultureSoulBeadUseReq = 212114,
        [global::ProtoBuf.ProtoEnum(Name = "FashionCultureAdvancedReq", Value = 212115)]
        FashionCultureAdvancedReq = 212115,
        /// <summary>
        /// Character-select ids sit 100 apart even where the names differ: ReqSelectServer 213001
        /// and ResPlayerList 213101, ReqCreateCharacter 213002 and ResNeedRename 213102,
        /// ReqSelectPlayer 213003 and ResPlayerInfo 213103.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqSelectServer", Value = 213001)]
        ReqSelectServer = 213001,
        [global::ProtoBuf.ProtoEnum(Name = "ResPlayerList", Value = 213101)]
        ResPlayerList = 213101,
        [global::ProtoBuf.ProtoEnum(Name = "ReqCreateCharacter", Value = 213002)]
        ReqCreateCharacter = 213002,
        [global::ProtoBuf.ProtoEnum(Name = "ResNeedRename", Value = 213102)]
        ResNeedRename = 213102,
        [global::ProtoBuf.ProtoEnum(Name = "ReqSelectPlayer", Value = 213003)]
        ReqSelectPlayer = 213003,
        [global::ProtoBuf.ProtoEnum(Name = "ResPlayerInfo", Value = 213103)]
        ResPlayerInfo = 213103,
        /// <summary>
        /// ReqReconnect 213004 has no member at 213104. ReqDeletePlayer 213005/ResDeletePlayer
        /// 213105 and ReqRename 213006/ResRename 213106 keep plus 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqReconnect", Value = 213004)]
        ReqReconnect = 213004,
        [global::ProtoBuf.ProtoEnum(Name = "ReqDeletePlayer", Value = 213005)]
        ReqDeletePlayer = 213005,
        [global::ProtoBuf.ProtoEnum(Name = "ResDeletePlayer", Value = 213105)]
        ResDeletePlayer = 213105,
        [global::ProtoBuf.ProtoEnum(Name = "ReqRename", Value = 213006)]
        ReqRename = 213006,
        [global::ProtoBuf.ProtoEnum(Name = "ResRename", Value = 213106)]
        ResRename = 213106,
        /// <summary>
        /// ReqLoadPlayerData 213007, ResKickoutPlayer 213108, ResWaitLogin 213109 and ReqLoadFinish
        /// 213010 keep the hundreds digit tied to the prefix, but no two of them are exactly 100
        /// apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqLoadPlayerData", Value = 213007)]
        ReqLoadPlayerData = 213007,
        [global::ProtoBuf.ProtoEnum(Name = "ResKickoutPlayer", Value = 213108)]
        ResKickoutPlayer = 213108,
        [global::ProtoBuf.ProtoEnum(Name = "ResWaitLogin", Value = 213109)]
        ResWaitLogin = 213109,
        [global::ProtoBuf.ProtoEnum(Name = "ReqLoadFinish", Value = 213010)]
        ReqLoadFinish = 213010,
        /// <summary>
        /// The 214xxx ids use a step of 1 instead: ModifyReq 214001 and ModifyRes 214002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ModifyReq", Value = 214001)]
        ModifyReq = 214001,
        [global::ProtoBuf.ProtoEnum(Name = "ModifyRes", Value = 214002)]
        ModifyRes = 214002,
        /// <summary>
        /// MapObjectEnterMapRes 214004, MapObjectExitMapRes 214006 and MapObjectSyncRes 214008 take
        /// even values. No member has 214003, 214005 or 214007.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MapObjectEnterMapRes", Value = 214004)]
        MapObjectEnterMapRes = 214004,
        [global::ProtoBuf.ProtoEnum(Name = "MapObjectExitMapRes", Value = 214006)]
        MapObjectExitMapRes = 214006,
        [global::ProtoBuf.ProtoEnum(Name = "MapObjectSyncRes", Value = 214008)]
        MapObjectSyncRes = 214008,
        /// <summary>
        /// EnterMapLoadFinsh is 214009/214010. EnterMapRes 214012 and ReqTransmit 214013 stand
        /// alone, and 214011 and 214014 are not assigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapLoadFinshReq", Value = 214009)]
        EnterMapLoadFinshReq = 214009,
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapLoadFinshRes", Value = 214010)]
        EnterMapLoadFinshRes = 214010,
        [global::ProtoBuf.ProtoEnum(Name = "EnterMapRes", Value = 214012)]
        EnterMapRes = 214012,
        [global::ProtoBuf.ProtoEnum(Name = "ReqTransmit", Value = 214013)]
        ReqTransmit = 214013,
        /// <summary>
        /// ReqFightSet 214015 and ResFightSet 214016 are one apart. ChangeLineReq 214017 and
        /// ReviseObjectReq 214019 have no Res, and 214018 and 214020 are not assigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqFightSet", Value = 214015)]
        ReqFightSet = 214015,
        [global::ProtoBuf.ProtoEnum(Name = "ResFightSet", Value = 214016)]
        ResFightSet = 214016,
        [global::ProtoBuf.ProtoEnum(Name = "ChangeLineReq", Value = 214017)]
        ChangeLineReq = 214017,
        [global::ProtoBuf.ProtoEnum(Name = "ReviseObjectReq", Value = 214019)]
        ReviseObjectReq = 214019,
        /// <summary>
        /// ValidNavArea is 214021/214022. MapLineChangeRes 214024 and MapLineInfoReq 214025 are
        /// single entries, and no member has 214023.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ValidNavAreaReq", Value = 214021)]
        ValidNavAreaReq = 214021,
        [global::ProtoBuf.ProtoEnum(Name = "ValidNavAreaRes", Value = 214022)]
        ValidNavAreaRes = 214022,
        [global::ProtoBuf.ProtoEnum(Name = "MapLineChangeRes", Value = 214024)]
        MapLineChangeRes = 214024,
        [global::ProtoBuf.ProtoEnum(Name = "MapLineInfoReq", Value = 214025)]
        MapLineInfoReq = 214025,
        /// <summary>
        /// TransmitMapPositionReq 214027, LoginLoadFinshReq 214028 and ModifyFlyShoesRes 214029 end
        /// the 214 block. No member has 214026.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TransmitMapPositionReq", Value = 214027)]
        TransmitMapPositionReq = 214027,
        [global::ProtoBuf.ProtoEnum(Name = "LoginLoadFinshReq", Value = 214028)]
        LoginLoadFinshReq = 214028,
        [global::ProtoBuf.ProtoEnum(Name = "ModifyFlyShoesRes", Value = 214029)]
        ModifyFlyShoesRes = 214029,
        /// <summary>
        /// The skill ids begin with two Res values, 215100 and 215101, declared before any Req.
        /// ReqUseSkill 215002 then sits 100 below ResUseSkill 215102.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResLearnSkill", Value = 215100)]
        ResLearnSkill = 215100,
        [global::ProtoBuf.ProtoEnum(Name = "ResSkillCooling", Value = 215101)]
        ResSkillCooling = 215101,
        [global::ProtoBuf.ProtoEnum(Name = "ReqUseSkill", Value = 215002)]
        ReqUseSkill = 215002,
        [global::ProtoBuf.ProtoEnum(Name = "ResUseSkill", Value = 215102)]
        ResUseSkill = 215102,
        /// <summary>
        /// ResPersonDie 215104 is Res-only. ReqPlayerHotkey 215005 sits 100 below
        /// ResPlayerHotkeyOne 215105, and ResBuffChange 215106 has no Req.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResPersonDie", Value = 215104)]
        ResPersonDie = 215104,
        [global::ProtoBuf.ProtoEnum(Name = "ReqPlayerHotkey", Value = 215005)]
        ReqPlayerHotkey = 215005,
        [global::ProtoBuf.ProtoEnum(Name = "ResPlayerHotkeyOne", Value = 215105)]
        ResPlayerHotkeyOne = 215105,
        [global::ProtoBuf.ProtoEnum(Name = "ResBuffChange", Value = 215106)]
        ResBuffChange = 215106,
        /// <summary>
        /// From ReqEquipSkill 215007 the skill block switches to a step of 1: ResEquipSkill 215008,
        /// ReqCountHurtResult 215010/ResCountHurtResult 215011, and ReqBeforeHandUseSkill
        /// 215013/ResBeforeHandUseSkill 215014.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqEquipSkill", Value = 215007)]
        ReqEquipSkill = 215007,
        [global::ProtoBuf.ProtoEnum(Name = "ResEquipSkill", Value = 215008)]
        ResEquipSkill = 215008,
        /// <summary>
        /// ResReleasePreSkill 215009 is a Res with no Req, and ReqPersonRepel 215012 is a Req with
        /// no Res.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResReleasePreSkill", Value = 215009)]
        ResReleasePreSkill = 215009,
        [global::ProtoBuf.ProtoEnum(Name = "ReqCountHurtResult", Value = 215010)]
        ReqCountHurtResult = 215010,
        [global::ProtoBuf.ProtoEnum(Name = "ResCountHurtResult", Value = 215011)]
        ResCountHurtResult = 215011,
        [global::ProtoBuf.ProtoEnum(Name = "ReqPersonRepel", Value = 215012)]
        ReqPersonRepel = 215012,
        [global::ProtoBuf.ProtoEnum(Name = "ReqBeforeHandUseSkill", Value = 215013)]
        ReqBeforeHandUseSkill = 215013,
        [global::ProtoBuf.ProtoEnum(Name = "ResBeforeHandUseSkill", Value = 215014)]
        ResBeforeHandUseSkill = 215014,
        /// <summary>
        /// ReqLearnSkillUpLevel 215015 and ResLearnSkillUpLevel 215016 are one apart. The similar
        /// name ResLearnSkill sits outside this run, at 215100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqLearnSkillUpLevel", Value = 215015)]
        ReqLearnSkillUpLevel = 215015,
        [global::ProtoBuf.ProtoEnum(Name = "ResLearnSkillUpLevel", Value = 215016)]
        ResLearnSkillUpLevel = 215016,
        /// <summary>
        /// Values 215017 to 215022 are mostly single entries. ReqBuffHurtResult 215021 sits two
        /// above ResBuffHurtResult 215019, so in that pair the Req has the higher value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqCutPkState", Value = 215017)]
        ReqCutPkState = 215017,
        [global::ProtoBuf.ProtoEnum(Name = "ResReduceSkillCd", Value = 215018)]
        ResReduceSkillCd = 215018,
        [global::ProtoBuf.ProtoEnum(Name = "ResBuffHurtResult", Value = 215019)]
        ResBuffHurtResult = 215019,
        [global::ProtoBuf.ProtoEnum(Name = "ResPkNameColorChange", Value = 215020)]
        ResPkNameColorChange = 215020,
        [global::ProtoBuf.ProtoEnum(Name = "ReqBuffHurtResult", Value = 215021)]
        ReqBuffHurtResult = 215021,
        [global::ProtoBuf.ProtoEnum(Name = "ResPkValueChange", Value = 215022)]
        ResPkValueChange = 215022,
        /// <summary>
        /// The duel ids take 215023 to 215028 as three pairs one apart: ReqDuel/ResDuel,
        /// ReqConsentDuel/ResConsentDuel and ReqDuelOver/ResDuelOver.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqDuel", Value = 215023)]
        ReqDuel = 215023,
        [global::ProtoBuf.ProtoEnum(Name = "ResDuel", Value = 215024)]
        ResDuel = 215024,
        [global::ProtoBuf.ProtoEnum(Name = "ReqConsentDuel", Value = 215025)]
        ReqConsentDuel = 215025,
        [global::ProtoBuf.ProtoEnum(Name = "ResConsentDuel", Value = 215026)]
        ResConsentDuel = 215026,
        [global::ProtoBuf.ProtoEnum(Name = "ReqDuelOver", Value = 215027)]
        ReqDuelOver = 215027,
        [global::ProtoBuf.ProtoEnum(Name = "ResDuelOver", Value = 215028)]
        ResDuelOver = 215028,
        /// <summary>
        /// ReqCancelFightState 215029 stands alone. Practice reward 215030/215031 and GetReward
        /// 215032/215033 close the block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqCancelFightState", Value = 215029)]
        ReqCancelFightState = 215029,
        [global::ProtoBuf.ProtoEnum(Name = "ReqPracticeReward", Value = 215030)]
        ReqPracticeReward = 215030,
        [global::ProtoBuf.ProtoEnum(Name = "ResPracticeReward", Value = 215031)]
        ResPracticeReward = 215031,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGetReward", Value = 215032)]
        ReqGetReward = 215032,
        [global::ProtoBuf.ProtoEnum(Name = "ResGetReward", Value = 215033)]
        ResGetReward = 215033,
        /// <summary>
        /// ResTaskList 216101 is declared before ReqAccpetTask 216001, but by value the Req comes
        /// first. ResTaskChange 216102 and ReqTaskGiveUp 216002 are again 100 apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResTaskList", Value = 216101)]
        ResTaskList = 216101,
        [global::ProtoBuf.ProtoEnum(Name = "ReqAccpetTask", Value = 216001)]
        ReqAccpetTask = 216001,
        [global::ProtoBuf.ProtoEnum(Name = "ResTaskChange", Value = 216102)]
        ResTaskChange = 216102,
        [global::ProtoBuf.ProtoEnum(Name = "ReqTaskGiveUp", Value = 216002)]
        ReqTaskGiveUp = 216002,
        /// <summary>
        /// ResTaskNpcHeadState 216103 has no member at 216003. ReqDialogueOver 216004 sits 100
        /// below ResTaskOver 216104, and ReqAccpetActivityTask 216005 sits 100 below
        /// ResOfferRewardList 216105.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResTaskNpcHeadState", Value = 216103)]
        ResTaskNpcHeadState = 216103,
        [global::ProtoBuf.ProtoEnum(Name = "ReqDialogueOver", Value = 216004)]
        ReqDialogueOver = 216004,
        [global::ProtoBuf.ProtoEnum(Name = "ResTaskOver", Value = 216104)]
        ResTaskOver = 216104,
        [global::ProtoBuf.ProtoEnum(Name = "ReqAccpetActivityTask", Value = 216005)]
        ReqAccpetActivityTask = 216005,
        [global::ProtoBuf.ProtoEnum(Name = "ResOfferRewardList", Value = 216105)]
        ResOfferRewardList = 216105,
        /// <summary>
        /// ReqRefresh 216006 and ReqSkipHaungListTask 216007 stand alone. ResRefreshCount 216008
        /// comes one below ReqRefreshCount 216009, so the Res is lower. ReqTaskFinsh 216010 ends
        /// the block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqRefresh", Value = 216006)]
        ReqRefresh = 216006,
        [global::ProtoBuf.ProtoEnum(Name = "ReqSkipHaungListTask", Value = 216007)]
        ReqSkipHaungListTask = 216007,
        [global::ProtoBuf.ProtoEnum(Name = "ResRefreshCount", Value = 216008)]
        ResRefreshCount = 216008,
        [global::ProtoBuf.ProtoEnum(Name = "ReqRefreshCount", Value = 216009)]
        ReqRefreshCount = 216009,
        [global::ProtoBuf.ProtoEnum(Name = "ReqTaskFinsh", Value = 216010)]
        ReqTaskFinsh = 216010,
        /// <summary>
        /// ReqCreateOrganization 217000 is the only value in the 217 range that ends in 000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqCreateOrganization", Value = 217000)]
        ReqCreateOrganization = 217000,
        /// <summary>
        /// ReqTeamInfo 217001 sits 100 below ResTeamInfo 217101. ResMyTeamInfo 217102 has no Req
        /// partner, because 217002 is ReqApplyJoinTeam.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqTeamInfo", Value = 217001)]
        ReqTeamInfo = 217001,
        [global::ProtoBuf.ProtoEnum(Name = "ResTeamInfo", Value = 217101)]
        ResTeamInfo = 217101,
        [global::ProtoBuf.ProtoEnum(Name = "ResMyTeamInfo", Value = 217102)]
        ResMyTeamInfo = 217102,
        [global::ProtoBuf.ProtoEnum(Name = "ReqApplyJoinTeam", Value = 217002)]
        ReqApplyJoinTeam = 217002,
        /// <summary>
        /// ReqAutoMapping 217003 and ResAutoMapping 217013 differ by 10, not 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqAutoMapping", Value = 217003)]
        ReqAutoMapping = 217003,
        [global::ProtoBuf.ProtoEnum(Name = "ResAutoMapping", Value = 217013)]
        ResAutoMapping = 217013,
        /// <summary>
        /// ReqAcceptJoinTeam 217004 stands alone. ReqQuitTeam 217005 and ResQuitTeam 217105 are 100
        /// apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqAcceptJoinTeam", Value = 217004)]
        ReqAcceptJoinTeam = 217004,
        [global::ProtoBuf.ProtoEnum(Name = "ReqQuitTeam", Value = 217005)]
        ReqQuitTeam = 217005,
        [global::ProtoBuf.ProtoEnum(Name = "ResQuitTeam", Value = 217105)]
        ResQuitTeam = 217105,
        /// <summary>
        /// ReqNearbyList 217006 and ResNearbyList 217606 differ by 600.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqNearbyList", Value = 217006)]
        ReqNearbyList = 217006,
        [global::ProtoBuf.ProtoEnum(Name = "ResNearbyList", Value = 217606)]
        ResNearbyList = 217606,
        /// <summary>
        /// ReqKickOutTeam 217007 and ResKickOutTeam 217012 differ by 5. ReqInviteTeam 217008 and
        /// ResInviteTeam 217909 differ by 901, so no single offset takes every team Req to its Res.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqKickOutTeam", Value = 217007)]
        ReqKickOutTeam = 217007,
        [global::ProtoBuf.ProtoEnum(Name = "ResKickOutTeam", Value = 217012)]
        ResKickOutTeam = 217012,
        [global::ProtoBuf.ProtoEnum(Name = "ReqInviteTeam", Value = 217008)]
        ReqInviteTeam = 217008,
        [global::ProtoBuf.ProtoEnum(Name = "ResInviteTeam", Value = 217909)]
        ResInviteTeam = 217909,
        /// <summary>
        /// ReqConsentJoinTeam 217010 is a single entry. ReqUpdateTeamState 217011 and
        /// ResUpdateTeamState 217111 differ by 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqConsentJoinTeam", Value = 217010)]
        ReqConsentJoinTeam = 217010,
        [global::ProtoBuf.ProtoEnum(Name = "ReqUpdateTeamState", Value = 217011)]
        ReqUpdateTeamState = 217011,
        [global::ProtoBuf.ProtoEnum(Name = "ResUpdateTeamState", Value = 217111)]
        ResUpdateTeamState = 217111,
        /// <summary>
        /// From ReqCaptainChange 217112 to HireRobotRes 217126 both directions sit in 2171xx. Most
        /// pairs are one apart, such as 217112/217113 and 217114/217115. No member has 217120 or
        /// 217124.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqCaptainChange", Value = 217112)]
        ReqCaptainChange = 217112,
        [global::ProtoBuf.ProtoEnum(Name = "ResCaptainChange", Value = 217113)]
        ResCaptainChange = 217113,
        [global::ProtoBuf.ProtoEnum(Name = "ReqInformMemberFollow", Value = 217114)]
        ReqInformMemberFollow = 217114,
        [global::ProtoBuf.ProtoEnum(Name = "ResInformMemberFollow", Value = 217115)]
        ResInformMemberFollow = 217115,
        /// <summary>
        /// ReqCancelFollow 217116 and ResCancelFollow 217123 are seven apart. ReqApplyTeam 217117
        /// and ResApplyTeam 217119 are two apart, with ReqAffirmApplyTeam 217118 between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqCancelFollow", Value = 217116)]
        ReqCancelFollow = 217116,
        [global::ProtoBuf.ProtoEnum(Name = "ReqApplyTeam", Value = 217117)]
        ReqApplyTeam = 217117,
        [global::ProtoBuf.ProtoEnum(Name = "ReqAffirmApplyTeam", Value = 217118)]
        ReqAffirmApplyTeam = 217118,
        [global::ProtoBuf.ProtoEnum(Name = "ResApplyTeam", Value = 217119)]
        ResApplyTeam = 217119,
        [global::ProtoBuf.ProtoEnum(Name = "TransmitToCaptainReq", Value = 217121)]
        TransmitToCaptainReq = 217121,
        [global::ProtoBuf.ProtoEnum(Name = "TransmitToCaptainRes", Value = 217122)]
        TransmitToCaptainRes = 217122,
        [global::ProtoBuf.ProtoEnum(Name = "ResCancelFollow", Value = 217123)]
        ResCancelFollow = 217123,
        [global::ProtoBuf.ProtoEnum(Name = "HireRobotReq", Value = 217125)]
        HireRobotReq = 217125,
        [global::ProtoBuf.ProtoEnum(Name = "HireRobotRes", Value = 217126)]
        HireRobotRes = 217126,
        /// <summary>
        /// Shop ids mix steps. ShopList 218001/218002 and BuyGoods 218003/218004 are one apart,
        /// while ShopNumList 218005/218105 are 100 apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqShopList", Value = 218001)]
        ReqShopList = 218001,
        [global::ProtoBuf.ProtoEnum(Name = "ResShopList", Value = 218002)]
        ResShopList = 218002,
        [global::ProtoBuf.ProtoEnum(Name = "ReqBuyGoods", Value = 218003)]
        ReqBuyGoods = 218003,
        [global::ProtoBuf.ProtoEnum(Name = "ResBuyGoods", Value = 218004)]
        ResBuyGoods = 218004,
        [global::ProtoBuf.ProtoEnum(Name = "ReqShopNumList", Value = 218005)]
        ReqShopNumList = 218005,
        [global::ProtoBuf.ProtoEnum(Name = "ResShopNumList", Value = 218105)]
        ResShopNumList = 218105,
        /// <summary>
        /// EnterArena 219001/219002 are one apart. ArenaRecordInfoRes 219004 has no Req at 219003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EnterArenaReq", Value = 219001)]
        EnterArenaReq = 219001,
        [global::ProtoBuf.ProtoEnum(Name = "EnterArenaRes", Value = 219002)]
        EnterArenaRes = 219002,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaRecordInfoRes", Value = 219004)]
        ArenaRecordInfoRes = 219004,
        /// <summary>
        /// Activity ids from 220001 to 220017 have no gaps. The list and value pairs are one apart:
        /// 220001/220002 and 220003/220004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ActivityListReq", Value = 220001)]
        ActivityListReq = 220001,
        [global::ProtoBuf.ProtoEnum(Name = "ActivityListRes", Value = 220002)]
        ActivityListRes = 220002,
        [global::ProtoBuf.ProtoEnum(Name = "ActiviValueReq", Value = 220003)]
        ActiviValueReq = 220003,
        [global::ProtoBuf.ProtoEnum(Name = "ActiviValueRes", Value = 220004)]
        ActiviValueRes = 220004,
        [global::ProtoBuf.ProtoEnum(Name = "ActivityTheChestListReq", Value = 220005)]
        ActivityTheChestListReq = 220005,
        [global::ProtoBuf.ProtoEnum(Name = "ActivityTheChestListRes", Value = 220006)]
        ActivityTheChestListRes = 220006,
        /// <summary>
        /// PurchaseTheChestReq 220007 and OpenTheChestReq 220008 are adjacent Req names, followed
        /// by ActivityRes 220009. A step of 1 does not always join a Req to a matching Res here.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PurchaseTheChestReq", Value = 220007)]
        PurchaseTheChestReq = 220007,
        [global::ProtoBuf.ProtoEnum(Name = "OpenTheChestReq", Value = 220008)]
        OpenTheChestReq = 220008,
        [global::ProtoBuf.ProtoEnum(Name = "ActivityRes", Value = 220009)]
        ActivityRes = 220009,
        [global::ProtoBuf.ProtoEnum(Name = "ActivityAdditionalReq", Value = 220010)]
        ActivityAdditionalReq = 220010,
        /// <summary>
        /// EightDiagrams takes 220011/220012 and its LuckDraw takes 220013/220014.
        /// EightDiagramsRefreshReq 220015 has no Res, and CDKEY closes the block with
        /// 220016/220017.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EightDiagramsReq", Value = 220011)]
        EightDiagramsReq = 220011,
        [global::ProtoBuf.ProtoEnum(Name = "EightDiagramsRes", Value = 220012)]
        EightDiagramsRes = 220012,
        [global::ProtoBuf.ProtoEnum(Name = "EightDiagramsLuckDrawReq", Value = 220013)]
        EightDiagramsLuckDrawReq = 220013,
        [global::ProtoBuf.ProtoEnum(Name = "EightDiagramsLuckDrawRes", Value = 220014)]
        EightDiagramsLuckDrawRes = 220014,
        [global::ProtoBuf.ProtoEnum(Name = "EightDiagramsRefreshReq", Value = 220015)]
        EightDiagramsRefreshReq = 220015,
        [global::ProtoBuf.ProtoEnum(Name = "CDKEYReq", Value = 220016)]
        CDKEYReq = 220016,
        [global::ProtoBuf.ProtoEnum(Name = "CDKEYRes", Value = 220017)]
        CDKEYRes = 220017,
        /// <summary>
        /// RunningJoinReq 221001 and RunningDoReq 221002 have no Res. The ranking pairs use plus
        /// 100: 221003/221103 and 221004/221104.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "RunningJoinReq", Value = 221001)]
        RunningJoinReq = 221001,
        [global::ProtoBuf.ProtoEnum(Name = "RunningDoReq", Value = 221002)]
        RunningDoReq = 221002,
        [global::ProtoBuf.ProtoEnum(Name = "RunningRankingReq", Value = 221003)]
        RunningRankingReq = 221003,
        [global::ProtoBuf.ProtoEnum(Name = "RunningRankingRes", Value = 221103)]
        RunningRankingRes = 221103,
        [global::ProtoBuf.ProtoEnum(Name = "RunningRankingRecordReq", Value = 221004)]
        RunningRankingRecordReq = 221004,
        [global::ProtoBuf.ProtoEnum(Name = "RunningRankingRecordRes", Value = 221104)]
        RunningRankingRecordRes = 221104,
        /// <summary>
        /// FunctionOpenListRes 222101 has no Req at 222001. FunctionOpen 222002/222102 and
        /// FunctionOpenGet 222003/222103 use plus 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FunctionOpenListRes", Value = 222101)]
        FunctionOpenListRes = 222101,
        [global::ProtoBuf.ProtoEnum(Name = "FunctionOpenReq", Value = 222002)]
        FunctionOpenReq = 222002,
        [global::ProtoBuf.ProtoEnum(Name = "FunctionOpenRes", Value = 222102)]
        FunctionOpenRes = 222102,
        [global::ProtoBuf.ProtoEnum(Name = "FunctionOpenGetReq", Value = 222003)]
        FunctionOpenGetReq = 222003,
        [global::ProtoBuf.ProtoEnum(Name = "FunctionOpenGetRes", Value = 222103)]
        FunctionOpenGetRes = 222103,
        /// <summary>
        /// Talent ids split into three hundreds bands: 223001 to 223005, 223101 to 223103, and
        /// 223201 to 223202. Inside each band the values are adjacent.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqTalentNodeList", Value = 223001)]
        ReqTalentNodeList = 223001,
        [global::ProtoBuf.ProtoEnum(Name = "ResTalentNodeList", Value = 223002)]
        ResTalentNodeList = 223002,
        [global::ProtoBuf.ProtoEnum(Name = "ReqTalentNodeLevelup", Value = 223003)]
        ReqTalentNodeLevelup = 223003,
        [global::ProtoBuf.ProtoEnum(Name = "ResTalentNodeLevelup", Value = 223004)]
        ResTalentNodeLevelup = 223004,
        /// <summary>
        /// ResTalentNodeLevelupResult 223005 follows ResTalentNodeLevelup 223004, so two Res values
        /// come in sequence after ReqTalentNodeLevelup 223003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResTalentNodeLevelupResult", Value = 223005)]
        ResTalentNodeLevelupResult = 223005,
        [global::ProtoBuf.ProtoEnum(Name = "ResTalentPointSource", Value = 223101)]
        ResTalentPointSource = 223101,
        [global::ProtoBuf.ProtoEnum(Name = "ReqTalentPointBuy", Value = 223102)]
        ReqTalentPointBuy = 223102,
        [global::ProtoBuf.ProtoEnum(Name = "ResTalentPointBuyResult", Value = 223103)]
        ResTalentPointBuyResult = 223103,
        [global::ProtoBuf.ProtoEnum(Name = "ReqTalentReset", Value = 223201)]
        ReqTalentReset = 223201,
        [global::ProtoBuf.ProtoEnum(Name = "ResTalentResetResult", Value = 223202)]
        ResTalentResetResult = 223202,
        /// <summary>
        /// WorldQuestionPushRes sits at 224001, in the 2240xx band. The list and select pairs use
        /// plus 100 (224002/224102 and 224003/224103), and WorldRankListRes 224104 and
        /// WorldQuestionFinishRes 224105 are Res-only.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "WorldQuestionPushRes", Value = 224001)]
        WorldQuestionPushRes = 224001,
        [global::ProtoBuf.ProtoEnum(Name = "WorldQuestionListReq", Value = 224002)]
        WorldQuestionListReq = 224002,
        [global::ProtoBuf.ProtoEnum(Name = "WorldQuestionListRes", Value = 224102)]
        WorldQuestionListRes = 224102,
        [global::ProtoBuf.ProtoEnum(Name = "WorldQuestionSelectReq", Value = 224003)]
        WorldQuestionSelectReq = 224003,
        [global::ProtoBuf.ProtoEnum(Name = "WorldQuestionSelectRes", Value = 224103)]
        WorldQuestionSelectRes = 224103,
        [global::ProtoBuf.ProtoEnum(Name = "WorldRankListRes", Value = 224104)]
        WorldRankListRes = 224104,
        [global::ProtoBuf.ProtoEnum(Name = "WorldQuestionFinishRes", Value = 224105)]
        WorldQuestionFinishRes = 224105,
        /// <summary>
        /// The exam block matches the world-question names but not their layout:
        /// ExamQuestionPushRes is 225101, not 225001. List and select use 225002/225102 and
        /// 225003/225103.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ExamQuestionPushRes", Value = 225101)]
        ExamQuestionPushRes = 225101,
        [global::ProtoBuf.ProtoEnum(Name = "ExamQuestionListReq", Value = 225002)]
        ExamQuestionListReq = 225002,
        [global::ProtoBuf.ProtoEnum(Name = "ExamQuestionListRes", Value = 225102)]
        ExamQuestionListRes = 225102,
        [global::ProtoBuf.ProtoEnum(Name = "ExamQuestionSelectReq", Value = 225003)]
        ExamQuestionSelectReq = 225003,
        [global::ProtoBuf.ProtoEnum(Name = "ExamQuestionSelectRes", Value = 225103)]
        ExamQuestionSelectRes = 225103,
        /// <summary>
        /// ExamRankListRes 225104 is Res-only. ExamQuestionJoin puts 225005 with 225105, and
        /// ExamQuestionFinishRes 225106 closes the block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ExamRankListRes", Value = 225104)]
        ExamRankListRes = 225104,
        [global::ProtoBuf.ProtoEnum(Name = "ExamQuestionJoinReq", Value = 225005)]
        ExamQuestionJoinReq = 225005,
        [global::ProtoBuf.ProtoEnum(Name = "ExamQuestionJoinRes", Value = 225105)]
        ExamQuestionJoinRes = 225105,
        [global::ProtoBuf.ProtoEnum(Name = "ExamQuestionFinishRes", Value = 225106)]
        ExamQuestionFinishRes = 225106,
        /// <summary>
        /// DrawPushRes 226001 is a Res name in 2260xx. Divination 226002/226102 and Solution
        /// 226003/226103 use plus 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "DrawPushRes", Value = 226001)]
        DrawPushRes = 226001,
        [global::ProtoBuf.ProtoEnum(Name = "DrawDivinationReq", Value = 226002)]
        DrawDivinationReq = 226002,
        [global::ProtoBuf.ProtoEnum(Name = "DrawDivinationRes", Value = 226102)]
        DrawDivinationRes = 226102,
        [global::ProtoBuf.ProtoEnum(Name = "DrawSolutionReq", Value = 226003)]
        DrawSolutionReq = 226003,
        [global::ProtoBuf.ProtoEnum(Name = "DrawSolutionRes", Value = 226103)]
        DrawSolutionRes = 226103,
        /// <summary>
        /// DrawFinishRes 226104 is Res-only. DrawClose puts 226005 with 226105.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "DrawFinishRes", Value = 226104)]
        DrawFinishRes = 226104,
        [global::ProtoBuf.ProtoEnum(Name = "DrawCloseReq", Value = 226005)]
        DrawCloseReq = 226005,
        [global::ProtoBuf.ProtoEnum(Name = "DrawCloseRes", Value = 226105)]
        DrawCloseRes = 226105,
        /// <summary>
        /// FiveSpirit ids use plus 100 for list 227001/227101, pack list 227002/227102 and get
        /// 227003/227103.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritListReq", Value = 227001)]
        FiveSpiritListReq = 227001,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritListRes", Value = 227101)]
        FiveSpiritListRes = 227101,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritPackListReq", Value = 227002)]
        FiveSpiritPackListReq = 227002,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritPackListRes", Value = 227102)]
        FiveSpiritPackListRes = 227102,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritGetReq", Value = 227003)]
        FiveSpiritGetReq = 227003,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritGetRes", Value = 227103)]
        FiveSpiritGetRes = 227103,
        /// <summary>
        /// FiveSpiritPickReq 227004 has no member at 227104, and FiveSpiritPackAddRes 227105 has
        /// none at 227005. Equip, quality list, swallow and resolve put 227006 to 227009 with
        /// 227106 to 227109.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritPickReq", Value = 227004)]
        FiveSpiritPickReq = 227004,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritPackAddRes", Value = 227105)]
        FiveSpiritPackAddRes = 227105,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritEquipReq", Value = 227006)]
        FiveSpiritEquipReq = 227006,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritEquipRes", Value = 227106)]
        FiveSpiritEquipRes = 227106,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritQualityListReq", Value = 227007)]
        FiveSpiritQualityListReq = 227007,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritQualityListRes", Value = 227107)]
        FiveSpiritQualityListRes = 227107,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritSwallowReq", Value = 227008)]
        FiveSpiritSwallowReq = 227008,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritSwallowRes", Value = 227108)]
        FiveSpiritSwallowRes = 227108,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritResolveReq", Value = 227009)]
        FiveSpiritResolveReq = 227009,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritResolveRes", Value = 227109)]
        FiveSpiritResolveRes = 227109,
        /// <summary>
        /// FiveSpiritExchangeReq 227010 is a single entry. FiveSpiritPackRemoveRes 227011 is a Res
        /// name in 2270xx, while FiveSpiritPackAddRes sits at 227105.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritExchangeReq", Value = 227010)]
        FiveSpiritExchangeReq = 227010,
        [global::ProtoBuf.ProtoEnum(Name = "FiveSpiritPackRemoveRes", Value = 227011)]
        FiveSpiritPackRemoveRes = 227011,
        /// <summary>
        /// Realm ids use the same range with plus 100: RealmSelect 227012/227112 and RealmUp
        /// 227013/227113.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "RealmSelectReq", Value = 227012)]
        RealmSelectReq = 227012,
        [global::ProtoBuf.ProtoEnum(Name = "RealmSelectRes", Value = 227112)]
        RealmSelectRes = 227112,
        [global::ProtoBuf.ProtoEnum(Name = "RealmUpReq", Value = 227013)]
        RealmUpReq = 227013,
        [global::ProtoBuf.ProtoEnum(Name = "RealmUpRes", Value = 227113)]
        RealmUpRes = 227113,
        /// <summary>
        /// Stall ids use plus 100 for the goods list 228001/228101 and the detail 228002/228102.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "StallGoodsListReq", Value = 228001)]
        StallGoodsListReq = 228001,
        [global::ProtoBuf.ProtoEnum(Name = "StallGoodsListRes", Value = 228101)]
        StallGoodsListRes = 228101,
        [global::ProtoBuf.ProtoEnum(Name = "StallGoodsDetailReq", Value = 228002)]
        StallGoodsDetailReq = 228002,
        [global::ProtoBuf.ProtoEnum(Name = "StallGoodsDetailRes", Value = 228102)]
        StallGoodsDetailRes = 228102,
        /// <summary>
        /// StallGoodsInReq 228003 and StallGoodsOutReq 228004 have no 2281xx partner. My-goods
        /// list, trade record, buy, withdraw info and withdraw put 228005 to 228009 with 228105 to
        /// 228109.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "StallGoodsInReq", Value = 228003)]
        StallGoodsInReq = 228003,
        [global::ProtoBuf.ProtoEnum(Name = "StallGoodsOutReq", Value = 228004)]
        StallGoodsOutReq = 228004,
        [global::ProtoBuf.ProtoEnum(Name = "StallMyGoodsListReq", Value = 228005)]
        StallMyGoodsListReq = 228005,
        [global::ProtoBuf.ProtoEnum(Name = "StallMyGoodsListRes", Value = 228105)]
        StallMyGoodsListRes = 228105,
        [global::ProtoBuf.ProtoEnum(Name = "StallTradeRecordListReq", Value = 228006)]
        StallTradeRecordListReq = 228006,
        [global::ProtoBuf.ProtoEnum(Name = "StallTradeRecordListRes", Value = 228106)]
        StallTradeRecordListRes = 228106,
        [global::ProtoBuf.ProtoEnum(Name = "StallBuyReq", Value = 228007)]
        StallBuyReq = 228007,
        [global::ProtoBuf.ProtoEnum(Name = "StallBuyRes", Value = 228107)]
        StallBuyRes = 228107,
        [global::ProtoBuf.ProtoEnum(Name = "StallWithdrawInfoReq", Value = 228008)]
        StallWithdrawInfoReq = 228008,
        [global::ProtoBuf.ProtoEnum(Name = "StallWithdrawInfoRes", Value = 228108)]
        StallWithdrawInfoRes = 228108,
        [global::ProtoBuf.ProtoEnum(Name = "StallWithdrawReq", Value = 228009)]
        StallWithdrawReq = 228009,
        [global::ProtoBuf.ProtoEnum(Name = "StallWithdrawRes", Value = 228109)]
        StallWithdrawRes = 228109,
        /// <summary>
        /// StallGoodsRes 228110 is Res-only and the highest stall value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "StallGoodsRes", Value = 228110)]
        StallGoodsRes = 228110,
        /// <summary>
        /// GoodsCompose 229001/229101 and GoodsNameChange 229002/229102 use plus 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GoodsComposeReq", Value = 229001)]
        GoodsComposeReq = 229001,
        [global::ProtoBuf.ProtoEnum(Name = "GoodsComposeRes", Value = 229101)]
        GoodsComposeRes = 229101,
        [global::ProtoBuf.ProtoEnum(Name = "GoodsNameChangeReq", Value = 229002)]
        GoodsNameChangeReq = 229002,
        [global::ProtoBuf.ProtoEnum(Name = "GoodsNameChangeRes", Value = 229102)]
        GoodsNameChangeRes = 229102,
        /// <summary>
        /// Guild ids cover 230001 to 230066 with no gaps. Up to 230020 each Req is odd and its Res
        /// is the next even value, so ReqGuildList 230001 is followed by ResGuildList 230002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildList", Value = 230001)]
        ReqGuildList = 230001,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildList", Value = 230002)]
        ResGuildList = 230002,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildCreateGuild", Value = 230003)]
        ReqGuildCreateGuild = 230003,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildCreateGuild", Value = 230004)]
        ResGuildCreateGuild = 230004,
        [global::ProtoBuf.ProtoEnum(Name = "ReqMyGuild", Value = 230005)]
        ReqMyGuild = 230005,
        [global::ProtoBuf.ProtoEnum(Name = "ResMyGuild", Value = 230006)]
        ResMyGuild = 230006,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildMemberList", Value = 230007)]
        ReqGuildMemberList = 230007,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildMemberList", Value = 230008)]
        ResGuildMemberList = 230008,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildArchitectureList", Value = 230009)]
        ReqGuildArchitectureList = 230009,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildArchitectureList", Value = 230010)]
        ResGuildArchitectureList = 230010,
        [global::ProtoBuf.ProtoEnum(Name = "ReqJoinGuild", Value = 230011)]
        ReqJoinGuild = 230011,
        [global::ProtoBuf.ProtoEnum(Name = "ResJoinGuild", Value = 230012)]
        ResJoinGuild = 230012,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildJurisdiction", Value = 230013)]
        ReqGuildJurisdiction = 230013,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildJurisdiction", Value = 230014)]
        ResGuildJurisdiction = 230014,
        [global::ProtoBuf.ProtoEnum(Name = "ReqUpdateGuildJurisdiction", Value = 230015)]
        ReqUpdateGuildJurisdiction = 230015,
        [global::ProtoBuf.ProtoEnum(Name = "ResUpdateGuildJurisdiction", Value = 230016)]
        ResUpdateGuildJurisdiction = 230016,
        [global::ProtoBuf.ProtoEnum(Name = "ReqExitGuild", Value = 230017)]
        ReqExitGuild = 230017,
        [global::ProtoBuf.ProtoEnum(Name = "ResExitGuild", Value = 230018)]
        ResExitGuild = 230018,
        [global::ProtoBuf.ProtoEnum(Name = "ReqAuditJoinGuild", Value = 230019)]
        ReqAuditJoinGuild = 230019,
        [global::ProtoBuf.ProtoEnum(Name = "ResAuditJoinGuild", Value = 230020)]
        ResAuditJoinGuild = 230020,
        /// <summary>
        /// ResAuditListGuild 230021 is an odd Res with no Req, and from here the parity flips:
        /// ReqGuildUpdateNotice is 230022 and its Res is 230023. Parity cannot tell direction
        /// across the whole guild block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResAuditListGuild", Value = 230021)]
        ResAuditListGuild = 230021,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildUpdateNotice", Value = 230022)]
        ReqGuildUpdateNotice = 230022,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildUpdateNotice", Value = 230023)]
        ResGuildUpdateNotice = 230023,
        [global::ProtoBuf.ProtoEnum(Name = "ReqPostUpOrDown", Value = 230024)]
        ReqPostUpOrDown = 230024,
        [global::ProtoBuf.ProtoEnum(Name = "ResPostUpOrDown", Value = 230025)]
        ResPostUpOrDown = 230025,
        [global::ProtoBuf.ProtoEnum(Name = "ReqDissolveGuild", Value = 230026)]
        ReqDissolveGuild = 230026,
        [global::ProtoBuf.ProtoEnum(Name = "ResDissolveGuild", Value = 230027)]
        ResDissolveGuild = 230027,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildArchitectureUp", Value = 230028)]
        ReqGuildArchitectureUp = 230028,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildArchitectureUp", Value = 230029)]
        ResGuildArchitectureUp = 230029,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildPractice", Value = 230030)]
        ReqGuildPractice = 230030,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildPractice", Value = 230031)]
        ResGuildPractice = 230031,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildPracticeUp", Value = 230032)]
        ReqGuildPracticeUp = 230032,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildPracticeUp", Value = 230033)]
        ResGuildPracticeUp = 230033,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildScience", Value = 230034)]
        ReqGuildScience = 230034,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildScience", Value = 230035)]
        ResGuildScience = 230035,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildScienceUp", Value = 230036)]
        ReqGuildScienceUp = 230036,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildScienceUp", Value = 230037)]
        ResGuildScienceUp = 230037,
        [global::ProtoBuf.ProtoEnum(Name = "GuildBossInfoReq", Value = 230038)]
        GuildBossInfoReq = 230038,
        [global::ProtoBuf.ProtoEnum(Name = "GuildBossInfoRes", Value = 230039)]
        GuildBossInfoRes = 230039,
        [global::ProtoBuf.ProtoEnum(Name = "GuildBossDamageReq", Value = 230040)]
        GuildBossDamageReq = 230040,
        [global::ProtoBuf.ProtoEnum(Name = "GuildBossDamageRes", Value = 230041)]
        GuildBossDamageRes = 230041,
        /// <summary>
        /// ResGuildScienceUpNotice 230042 is another lone Res. It flips the parity back, so the
        /// auction-house pairs start on odd values again at 230043/230044.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildScienceUpNotice", Value = 230042)]
        ResGuildScienceUpNotice = 230042,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildAuctionHouse", Value = 230043)]
        ReqGuildAuctionHouse = 230043,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildAuctionHouse", Value = 230044)]
        ResGuildAuctionHouse = 230044,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildAuctionHouseBidders", Value = 230045)]
        ReqGuildAuctionHouseBidders = 230045,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildAuctionHouseBidders", Value = 230046)]
        ResGuildAuctionHouseBidders = 230046,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildAuctionHouseDeal", Value = 230047)]
        ReqGuildAuctionHouseDeal = 230047,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildAuctionHouseDeal", Value = 230048)]
        ResGuildAuctionHouseDeal = 230048,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildMoveChatJurisdiction", Value = 230049)]
        ReqGuildMoveChatJurisdiction = 230049,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildMoveChatJurisdiction", Value = 230050)]
        ResGuildMoveChatJurisdiction = 230050,
        /// <summary>
        /// ReqGuildAgreeInvite 230051 is a lone Req, so the invitation pair starts on an even
        /// value, 230052/230053.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildAgreeInvite", Value = 230051)]
        ReqGuildAgreeInvite = 230051,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildInvitation", Value = 230052)]
        ReqGuildInvitation = 230052,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildInvitation", Value = 230053)]
        ResGuildInvitation = 230053,
        /// <summary>
        /// Values 230054 to 230058 are five single entries that mix Req and Res. The boss-apply and
        /// member-panel pairs after them start on odd values: 230059/230060 and 230061/230062.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildApply", Value = 230054)]
        ReqGuildApply = 230054,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildDiss", Value = 230055)]
        ResGuildDiss = 230055,
        [global::ProtoBuf.ProtoEnum(Name = "ReqGuildDonate", Value = 230056)]
        ReqGuildDonate = 230056,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildApplyTime", Value = 230057)]
        ResGuildApplyTime = 230057,
        [global::ProtoBuf.ProtoEnum(Name = "ReqUpdateIcon", Value = 230058)]
        ReqUpdateIcon = 230058,
        [global::ProtoBuf.ProtoEnum(Name = "GuildBossApplyReq", Value = 230059)]
        GuildBossApplyReq = 230059,
        [global::ProtoBuf.ProtoEnum(Name = "GuildBossApplyRes", Value = 230060)]
        GuildBossApplyRes = 230060,
        [global::ProtoBuf.ProtoEnum(Name = "MemberPanelInfoReq", Value = 230061)]
        MemberPanelInfoReq = 230061,
        [global::ProtoBuf.ProtoEnum(Name = "MemberPanelInfoRes", Value = 230062)]
        MemberPanelInfoRes = 230062,
        /// <summary>
        /// GuildActivationPrivilegeReq 230063 is a single entry. GuildGuaJiInfomation is
        /// 230064/230065, and GuildGuaJiBuyRes 230066 ends the guild block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GuildActivationPrivilegeReq", Value = 230063)]
        GuildActivationPrivilegeReq = 230063,
        [global::ProtoBuf.ProtoEnum(Name = "GuildGuaJiInfomationReq", Value = 230064)]
        GuildGuaJiInfomationReq = 230064,
        [global::ProtoBuf.ProtoEnum(Name = "GuildGuaJiInfomationRes", Value = 230065)]
        GuildGuaJiInfomationRes = 230065,
        [global::ProtoBuf.ProtoEnum(Name = "GuildGuaJiBuyRes", Value = 230066)]
        GuildGuaJiBuyRes = 230066,
        /// <summary>
        /// FunctionListRes 231001 is the only member in the 231xxx range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FunctionListRes", Value = 231001)]
        FunctionListRes = 231001,

        /// <summary>
        /// Battle ids start at 232003, since no member has 232001 or 232002. Each Req is odd and
        /// its Res is the next value, as with EnterBattleReq 232003 and EnterBattleRes 232004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EnterBattleReq", Value = 232003)]
        EnterBattleReq = 232003,
        [global::ProtoBuf.ProtoEnum(Name = "EnterBattleRes", Value = 232004)]
        EnterBattleRes = 232004,
        /// <summary>
        /// DestinyBattleStatistics, QuitBattle, FlagApply, FlagStatus and FlagBattleStatistics fill
        /// 232005 to 232014 with the same odd Req, even Res step.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleStatisticsReq", Value = 232005)]
        DestinyBattleStatisticsReq = 232005,
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleStatisticsRes", Value = 232006)]
        DestinyBattleStatisticsRes = 232006,
        [global::ProtoBuf.ProtoEnum(Name = "QuitBattleReq", Value = 232007)]
        QuitBattleReq = 232007,
        [global::ProtoBuf.ProtoEnum(Name = "QuitBattleRes", Value = 232008)]
        QuitBattleRes = 232008,
        [global::ProtoBuf.ProtoEnum(Name = "FlagApplyReq", Value = 232009)]
        FlagApplyReq = 232009,
        [global::ProtoBuf.ProtoEnum(Name = "FlagApplyRes", Value = 232010)]
        FlagApplyRes = 232010,
        [global::ProtoBuf.ProtoEnum(Name = "FlagStatusReq", Value = 232011)]
        FlagStatusReq = 232011,
        [global::ProtoBuf.ProtoEnum(Name = "FlagStatusRes", Value = 232012)]
        FlagStatusRes = 232012,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleStatisticsReq", Value = 232013)]
        FlagBattleStatisticsReq = 232013,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleStatisticsRes", Value = 232014)]
        FlagBattleStatisticsRes = 232014,
        /// <summary>
        /// FlagBattleFinshRes 232016 is an even Res, and 232015 is not assigned. EnterBattleConfirm
        /// picks up again with 232017/232018. FlagBattleTeamInfoRes 232020 leaves 232019
        /// unassigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleFinshRes", Value = 232016)]
        FlagBattleFinshRes = 232016,
        [global::ProtoBuf.ProtoEnum(Name = "EnterBattleConfirmReq", Value = 232017)]
        EnterBattleConfirmReq = 232017,
        [global::ProtoBuf.ProtoEnum(Name = "EnterBattleConfirmRes", Value = 232018)]
        EnterBattleConfirmRes = 232018,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleTeamInfoRes", Value = 232020)]
        FlagBattleTeamInfoRes = 232020,
        /// <summary>
        /// BattleDamageRecord 232021/232022, GuildDeclareWarInfo 232023/232024 and DeclareGuild
        /// 232025/232026 are odd-even pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BattleDamageRecordReq", Value = 232021)]
        BattleDamageRecordReq = 232021,
        [global::ProtoBuf.ProtoEnum(Name = "BattleDamageRecordRes", Value = 232022)]
        BattleDamageRecordRes = 232022,
        [global::ProtoBuf.ProtoEnum(Name = "GuildDeclareWarInfoReq", Value = 232023)]
        GuildDeclareWarInfoReq = 232023,
        [global::ProtoBuf.ProtoEnum(Name = "GuildDeclareWarInfoRes", Value = 232024)]
        GuildDeclareWarInfoRes = 232024,
        [global::ProtoBuf.ProtoEnum(Name = "DeclareGuildReq", Value = 232025)]
        DeclareGuildReq = 232025,
        [global::ProtoBuf.ProtoEnum(Name = "DeclareGuildRes", Value = 232026)]
        DeclareGuildRes = 232026,
        /// <summary>
        /// DeclareGuildNoticeRes 232028 stands alone, and 232027 is not assigned.
        /// DeclareGuildNoticeList 232029/232030 and GuildDeclareWarNoticeHandle 232031/232032 pair
        /// normally.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "DeclareGuildNoticeRes", Value = 232028)]
        DeclareGuildNoticeRes = 232028,
        [global::ProtoBuf.ProtoEnum(Name = "DeclareGuildNoticeListReq", Value = 232029)]
        DeclareGuildNoticeListReq = 232029,
        [global::ProtoBuf.ProtoEnum(Name = "DeclareGuildNoticeListRes", Value = 232030)]
        DeclareGuildNoticeListRes = 232030,
        [global::ProtoBuf.ProtoEnum(Name = "GuildDeclareWarNoticeHandleReq", Value = 232031)]
        GuildDeclareWarNoticeHandleReq = 232031,
        [global::ProtoBuf.ProtoEnum(Name = "GuildDeclareWarNoticeHandleRes", Value = 232032)]
        GuildDeclareWarNoticeHandleRes = 232032,
        /// <summary>
        /// GuildDeclareWarStatisticsRes 232034, GuildDeclareWarFinshRes 232036 and
        /// GuildDeclareWarChangeRes 232038 are even Res values. No member has 232033, 232035 or
        /// 232037.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GuildDeclareWarStatisticsRes", Value = 232034)]
        GuildDeclareWarStatisticsRes = 232034,
        [global::ProtoBuf.ProtoEnum(Name = "GuildDeclareWarFinshRes", Value = 232036)]
        GuildDeclareWarFinshRes = 232036,
        [global::ProtoBuf.ProtoEnum(Name = "GuildDeclareWarChangeRes", Value = 232038)]
        GuildDeclareWarChangeRes = 232038,
        /// <summary>
        /// Seven odd Req, even Res pairs fill 232039 to 232052: integral award info, integral award
        /// get, destiny battle info, task list, task accept, flag battle info and flag box award.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BattleIntegralAwardInfoReq", Value = 232039)]
        BattleIntegralAwardInfoReq = 232039,
        [global::ProtoBuf.ProtoEnum(Name = "BattleIntegralAwardInfoRes", Value = 232040)]
        BattleIntegralAwardInfoRes = 232040,
        [global::ProtoBuf.ProtoEnum(Name = "BattleIntegralAwardGetReq", Value = 232041)]
        BattleIntegralAwardGetReq = 232041,
        [global::ProtoBuf.ProtoEnum(Name = "BattleIntegralAwardGetRes", Value = 232042)]
        BattleIntegralAwardGetRes = 232042,
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleInfoReq", Value = 232043)]
        DestinyBattleInfoReq = 232043,
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleInfoRes", Value = 232044)]
        DestinyBattleInfoRes = 232044,
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleTaskListReq", Value = 232045)]
        DestinyBattleTaskListReq = 232045,
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleTaskListRes", Value = 232046)]
        DestinyBattleTaskListRes = 232046,
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleTaskAcceptReq", Value = 232047)]
        DestinyBattleTaskAcceptReq = 232047,
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleTaskAcceptRes", Value = 232048)]
        DestinyBattleTaskAcceptRes = 232048,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleInfoReq", Value = 232049)]
        FlagBattleInfoReq = 232049,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleInfoRes", Value = 232050)]
        FlagBattleInfoRes = 232050,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBoxAwardGetReq", Value = 232051)]
        FlagBoxAwardGetReq = 232051,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBoxAwardGetRes", Value = 232052)]
        FlagBoxAwardGetRes = 232052,
        /// <summary>
        /// GuildChallengeApplyReq 232053 has no Res, which puts the next pair on an even Req:
        /// GuildChallengeBattleInfoReq 232054 and GuildChallengeBattleInfoRes 232055.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeApplyReq", Value = 232053)]
        GuildChallengeApplyReq = 232053,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeBattleInfoReq", Value = 232054)]
        GuildChallengeBattleInfoReq = 232054,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeBattleInfoRes", Value = 232055)]
        GuildChallengeBattleInfoRes = 232055,
        /// <summary>
        /// GuildChallengeStartNoticeRes 232056 is a single entry. GuildChallengeReplace is the
        /// odd-even pair 232057/232058.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeStartNoticeRes", Value = 232056)]
        GuildChallengeStartNoticeRes = 232056,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeReplaceReq", Value = 232057)]
        GuildChallengeReplaceReq = 232057,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeReplaceRes", Value = 232058)]
        GuildChallengeReplaceRes = 232058,
        /// <summary>
        /// GuildChallengeResultRes 232059 comes before GuildChallengeResultReq 232061, with
        /// GuildChallengeFinshRes 232060 between them. In this pair the Res has the lower value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeResultRes", Value = 232059)]
        GuildChallengeResultRes = 232059,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeFinshRes", Value = 232060)]
        GuildChallengeFinshRes = 232060,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeResultReq", Value = 232061)]
        GuildChallengeResultReq = 232061,
        /// <summary>
        /// GuildChallengeMemberList is 232062/232063, with an even Req. GuildChallengeEnterRes
        /// 232064 and GuildChallengeNewestRes 232065 are Res-only.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeMemberListReq", Value = 232062)]
        GuildChallengeMemberListReq = 232062,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeMemberListRes", Value = 232063)]
        GuildChallengeMemberListRes = 232063,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeEnterRes", Value = 232064)]
        GuildChallengeEnterRes = 232064,
        [global::ProtoBuf.ProtoEnum(Name = "GuildChallengeNewestRes", Value = 232065)]
        GuildChallengeNewestRes = 232065,
        /// <summary>
        /// DestinyBattleRanking 232066/232067 and FlagBattleSingle 232068/232069 are even Req, odd
        /// Res pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleRankingReq", Value = 232066)]
        DestinyBattleRankingReq = 232066,
        [global::ProtoBuf.ProtoEnum(Name = "DestinyBattleRankingRes", Value = 232067)]
        DestinyBattleRankingRes = 232067,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleSingleReq", Value = 232068)]
        FlagBattleSingleReq = 232068,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleSingleRes", Value = 232069)]
        FlagBattleSingleRes = 232069,
        /// <summary>
        /// BattleBeatRes 232070 and FlagBattleOnLoginRes 232071 are Res-only.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BattleBeatRes", Value = 232070)]
        BattleBeatRes = 232070,
        [global::ProtoBuf.ProtoEnum(Name = "FlagBattleOnLoginRes", Value = 232071)]
        FlagBattleOnLoginRes = 232071,
        /// <summary>
        /// TheVoid ids from 232072 to 232079 form four even Req, odd Res pairs: battle, apply, info
        /// and ranking.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBattleReq", Value = 232072)]
        TheVoidBattleReq = 232072,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBattleRes", Value = 232073)]
        TheVoidBattleRes = 232073,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBattleApplyReq", Value = 232074)]
        TheVoidBattleApplyReq = 232074,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBattleApplyRes", Value = 232075)]
        TheVoidBattleApplyRes = 232075,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBattleInfoReq", Value = 232076)]
        TheVoidBattleInfoReq = 232076,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBattleInfoRes", Value = 232077)]
        TheVoidBattleInfoRes = 232077,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBattleRankingReq", Value = 232078)]
        TheVoidBattleRankingReq = 232078,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBattleRankingRes", Value = 232079)]
        TheVoidBattleRankingRes = 232079,
        /// <summary>
        /// TheVoidBuffExchangeReq 232080 and TheVoidFinshRes 232081 are single entries.
        /// TheVoidIntegralAwardGet is 232082/232083, and no member has 232084.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidBuffExchangeReq", Value = 232080)]
        TheVoidBuffExchangeReq = 232080,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidFinshRes", Value = 232081)]
        TheVoidFinshRes = 232081,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidIntegralAwardGetReq", Value = 232082)]
        TheVoidIntegralAwardGetReq = 232082,
        [global::ProtoBuf.ProtoEnum(Name = "TheVoidIntegralAwardGetRes", Value = 232083)]
        TheVoidIntegralAwardGetRes = 232083,
        /// <summary>
        /// ArenaInfo and the four ArenaOne pairs (rank, award, report, challenge players) fill
        /// 232085 to 232094 as odd Req, even Res pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ArenaInfoReq", Value = 232085)]
        ArenaInfoReq = 232085,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaInfoRes", Value = 232086)]
        ArenaInfoRes = 232086,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneCarerrRankReq", Value = 232087)]
        ArenaOneCarerrRankReq = 232087,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneCarerrRankRes", Value = 232088)]
        ArenaOneCarerrRankRes = 232088,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneGetCarerrAwardReq", Value = 232089)]
        ArenaOneGetCarerrAwardReq = 232089,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneGetCarerrAwardRes", Value = 232090)]
        ArenaOneGetCarerrAwardRes = 232090,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneBattlefieldReportReq", Value = 232091)]
        ArenaOneBattlefieldReportReq = 232091,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneBattlefieldReportRes", Value = 232092)]
        ArenaOneBattlefieldReportRes = 232092,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneChallengePlayersReq", Value = 232093)]
        ArenaOneChallengePlayersReq = 232093,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneChallengePlayersRes", Value = 232094)]
        ArenaOneChallengePlayersRes = 232094,
        /// <summary>
        /// ArenaOneResultRes 232096 leaves 232095 unassigned. ArenaThreeMatch is 232097/232098, and
        /// ArenaOneEnterReq 232099 is a single entry.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneResultRes", Value = 232096)]
        ArenaOneResultRes = 232096,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaThreeMatchReq", Value = 232097)]
        ArenaThreeMatchReq = 232097,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaThreeMatchRes", Value = 232098)]
        ArenaThreeMatchRes = 232098,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaOneEnterReq", Value = 232099)]
        ArenaOneEnterReq = 232099,
        /// <summary>
        /// ArenaThreeMatchConfirm is 232101/232102, and 232100 is not assigned.
        /// AreanThreeBoxAwardGet is 232103/232104.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ArenaThreeMatchConfirmReq", Value = 232101)]
        ArenaThreeMatchConfirmReq = 232101,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaThreeMatchConfirmRes", Value = 232102)]
        ArenaThreeMatchConfirmRes = 232102,
        [global::ProtoBuf.ProtoEnum(Name = "AreanThreeBoxAwardGetReq", Value = 232103)]
        AreanThreeBoxAwardGetReq = 232103,
        [global::ProtoBuf.ProtoEnum(Name = "AreanThreeBoxAwardGetRes", Value = 232104)]
        AreanThreeBoxAwardGetRes = 232104,
        /// <summary>
        /// ArenaThreeKillInfoRes 232106 and ArenaThreeFinshRes 232108 are even Res values, with no
        /// member at 232105 or 232107. 232108 is the highest 232xxx value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ArenaThreeKillInfoRes", Value = 232106)]
        ArenaThreeKillInfoRes = 232106,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaThreeFinshRes", Value = 232108)]
        ArenaThreeFinshRes = 232108,
        /// <summary>
        /// Trade ids use each value from 233001 to 233010 once. Their names end in Request or
        /// Response, not Req or Res, so a check on the three-letter suffix misses this block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PInviteRequest", Value = 233001)]
        TradeP2PInviteRequest = 233001,
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PInviteResponse", Value = 233002)]
        TradeP2PInviteResponse = 233002,
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PInviteReplyRequest", Value = 233003)]
        TradeP2PInviteReplyRequest = 233003,
        /// <summary>
        /// TradeP2PInviteRequest 233001 and TradeP2PInviteResponse 233002 are one apart. After
        /// them, Request and Response names do not alternate: TradeP2PLockRequest 233004 and
        /// TradeP2PListUpgradeRequest 233005 are adjacent Requests.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PLockRequest", Value = 233004)]
        TradeP2PLockRequest = 233004,
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PListUpgradeRequest", Value = 233005)]
        TradeP2PListUpgradeRequest = 233005,
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PBundleResponse", Value = 233006)]
        TradeP2PBundleResponse = 233006,
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PInterruptRequest", Value = 233007)]
        TradeP2PInterruptRequest = 233007,
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PConfirmRequest", Value = 233008)]
        TradeP2PConfirmRequest = 233008,
        /// <summary>
        /// TradeP2PCloseResponse 233009 and TradeP2PInviteTipsResponse 233010 are Responses with no
        /// Request of the same stem.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PCloseResponse", Value = 233009)]
        TradeP2PCloseResponse = 233009,
        [global::ProtoBuf.ProtoEnum(Name = "TradeP2PInviteTipsResponse", Value = 233010)]
        TradeP2PInviteTipsResponse = 233010,
        /// <summary>
        /// Boundary ids use plus 100: BreakThrough 234001/234101, GetReward 234002/234102,
        /// GetRewardBuy 234003/234103 and List 234004/234104.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryBreakThroughReq", Value = 234001)]
        BoundaryBreakThroughReq = 234001,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryBreakThroughRes", Value = 234101)]
        BoundaryBreakThroughRes = 234101,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryGetRewardReq", Value = 234002)]
        BoundaryGetRewardReq = 234002,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryGetRewardRes", Value = 234102)]
        BoundaryGetRewardRes = 234102,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryGetRewardBuyReq", Value = 234003)]
        BoundaryGetRewardBuyReq = 234003,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryGetRewardBuyRes", Value = 234103)]
        BoundaryGetRewardBuyRes = 234103,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryListReq", Value = 234004)]
        BoundaryListReq = 234004,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryListRes", Value = 234104)]
        BoundaryListRes = 234104,
        /// <summary>
        /// BoundaryCrossRes 234105 has no Req at 234005. BoundaryCrossCondition is 234006/234106.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryCrossRes", Value = 234105)]
        BoundaryCrossRes = 234105,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryCrossConditionReq", Value = 234006)]
        BoundaryCrossConditionReq = 234006,
        [global::ProtoBuf.ProtoEnum(Name = "BoundaryCrossConditionRes", Value = 234106)]
        BoundaryCrossConditionRes = 234106,
        /// <summary>
        /// Pet ids start with plus 100: PetUpLevelReq 235001 and PetUpLevelRes 235101.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetUpLevelReq", Value = 235001)]
        PetUpLevelReq = 235001,
        [global::ProtoBuf.ProtoEnum(Name = "PetUpLevelRes", Value = 235101)]
        PetUpLevelRes = 235101,
        /// <summary>
        /// PetExpChangeRes 235102 and PetAttributeRes 235103 have no 2350xx Req. From
        /// PetAddAttributePoint 235004/235104 through PetBattleAdd 235012/235112, each Req has its
        /// Res 100 above.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetExpChangeRes", Value = 235102)]
        PetExpChangeRes = 235102,
        [global::ProtoBuf.ProtoEnum(Name = "PetAttributeRes", Value = 235103)]
        PetAttributeRes = 235103,
        [global::ProtoBuf.ProtoEnum(Name = "PetAddAttributePointReq", Value = 235004)]
        PetAddAttributePointReq = 235004,
        [global::ProtoBuf.ProtoEnum(Name = "PetAddAttributePointRes", Value = 235104)]
        PetAddAttributePointRes = 235104,
        [global::ProtoBuf.ProtoEnum(Name = "PetListReq", Value = 235005)]
        PetListReq = 235005,
        [global::ProtoBuf.ProtoEnum(Name = "PetListRes", Value = 235105)]
        PetListRes = 235105,
        [global::ProtoBuf.ProtoEnum(Name = "PetUnLockReq", Value = 235006)]
        PetUnLockReq = 235006,
        [global::ProtoBuf.ProtoEnum(Name = "PetUnLockRes", Value = 235106)]
        PetUnLockRes = 235106,
        [global::ProtoBuf.ProtoEnum(Name = "PetResetAptitudeReq", Value = 235007)]
        PetResetAptitudeReq = 235007,
        [global::ProtoBuf.ProtoEnum(Name = "PetResetAptitudeRes", Value = 235107)]
        PetResetAptitudeRes = 235107,
        [global::ProtoBuf.ProtoEnum(Name = "PetChangeStateReq", Value = 235008)]
        PetChangeStateReq = 235008,
        [global::ProtoBuf.ProtoEnum(Name = "PetChangeStateRes", Value = 235108)]
        PetChangeStateRes = 235108,
        [global::ProtoBuf.ProtoEnum(Name = "PetRemoveReq", Value = 235009)]
        PetRemoveReq = 235009,
        [global::ProtoBuf.ProtoEnum(Name = "PetRemoveRes", Value = 235109)]
        PetRemoveRes = 235109,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleListReq", Value = 235010)]
        PetBattleListReq = 235010,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleListRes", Value = 235110)]
        PetBattleListRes = 235110,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleRemoveReq", Value = 235011)]
        PetBattleRemoveReq = 235011,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleRemoveRes", Value = 235111)]
        PetBattleRemoveRes = 235111,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleAddReq", Value = 235012)]
        PetBattleAddReq = 235012,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleAddRes", Value = 235112)]
        PetBattleAddRes = 235112,
        /// <summary>
        /// ReqSkillLearn 235113 and ResSkillLearn 235114 both sit in 2351xx, one apart.
        /// ReqRemoveSkill 235115 and ResRemoveSkill 235116 do the same.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqSkillLearn", Value = 235113)]
        ReqSkillLearn = 235113,
        [global::ProtoBuf.ProtoEnum(Name = "ResSkillLearn", Value = 235114)]
        ResSkillLearn = 235114,
        [global::ProtoBuf.ProtoEnum(Name = "ReqRemoveSkill", Value = 235115)]
        ReqRemoveSkill = 235115,
        [global::ProtoBuf.ProtoEnum(Name = "ResRemoveSkill", Value = 235116)]
        ResRemoveSkill = 235116,
        /// <summary>
        /// PetAddRes 235117 and ResPetSkill 235118 are Res-only.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetAddRes", Value = 235117)]
        PetAddRes = 235117,
        [global::ProtoBuf.ProtoEnum(Name = "ResPetSkill", Value = 235118)]
        ResPetSkill = 235118,
        /// <summary>
        /// PetResetAptitudeSave and PetBattleMove go back to plus 100: 235019/235119 and
        /// 235020/235120. PetReviveRes 235121 has no Req.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetResetAptitudeSaveReq", Value = 235019)]
        PetResetAptitudeSaveReq = 235019,
        [global::ProtoBuf.ProtoEnum(Name = "PetResetAptitudeSaveRes", Value = 235119)]
        PetResetAptitudeSaveRes = 235119,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleMoveReq", Value = 235020)]
        PetBattleMoveReq = 235020,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleMoveRes", Value = 235120)]
        PetBattleMoveRes = 235120,
        [global::ProtoBuf.ProtoEnum(Name = "PetReviveRes", Value = 235121)]
        PetReviveRes = 235121,
        /// <summary>
        /// PetBattleInstanceAdd puts 235022 with 235122, 100 apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleInstanceAddReq", Value = 235022)]
        PetBattleInstanceAddReq = 235022,
        [global::ProtoBuf.ProtoEnum(Name = "PetBattleInstanceAddRes", Value = 235122)]
        PetBattleInstanceAddRes = 235122,
        /// <summary>
        /// PetExploreReq is 235123 and PetExploreRes is 235024, so here the Res is 99 below its
        /// Req. PetExploreOneRes 235125 sits in the upper band.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetExploreReq", Value = 235123)]
        PetExploreReq = 235123,
        [global::ProtoBuf.ProtoEnum(Name = "PetExploreRes", Value = 235024)]
        PetExploreRes = 235024,
        [global::ProtoBuf.ProtoEnum(Name = "PetExploreOneRes", Value = 235125)]
        PetExploreOneRes = 235125,
        /// <summary>
        /// PetExploreStartReq 235126 and PetExploreReceivePrizeReq 235127 are Req names in 2351xx
        /// with no Res.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetExploreStartReq", Value = 235126)]
        PetExploreStartReq = 235126,
        [global::ProtoBuf.ProtoEnum(Name = "PetExploreReceivePrizeReq", Value = 235127)]
        PetExploreReceivePrizeReq = 235127,
        /// <summary>
        /// PetAttributePointDefault 235028/235128 and its save pair 235029/235129 use plus 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetAttributePointDefaultReq", Value = 235028)]
        PetAttributePointDefaultReq = 235028,
        [global::ProtoBuf.ProtoEnum(Name = "PetAttributePointDefaultRes", Value = 235128)]
        PetAttributePointDefaultRes = 235128,
        [global::ProtoBuf.ProtoEnum(Name = "PetAttributePointDefaultSaveReq", Value = 235029)]
        PetAttributePointDefaultSaveReq = 235029,
        [global::ProtoBuf.ProtoEnum(Name = "PetAttributePointDefaultSaveRes", Value = 235129)]
        PetAttributePointDefaultSaveRes = 235129,
        /// <summary>
        /// PetRecruit 235130/235131 are one apart. PetArtifactRes 235132 is single, PetSynthesis
        /// 235133/235134 are one apart, and PetArtifactUpgradeReq 235135 is single.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetRecruitReq", Value = 235130)]
        PetRecruitReq = 235130,
        [global::ProtoBuf.ProtoEnum(Name = "PetRecruitRes", Value = 235131)]
        PetRecruitRes = 235131,
        [global::ProtoBuf.ProtoEnum(Name = "PetArtifactRes", Value = 235132)]
        PetArtifactRes = 235132,
        [global::ProtoBuf.ProtoEnum(Name = "PetSynthesisReq", Value = 235133)]
        PetSynthesisReq = 235133,
        [global::ProtoBuf.ProtoEnum(Name = "PetSynthesisRes", Value = 235134)]
        PetSynthesisRes = 235134,
        [global::ProtoBuf.ProtoEnum(Name = "PetArtifactUpgradeReq", Value = 235135)]
        PetArtifactUpgradeReq = 235135,
        /// <summary>
        /// PetStarUp goes back to plus 100 with 235036/235136. 235136 is the highest pet value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "PetStarUpReq", Value = 235036)]
        PetStarUpReq = 235036,
        [global::ProtoBuf.ProtoEnum(Name = "PetStarUpRes", Value = 235136)]
        PetStarUpRes = 235136,
        /// <summary>
        /// XiuYuan ids use plus 100. The partner of XiuYuanRefineAnimaReq 236001 is named
        /// XiuYuanRefineAnimaRep at 236101, so a match on the Res suffix misses it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanRefineAnimaReq", Value = 236001)]
        XiuYuanRefineAnimaReq = 236001,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanRefineAnimaRep", Value = 236101)]
        XiuYuanRefineAnimaRep = 236101,
        /// <summary>
        /// Pick 236002/236102, Injection 236003/236103 and PackList 236004/236104 follow plus 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanPickReq", Value = 236002)]
        XiuYuanPickReq = 236002,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanPickRes", Value = 236102)]
        XiuYuanPickRes = 236102,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanInjectionReq", Value = 236003)]
        XiuYuanInjectionReq = 236003,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanInjectionRes", Value = 236103)]
        XiuYuanInjectionRes = 236103,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanPackListReq", Value = 236004)]
        XiuYuanPackListReq = 236004,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanPackListRes", Value = 236104)]
        XiuYuanPackListRes = 236104,
        /// <summary>
        /// XiuYuanPackAddRes 236105 and XiuYuanPackRemoveRes 236106 have no 2360xx Req. Resolve and
        /// hole list are 236007/236107 and 236008/236108, and XiuYuanHoleRes 236109 is a single
        /// entry.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanPackAddRes", Value = 236105)]
        XiuYuanPackAddRes = 236105,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanPackRemoveRes", Value = 236106)]
        XiuYuanPackRemoveRes = 236106,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanResolveReq", Value = 236007)]
        XiuYuanResolveReq = 236007,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanResolveRes", Value = 236107)]
        XiuYuanResolveRes = 236107,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanHoleListReq", Value = 236008)]
        XiuYuanHoleListReq = 236008,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanHoleListRes", Value = 236108)]
        XiuYuanHoleListRes = 236108,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanHoleRes", Value = 236109)]
        XiuYuanHoleRes = 236109,
        /// <summary>
        /// XiuYuanMeltYuan is 236010/236110. No member has 236011, so the one-key injection pair is
        /// 236012/236112.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanMeltYuanReq", Value = 236010)]
        XiuYuanMeltYuanReq = 236010,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanMeltYuanRes", Value = 236110)]
        XiuYuanMeltYuanRes = 236110,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanInjectionOneKeyReq", Value = 236012)]
        XiuYuanInjectionOneKeyReq = 236012,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanInjectionOneKeyRes", Value = 236112)]
        XiuYuanInjectionOneKeyRes = 236112,
        /// <summary>
        /// XiuYuanRefineNumRes 236113 is a single entry. Box list, view and level up put 236014 to
        /// 236016 with 236114 to 236116.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanRefineNumRes", Value = 236113)]
        XiuYuanRefineNumRes = 236113,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanBoxListReq", Value = 236014)]
        XiuYuanBoxListReq = 236014,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanBoxListRes", Value = 236114)]
        XiuYuanBoxListRes = 236114,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanViewReq", Value = 236015)]
        XiuYuanViewReq = 236015,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanViewRes", Value = 236115)]
        XiuYuanViewRes = 236115,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanLevelUpReq", Value = 236016)]
        XiuYuanLevelUpReq = 236016,
        [global::ProtoBuf.ProtoEnum(Name = "XiuYuanLevelUpRes", Value = 236116)]
        XiuYuanLevelUpRes = 236116,
        /// <summary>
        /// XiuZhen ids use plus 100: 237001/237101 and 237002/237102.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XiuZhenListReq", Value = 237001)]
        XiuZhenListReq = 237001,
        [global::ProtoBuf.ProtoEnum(Name = "XiuZhenListRes", Value = 237101)]
        XiuZhenListRes = 237101,
        [global::ProtoBuf.ProtoEnum(Name = "XiuZhenReq", Value = 237002)]
        XiuZhenReq = 237002,
        [global::ProtoBuf.ProtoEnum(Name = "XiuZhenRes", Value = 237102)]
        XiuZhenRes = 237102,
        /// <summary>
        /// CurrencyExchangeReq 238001 is the only member in the 238xxx range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "CurrencyExchangeReq", Value = 238001)]
        CurrencyExchangeReq = 238001,
        /// <summary>
        /// FaBaoInfoRes 239001 is a Res in 2390xx. FaBaoHide is 239002/239102, and FaBaoSoulBeadRes
        /// 239103 has no member at 239003.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoInfoRes", Value = 239001)]
        FaBaoInfoRes = 239001,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoHideReq", Value = 239002)]
        FaBaoHideReq = 239002,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoHideRes", Value = 239102)]
        FaBaoHideRes = 239102,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoSoulBeadRes", Value = 239103)]
        FaBaoSoulBeadRes = 239103,
        /// <summary>
        /// FaBaoUpLevel 239004/239104 and FaBaoUpStar 239005/239105 use plus 100. FaBaoExpChangeRes
        /// 239006 is a Res in 2390xx.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoUpLevelReq", Value = 239004)]
        FaBaoUpLevelReq = 239004,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoUpLevelRes", Value = 239104)]
        FaBaoUpLevelRes = 239104,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoUpStarReq", Value = 239005)]
        FaBaoUpStarReq = 239005,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoUpStarRes", Value = 239105)]
        FaBaoUpStarRes = 239105,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoExpChangeRes", Value = 239006)]
        FaBaoExpChangeRes = 239006,
        /// <summary>
        /// Transform list, open and put pair 239007 to 239009 with 239107 to 239109.
        /// FaBaoAttributeRes 239110 is a single entry, and no member has 239010.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoTransformListReq", Value = 239007)]
        FaBaoTransformListReq = 239007,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoTransformListRes", Value = 239107)]
        FaBaoTransformListRes = 239107,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoTransformOpenReq", Value = 239008)]
        FaBaoTransformOpenReq = 239008,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoTransformOpenRes", Value = 239108)]
        FaBaoTransformOpenRes = 239108,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoTransformPutReq", Value = 239009)]
        FaBaoTransformPutReq = 239009,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoTransformPutRes", Value = 239109)]
        FaBaoTransformPutRes = 239109,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoAttributeRes", Value = 239110)]
        FaBaoAttributeRes = 239110,
        /// <summary>
        /// Skill unlock, skill up and skill update pair 239011 to 239013 with 239111 to 239113.
        /// FaBaoSoulBeadUseReq 239014 has no Res.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoSkillUnLockReq", Value = 239011)]
        FaBaoSkillUnLockReq = 239011,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoSkillUnLockRes", Value = 239111)]
        FaBaoSkillUnLockRes = 239111,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoSkillUpReq", Value = 239012)]
        FaBaoSkillUpReq = 239012,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoSkillUpRes", Value = 239112)]
        FaBaoSkillUpRes = 239112,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoSkillUpdateReq", Value = 239013)]
        FaBaoSkillUpdateReq = 239013,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoSkillUpdateRes", Value = 239113)]
        FaBaoSkillUpdateRes = 239113,
        [global::ProtoBuf.ProtoEnum(Name = "FaBaoSoulBeadUseReq", Value = 239014)]
        FaBaoSoulBeadUseReq = 239014,

        /// <summary>
        /// Chat ids take 240001 to 240006, with the two Req names first and the two Res names
        /// after. So Chat_ReqChat 240001 sits two below Chat_ResChat 240003, and
        /// Chat_ReqPrivateChat 240002 sits two below Chat_ResPrivateChat 240004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "Chat_ReqChat", Value = 240001)]
        Chat_ReqChat = 240001,
        [global::ProtoBuf.ProtoEnum(Name = "Chat_ReqPrivateChat", Value = 240002)]
        Chat_ReqPrivateChat = 240002,
        [global::ProtoBuf.ProtoEnum(Name = "Chat_ResChat", Value = 240003)]
        Chat_ResChat = 240003,
        [global::ProtoBuf.ProtoEnum(Name = "Chat_ResPrivateChat", Value = 240004)]
        Chat_ResPrivateChat = 240004,
        /// <summary>
        /// Chat_ReqVoiceControl 240005 and Chat_ResVoiceControl 240006 are one apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "Chat_ReqVoiceControl", Value = 240005)]
        Chat_ReqVoiceControl = 240005,
        [global::ProtoBuf.ProtoEnum(Name = "Chat_ResVoiceControl", Value = 240006)]
        Chat_ResVoiceControl = 240006,
        /// <summary>
        /// Friend ids from 250001 to 250009 have no gaps. Each Req is odd and its Res is the next
        /// value, as with ReqRecentContacts 250001 and ResRecentContacts 250002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqRecentContacts", Value = 250001)]
        ReqRecentContacts = 250001,
        [global::ProtoBuf.ProtoEnum(Name = "ResRecentContacts", Value = 250002)]
        ResRecentContacts = 250002,
        [global::ProtoBuf.ProtoEnum(Name = "ReqFriendsContacts", Value = 250003)]
        ReqFriendsContacts = 250003,
        [global::ProtoBuf.ProtoEnum(Name = "ResFriendsContacts", Value = 250004)]
        ResFriendsContacts = 250004,
        [global::ProtoBuf.ProtoEnum(Name = "ReqFriendsApply", Value = 250005)]
        ReqFriendsApply = 250005,
        [global::ProtoBuf.ProtoEnum(Name = "ResFriendsApply", Value = 250006)]
        ResFriendsApply = 250006,
        [global::ProtoBuf.ProtoEnum(Name = "ReqFriendsOperation", Value = 250007)]
        ReqFriendsOperation = 250007,
        [global::ProtoBuf.ProtoEnum(Name = "ResFriendsOperation", Value = 250008)]
        ResFriendsOperation = 250008,
        /// <summary>
        /// ReqSearchPlayer is 250009 but ResSearchPlayer is 2500010, a seven-digit value, so the
        /// two differ by 2250001, not 1. Enum.GetValues sorts by value, so it lists ResSearchPlayer
        /// and the other 25000xx entries after every 2041xxx member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqSearchPlayer", Value = 250009)]
        ReqSearchPlayer = 250009,
        [global::ProtoBuf.ProtoEnum(Name = "ResSearchPlayer", Value = 2500010)]
        ResSearchPlayer = 2500010,
        /// <summary>
        /// Values 2500010 to 2500027 are each used once. Up to 2500016 each Req is odd and its Res
        /// even, as with ReqAddFeriendsGroup 2500011 and ResAddFeriendsGroup 2500012. Each of these
        /// values is above 2097151, so it takes four varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqAddFeriendsGroup", Value = 2500011)]
        ReqAddFeriendsGroup = 2500011,
        [global::ProtoBuf.ProtoEnum(Name = "ResAddFeriendsGroup", Value = 2500012)]
        ResAddFeriendsGroup = 2500012,
        [global::ProtoBuf.ProtoEnum(Name = "ReqUpdateFeriendsGroup", Value = 2500013)]
        ReqUpdateFeriendsGroup = 2500013,
        [global::ProtoBuf.ProtoEnum(Name = "ResUpdateFeriendsGroup", Value = 2500014)]
        ResUpdateFeriendsGroup = 2500014,
        [global::ProtoBuf.ProtoEnum(Name = "ReqDelFeriendsGroup", Value = 2500015)]
        ReqDelFeriendsGroup = 2500015,
        [global::ProtoBuf.ProtoEnum(Name = "ResDelFeriendsGroup", Value = 2500016)]
        ResDelFeriendsGroup = 2500016,
        /// <summary>
        /// ResFeriendsNotice 2500017 is an odd Res with no Req. It moves the next pairs to even
        /// Req, odd Res: ReqFriendsAddLate 2500018/ResFriendsAddLate 2500019 and ReqEnemyExplore
        /// 2500020/ResEnemyExplore 2500021.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ResFeriendsNotice", Value = 2500017)]
        ResFeriendsNotice = 2500017,
        [global::ProtoBuf.ProtoEnum(Name = "ReqFriendsAddLate", Value = 2500018)]
        ReqFriendsAddLate = 2500018,
        [global::ProtoBuf.ProtoEnum(Name = "ResFriendsAddLate", Value = 2500019)]
        ResFriendsAddLate = 2500019,
        [global::ProtoBuf.ProtoEnum(Name = "ReqEnemyExplore", Value = 2500020)]
        ReqEnemyExplore = 2500020,
        [global::ProtoBuf.ProtoEnum(Name = "ResEnemyExplore", Value = 2500021)]
        ResEnemyExplore = 2500021,
        /// <summary>
        /// ReqClearHatred 2500022 is a single entry, so the IsRevenge and SearchPlayerShortCut
        /// pairs go back to odd Req, even Res (2500023/2500024 and 2500025/2500026).
        /// ResAgreeFeriendsNotice 2500027 is the highest value in the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqClearHatred", Value = 2500022)]
        ReqClearHatred = 2500022,
        [global::ProtoBuf.ProtoEnum(Name = "ReqIsRevenge", Value = 2500023)]
        ReqIsRevenge = 2500023,
        [global::ProtoBuf.ProtoEnum(Name = "ResIsRevenge", Value = 2500024)]
        ResIsRevenge = 2500024,
        [global::ProtoBuf.ProtoEnum(Name = "ReqSearchPlayerShortCut", Value = 2500025)]
        ReqSearchPlayerShortCut = 2500025,
        [global::ProtoBuf.ProtoEnum(Name = "ResSearchPlayerShortCut", Value = 2500026)]
        ResSearchPlayerShortCut = 2500026,
        [global::ProtoBuf.ProtoEnum(Name = "ResAgreeFeriendsNotice", Value = 2500027)]
        ResAgreeFeriendsNotice = 2500027,
        /// <summary>
        /// Mail ids run from 260001 to 260009 with no gaps. Each Req is odd with its Res one above,
        /// through 260008, and ResMailNotice 260009 is a single Res.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqMailList", Value = 260001)]
        ReqMailList = 260001,
        [global::ProtoBuf.ProtoEnum(Name = "ResMailList", Value = 260002)]
        ResMailList = 260002,
        [global::ProtoBuf.ProtoEnum(Name = "ReqModifyMail", Value = 260003)]
        ReqModifyMail = 260003,
        [global::ProtoBuf.ProtoEnum(Name = "ResModifyMail", Value = 260004)]
        ResModifyMail = 260004,
        [global::ProtoBuf.ProtoEnum(Name = "ReqCollectionMail", Value = 260005)]
        ReqCollectionMail = 260005,
        [global::ProtoBuf.ProtoEnum(Name = "ResCollectionMail", Value = 260006)]
        ResCollectionMail = 260006,
        [global::ProtoBuf.ProtoEnum(Name = "ReqDeleteMail", Value = 260007)]
        ReqDeleteMail = 260007,
        [global::ProtoBuf.ProtoEnum(Name = "ResDeleteMail", Value = 260008)]
        ResDeleteMail = 260008,
        [global::ProtoBuf.ProtoEnum(Name = "ResMailNotice", Value = 260009)]
        ResMailNotice = 260009,
        /// <summary>
        /// God ids open with GodInfoRes 270101 and GodPosInfoRes 270102, which have no Req at
        /// 270001 or 270002. GodUpLevel 270003/270103 and GodUpStar 270004/270104 use plus 100.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GodInfoRes", Value = 270101)]
        GodInfoRes = 270101,
        [global::ProtoBuf.ProtoEnum(Name = "GodPosInfoRes", Value = 270102)]
        GodPosInfoRes = 270102,
        [global::ProtoBuf.ProtoEnum(Name = "GodUpLevelReq", Value = 270003)]
        GodUpLevelReq = 270003,
        [global::ProtoBuf.ProtoEnum(Name = "GodUpLevelRes", Value = 270103)]
        GodUpLevelRes = 270103,
        [global::ProtoBuf.ProtoEnum(Name = "GodUpStarReq", Value = 270004)]
        GodUpStarReq = 270004,
        [global::ProtoBuf.ProtoEnum(Name = "GodUpStarRes", Value = 270104)]
        GodUpStarRes = 270104,
        /// <summary>
        /// GodAttributeRes 270105 has no Req at 270005. GodSkillUp is 270006/270106, and
        /// GodPosInfoRemoveRes 270107 is a single entry.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GodAttributeRes", Value = 270105)]
        GodAttributeRes = 270105,
        [global::ProtoBuf.ProtoEnum(Name = "GodSkillUpReq", Value = 270006)]
        GodSkillUpReq = 270006,
        [global::ProtoBuf.ProtoEnum(Name = "GodSkillUpRes", Value = 270106)]
        GodSkillUpRes = 270106,
        [global::ProtoBuf.ProtoEnum(Name = "GodPosInfoRemoveRes", Value = 270107)]
        GodPosInfoRemoveRes = 270107,
        /// <summary>
        /// WipeOutReq 280001 is the only member in the 280xxx range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "WipeOutReq", Value = 280001)]
        WipeOutReq = 280001,

        /// <summary>
        /// Login_ReqTokenLogin 301001 and Login_ReqGameList 301002 have their Res partners 100
        /// above, at 301101 and 301102.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "Login_ReqTokenLogin", Value = 301001)]
        Login_ReqTokenLogin = 301001,
        [global::ProtoBuf.ProtoEnum(Name = "Login_ResTokenLogin", Value = 301101)]
        Login_ResTokenLogin = 301101,
        [global::ProtoBuf.ProtoEnum(Name = "Login_ReqGameList", Value = 301002)]
        Login_ReqGameList = 301002,
        [global::ProtoBuf.ProtoEnum(Name = "Login_ResGameList", Value = 301102)]
        Login_ResGameList = 301102,
        /// <summary>
        /// Login_ReqChangeGame 301003 is a single entry. Login_ReqLoginOutGame 301004 and
        /// Login_ResLoginOutGame 301006 are two apart, with ReqBackPerson 301005 between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "Login_ReqChangeGame", Value = 301003)]
        Login_ReqChangeGame = 301003,
        [global::ProtoBuf.ProtoEnum(Name = "Login_ReqLoginOutGame", Value = 301004)]
        Login_ReqLoginOutGame = 301004,
        [global::ProtoBuf.ProtoEnum(Name = "ReqBackPerson", Value = 301005)]
        ReqBackPerson = 301005,
        [global::ProtoBuf.ProtoEnum(Name = "Login_ResLoginOutGame", Value = 301006)]
        Login_ResLoginOutGame = 301006,
        /// <summary>
        /// ReqRegisterUser through ResRetrievePassword fill 301007 to 301014 as four odd Req, even
        /// Res pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqRegisterUser", Value = 301007)]
        ReqRegisterUser = 301007,
        [global::ProtoBuf.ProtoEnum(Name = "ResRegisterUser", Value = 301008)]
        ResRegisterUser = 301008,
        [global::ProtoBuf.ProtoEnum(Name = "ReqSendVerificationCode", Value = 301009)]
        ReqSendVerificationCode = 301009,
        [global::ProtoBuf.ProtoEnum(Name = "ResSendVerificationCode", Value = 301010)]
        ResSendVerificationCode = 301010,
        [global::ProtoBuf.ProtoEnum(Name = "ReqRandomUserName", Value = 301011)]
        ReqRandomUserName = 301011,
        [global::ProtoBuf.ProtoEnum(Name = "ResRandomUserName", Value = 301012)]
        ResRandomUserName = 301012,
        [global::ProtoBuf.ProtoEnum(Name = "ReqRetrievePassword", Value = 301013)]
        ReqRetrievePassword = 301013,
        [global::ProtoBuf.ProtoEnum(Name = "ResRetrievePassword", Value = 301014)]
        ResRetrievePassword = 301014,

        /// <summary>
        /// Arena match ids run from 502001 to 502010 with odd Req and even Res: ArenaMatch
        /// 502001/502002 and ArenaCancelMatch 502003/502004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ArenaMatchReq", Value = 502001)]
        ArenaMatchReq = 502001,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaMatchRes", Value = 502002)]
        ArenaMatchRes = 502002,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaCancelMatchReq", Value = 502003)]
        ArenaCancelMatchReq = 502003,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaCancelMatchRes", Value = 502004)]
        ArenaCancelMatchRes = 502004,
        /// <summary>
        /// ArenaMatchSuccessRes 502006 leaves 502005 unassigned. Prepare confirm and prepare cancel
        /// are 502007/502008 and 502009/502010.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ArenaMatchSuccessRes", Value = 502006)]
        ArenaMatchSuccessRes = 502006,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaPrepareConfirmReq", Value = 502007)]
        ArenaPrepareConfirmReq = 502007,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaPrepareConfirmRes", Value = 502008)]
        ArenaPrepareConfirmRes = 502008,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaPrepareCancelReq", Value = 502009)]
        ArenaPrepareCancelReq = 502009,
        [global::ProtoBuf.ProtoEnum(Name = "ArenaPrepareCancelRes", Value = 502010)]
        ArenaPrepareCancelRes = 502010,

        /// <summary>
        /// BillingOrderReq 600001 is the only member in the 600xxx range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BillingOrderReq", Value = 600001)]
        BillingOrderReq = 600001,

        /// <summary>
        /// ReqRanking 700001 and ResRanking 700002 are one apart. ResEquipRanking 700003,
        /// ResGuildRanking 700004 and ResPetRanking 700005 follow as Res-only values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqRanking", Value = 700001)]
        ReqRanking = 700001,
        [global::ProtoBuf.ProtoEnum(Name = "ResRanking", Value = 700002)]
        ResRanking = 700002,
        [global::ProtoBuf.ProtoEnum(Name = "ResEquipRanking", Value = 700003)]
        ResEquipRanking = 700003,
        [global::ProtoBuf.ProtoEnum(Name = "ResGuildRanking", Value = 700004)]
        ResGuildRanking = 700004,
        [global::ProtoBuf.ProtoEnum(Name = "ResPetRanking", Value = 700005)]
        ResPetRanking = 700005,
        /// <summary>
        /// ReqRankingAward 700007/ResRankingAward 700008 and ReqOpenServiceRanking
        /// 700009/ResOpenServiceRanking 700010 are odd-even pairs. No member has 700006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReqRankingAward", Value = 700007)]
        ReqRankingAward = 700007,
        [global::ProtoBuf.ProtoEnum(Name = "ResRankingAward", Value = 700008)]
        ResRankingAward = 700008,
        [global::ProtoBuf.ProtoEnum(Name = "ReqOpenServiceRanking", Value = 700009)]
        ReqOpenServiceRanking = 700009,
        [global::ProtoBuf.ProtoEnum(Name = "ResOpenServiceRanking", Value = 700010)]
        ResOpenServiceRanking = 700010,
        /// <summary>
        /// Lifeskills ids from 900001 to 900009 have no gaps. Collect 900001/900002 is a pair and
        /// LifeskillsUpReq 900003 is single. Synthesis 900004/900005 and shop 900006/900007 are
        /// even Req, odd Res pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsCollectReq", Value = 900001)]
        LifeskillsCollectReq = 900001,
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsCollectRes", Value = 900002)]
        LifeskillsCollectRes = 900002,
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsUpReq", Value = 900003)]
        LifeskillsUpReq = 900003,
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsSynthesisReq", Value = 900004)]
        LifeskillsSynthesisReq = 900004,
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsSynthesisRes", Value = 900005)]
        LifeskillsSynthesisRes = 900005,
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsShopReq", Value = 900006)]
        LifeskillsShopReq = 900006,
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsShopRes", Value = 900007)]
        LifeskillsShopRes = 900007,
        /// <summary>
        /// LifeskillsShopPurcReq 900008 and LifeskillsSingleRes 900009 are single entries. 900009
        /// is the highest six-digit value in the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsShopPurcReq", Value = 900008)]
        LifeskillsShopPurcReq = 900008,
        [global::ProtoBuf.ProtoEnum(Name = "LifeskillsSingleRes", Value = 900009)]
        LifeskillsSingleRes = 900009,
        /// <summary>
        /// The achieve-title ids 120001 to 120005 are declared after 900009, but by value they fall
        /// between ReadAgreement 110010 and MentorgReq 130001. Code that walks Enum.GetValues sees
        /// them in value order, not in this declaration order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "AchieveTitleListReq", Value = 120001)]
        AchieveTitleListReq = 120001,
        [global::ProtoBuf.ProtoEnum(Name = "AchieveTitleListRes", Value = 120002)]
        AchieveTitleListRes = 120002,
        /// <summary>
        /// TitleTake 120003/120004 is a pair one apart, after the list pair 120001/120002.
        /// AchieveTitleSingleRes 120005 is a single entry.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TitleTakeReq", Value = 120003)]
        TitleTakeReq = 120003,
        [global::ProtoBuf.ProtoEnum(Name = "TitleTakeRes", Value = 120004)]
        TitleTakeRes = 120004,
        [global::ProtoBuf.ProtoEnum(Name = "AchieveTitleSingleRes", Value = 120005)]
        AchieveTitleSingleRes = 120005,

        /// <summary>
        /// Mentorg ids use each value from 130001 to 130018 once. MentorgReq 130001 and MentorgRes
        /// 130002 are one apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MentorgReq", Value = 130001)]
        MentorgReq = 130001,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgRes", Value = 130002)]
        MentorgRes = 130002,
        /// <summary>
        /// MentorgRegisterReq 130003 has no Res. MentorgContactCheck puts the even Req 130004 with
        /// the odd Res 130005.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MentorgRegisterReq", Value = 130003)]
        MentorgRegisterReq = 130003,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgContactCheckReq", Value = 130004)]
        MentorgContactCheckReq = 130004,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgContactCheckRes", Value = 130005)]
        MentorgContactCheckRes = 130005,
        /// <summary>
        /// MentorgUpdateReq 130006 and MentorgUpdateRes 130012 are six apart, with the apprentice
        /// ids 130007 to 130011 between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MentorgUpdateReq", Value = 130006)]
        MentorgUpdateReq = 130006,
        /// <summary>
        /// Values 130007 to 130011 hold four Req names and one Res, MentorgApprenticeNoticeRes
        /// 130008, so they form no adjacent pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MentorgApprenticeReq", Value = 130007)]
        MentorgApprenticeReq = 130007,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgApprenticeNoticeRes", Value = 130008)]
        MentorgApprenticeNoticeRes = 130008,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgConfirmApprenticeReq", Value = 130009)]
        MentorgConfirmApprenticeReq = 130009,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgDisengagementReq", Value = 130010)]
        MentorgDisengagementReq = 130010,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgApprenticeshipReq", Value = 130011)]
        MentorgApprenticeshipReq = 130011,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgUpdateRes", Value = 130012)]
        MentorgUpdateRes = 130012,
        /// <summary>
        /// MentorgCall 130013/130014 and MentorgCommitMotto 130015/130016 are odd Req, even Res
        /// pairs. MentorgApprenticeCloseRes 130017 and MentorgAutoReq 130018 are single entries.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "MentorgCallReq", Value = 130013)]
        MentorgCallReq = 130013,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgCallRes", Value = 130014)]
        MentorgCallRes = 130014,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgCommitMottoReq", Value = 130015)]
        MentorgCommitMottoReq = 130015,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgCommitMottoRes", Value = 130016)]
        MentorgCommitMottoRes = 130016,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgApprenticeCloseRes", Value = 130017)]
        MentorgApprenticeCloseRes = 130017,
        [global::ProtoBuf.ProtoEnum(Name = "MentorgAutoReq", Value = 130018)]
        MentorgAutoReq = 130018,
        /// <summary>
        /// Billingsr ids run from 140001 to 140015, with no member at 140013. The first pairs are
        /// odd Req, even Res: 140001/140002 and BillingsrCreadOrder 140003/140004.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrReq", Value = 140001)]
        BillingsrReq = 140001,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrRes", Value = 140002)]
        BillingsrRes = 140002,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrCreadOrderReq", Value = 140003)]
        BillingsrCreadOrderReq = 140003,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrCreadOrderRes", Value = 140004)]
        BillingsrCreadOrderRes = 140004,
        /// <summary>
        /// BillingsrSuccessfulIngotRes 140005 is a single entry, so the next pairs start on even
        /// Req values: order status 140006/140007, GetRechargeData 140008/140009 and order status
        /// server 140010/140011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrSuccessfulIngotRes", Value = 140005)]
        BillingsrSuccessfulIngotRes = 140005,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrOrderStatusReq", Value = 140006)]
        BillingsrOrderStatusReq = 140006,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrOrderStatusRes", Value = 140007)]
        BillingsrOrderStatusRes = 140007,
        [global::ProtoBuf.ProtoEnum(Name = "GetRechargeDataReq", Value = 140008)]
        GetRechargeDataReq = 140008,
        [global::ProtoBuf.ProtoEnum(Name = "GetRechargeDataRes", Value = 140009)]
        GetRechargeDataRes = 140009,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrOrderStatusServerReq", Value = 140010)]
        BillingsrOrderStatusServerReq = 140010,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrOrderStatusServerRes", Value = 140011)]
        BillingsrOrderStatusServerRes = 140011,
        /// <summary>
        /// BillingsrDisReq 140012, BillingsrStatusUpdateReq 140014 and BillingsrPayCallbackReq
        /// 140015 are Req names with no Res in this enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrDisReq", Value = 140012)]
        BillingsrDisReq = 140012,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrStatusUpdateReq", Value = 140014)]
        BillingsrStatusUpdateReq = 140014,
        [global::ProtoBuf.ProtoEnum(Name = "BillingsrPayCallbackReq", Value = 140015)]
        BillingsrPayCallbackReq = 140015,
        /// <summary>
        /// The 150xxx ids use each value from 150001 to 150041 once. RechargeVip is 150001/150002,
        /// and RechargeVipPackageReq 150003 is a single entry.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "RechargeVipReq", Value = 150001)]
        RechargeVipReq = 150001,
        [global::ProtoBuf.ProtoEnum(Name = "RechargeVipRes", Value = 150002)]
        RechargeVipRes = 150002,
        [global::ProtoBuf.ProtoEnum(Name = "RechargeVipPackageReq", Value = 150003)]
        RechargeVipPackageReq = 150003,
        /// <summary>
        /// FirstCharge has the same shape at 150004 to 150006: a Req, a Res one above it, and a
        /// package Req.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "FirstChargeReq", Value = 150004)]
        FirstChargeReq = 150004,
        [global::ProtoBuf.ProtoEnum(Name = "FirstChargeRes", Value = 150005)]
        FirstChargeRes = 150005,
        [global::ProtoBuf.ProtoEnum(Name = "FirstChargePackageReq", Value = 150006)]
        FirstChargePackageReq = 150006,
        /// <summary>
        /// AttendanceListRes 150007 comes before AttendanceReq 150008. VipReq 150009/VipRes 150010
        /// is a pair, and VipOpeningReq 150011 and VipPackageReq 150012 are single Req names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "AttendanceListRes", Value = 150007)]
        AttendanceListRes = 150007,
        [global::ProtoBuf.ProtoEnum(Name = "AttendanceReq", Value = 150008)]
        AttendanceReq = 150008,
        [global::ProtoBuf.ProtoEnum(Name = "VipReq", Value = 150009)]
        VipReq = 150009,
        [global::ProtoBuf.ProtoEnum(Name = "VipRes", Value = 150010)]
        VipRes = 150010,
        [global::ProtoBuf.ProtoEnum(Name = "VipOpeningReq", Value = 150011)]
        VipOpeningReq = 150011,
        [global::ProtoBuf.ProtoEnum(Name = "VipPackageReq", Value = 150012)]
        VipPackageReq = 150012,
        /// <summary>
        /// OperateActivity takes 150013 to 150017: Req 150013, Res 150014, package Req 150015, then
        /// OperateActivityOneRes 150016 before OperateActivityOneReq 150017, so in that last pair
        /// the Res is lower.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "OperateActivityReq", Value = 150013)]
        OperateActivityReq = 150013,
        [global::ProtoBuf.ProtoEnum(Name = "OperateActivityRes", Value = 150014)]
        OperateActivityRes = 150014,
        [global::ProtoBuf.ProtoEnum(Name = "OperateActivityPackageReq", Value = 150015)]
        OperateActivityPackageReq = 150015,
        [global::ProtoBuf.ProtoEnum(Name = "OperateActivityOneRes", Value = 150016)]
        OperateActivityOneRes = 150016,
        [global::ProtoBuf.ProtoEnum(Name = "OperateActivityOneReq", Value = 150017)]
        OperateActivityOneReq = 150017,
        /// <summary>
        /// LuckDraw 150018/150019 and Share 150020/150021 are even Req, odd Res pairs.
        /// ResOpenService 150022 is a single entry.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "LuckDrawReq", Value = 150018)]
        LuckDrawReq = 150018,
        [global::ProtoBuf.ProtoEnum(Name = "LuckDrawRes", Value = 150019)]
        LuckDrawRes = 150019,
        [global::ProtoBuf.ProtoEnum(Name = "ReqShare", Value = 150020)]
        ReqShare = 150020,
        [global::ProtoBuf.ProtoEnum(Name = "ResShare", Value = 150021)]
        ResShare = 150021,
        [global::ProtoBuf.ProtoEnum(Name = "ResOpenService", Value = 150022)]
        ResOpenService = 150022,
        /// <summary>
        /// AwardDouble list, reset and award-get fill 150023 to 150028 as odd Req, even Res pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "AwardDoubleListReq", Value = 150023)]
        AwardDoubleListReq = 150023,
        [global::ProtoBuf.ProtoEnum(Name = "AwardDoubleListRes", Value = 150024)]
        AwardDoubleListRes = 150024,
        [global::ProtoBuf.ProtoEnum(Name = "AwardDoubleResetReq", Value = 150025)]
        AwardDoubleResetReq = 150025,
        [global::ProtoBuf.ProtoEnum(Name = "AwardDoubleResetRes", Value = 150026)]
        AwardDoubleResetRes = 150026,
        [global::ProtoBuf.ProtoEnum(Name = "AwardDoubleAwardGetReq", Value = 150027)]
        AwardDoubleAwardGetReq = 150027,
        [global::ProtoBuf.ProtoEnum(Name = "AwardDoubleAwardGetRes", Value = 150028)]
        AwardDoubleAwardGetRes = 150028,
        /// <summary>
        /// OperateActivityRemoveRes 150029 is a single entry. QualificationEnquiry 150030/150031 is
        /// an even Req, odd Res pair, and PublicSurveyRewardReq 150032 is single.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "OperateActivityRemoveRes", Value = 150029)]
        OperateActivityRemoveRes = 150029,
        [global::ProtoBuf.ProtoEnum(Name = "QualificationEnquiryReq", Value = 150030)]
        QualificationEnquiryReq = 150030,
        [global::ProtoBuf.ProtoEnum(Name = "QualificationEnquiryRes", Value = 150031)]
        QualificationEnquiryRes = 150031,
        [global::ProtoBuf.ProtoEnum(Name = "PublicSurveyRewardReq", Value = 150032)]
        PublicSurveyRewardReq = 150032,
        /// <summary>
        /// OpenPrivilegeRes 150033, OpenGuildChallengeRes 150034 and OpenPrivilegeTimeRes 150035
        /// are three Res-only values in a row.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "OpenPrivilegeRes", Value = 150033)]
        OpenPrivilegeRes = 150033,
        [global::ProtoBuf.ProtoEnum(Name = "OpenGuildChallengeRes", Value = 150034)]
        OpenGuildChallengeRes = 150034,
        [global::ProtoBuf.ProtoEnum(Name = "OpenPrivilegeTimeRes", Value = 150035)]
        OpenPrivilegeTimeRes = 150035,
        /// <summary>
        /// In 150036 to 150041, LuckTurntableDraw 150037/150038 is the only Req/Res pair. The other
        /// four are single Req names, and 150041 is the highest value in this block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "KuangHuanDaLeGouBuyReq", Value = 150036)]
        KuangHuanDaLeGouBuyReq = 150036,
        [global::ProtoBuf.ProtoEnum(Name = "LuckTurntableDrawReq", Value = 150037)]
        LuckTurntableDrawReq = 150037,
        [global::ProtoBuf.ProtoEnum(Name = "LuckTurntableDrawRes", Value = 150038)]
        LuckTurntableDrawRes = 150038,
        [global::ProtoBuf.ProtoEnum(Name = "FreeReturnBuyReq", Value = 150039)]
        FreeReturnBuyReq = 150039,
        [global::ProtoBuf.ProtoEnum(Name = "FestivalCollectChatExchangeReq", Value = 150040)]
        FestivalCollectChatExchangeReq = 150040,
        [global::ProtoBuf.ProtoEnum(Name = "FestivalPackageBuyReq", Value = 150041)]
        FestivalPackageBuyReq = 150041,
        /// <summary>
        /// GrowthCourse ids run from 160001 to 160006. The list 160001/160002 is a pair,
        /// GrowthCourseOneRes 160003 and GrowthCoursehaveReceivedRes 160004 are single, and receive
        /// is 160005/160006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "GrowthCourseListReq", Value = 160001)]
        GrowthCourseListReq = 160001,
        [global::ProtoBuf.ProtoEnum(Name = "GrowthCourseListRes", Value = 160002)]
        GrowthCourseListRes = 160002,
        [global::ProtoBuf.ProtoEnum(Name = "GrowthCourseOneRes", Value = 160003)]
        GrowthCourseOneRes = 160003,
        [global::ProtoBuf.ProtoEnum(Name = "GrowthCoursehaveReceivedRes", Value = 160004)]
        GrowthCoursehaveReceivedRes = 160004,
        [global::ProtoBuf.ProtoEnum(Name = "GrowthCourseReceiveReq", Value = 160005)]
        GrowthCourseReceiveReq = 160005,
        [global::ProtoBuf.ProtoEnum(Name = "GrowthCourseReceiveRes", Value = 160006)]
        GrowthCourseReceiveRes = 160006,
        /// <summary>
        /// integralReceiveReq 160007 and integralReceiveRes 160008 begin with a lowercase letter,
        /// and so do their ProtoEnum Name strings. Enum.Parse without ignoreCase needs that exact
        /// case.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "integralReceiveReq", Value = 160007)]
        integralReceiveReq = 160007,
        [global::ProtoBuf.ProtoEnum(Name = "integralReceiveRes", Value = 160008)]
        integralReceiveRes = 160008,
        /// <summary>
        /// AchievementList 170001/170002 is a pair, and AchievementGetReq 170003 is a single entry.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "AchievementListReq", Value = 170001)]
        AchievementListReq = 170001,
        [global::ProtoBuf.ProtoEnum(Name = "AchievementListRes", Value = 170002)]
        AchievementListRes = 170002,
        [global::ProtoBuf.ProtoEnum(Name = "AchievementGetReq", Value = 170003)]
        AchievementGetReq = 170003,
        /// <summary>
        /// XianwuToken ids run from 180001 to 180009: list 180001/180002, XianwuTokenOneRes 180003,
        /// task list 180004/180005, then XianwuTokenTaskOneRes 180006.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenListReq", Value = 180001)]
        XianwuTokenListReq = 180001,
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenListRes", Value = 180002)]
        XianwuTokenListRes = 180002,
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenOneRes", Value = 180003)]
        XianwuTokenOneRes = 180003,
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenTaskListReq", Value = 180004)]
        XianwuTokenTaskListReq = 180004,
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenTaskListRes", Value = 180005)]
        XianwuTokenTaskListRes = 180005,
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenTaskOneRes", Value = 180006)]
        XianwuTokenTaskOneRes = 180006,
        /// <summary>
        /// XianwuTokenReceiveReq 180007, XianwuTokenOpenRes 180008 and XianwuTokenLevelBuyReq
        /// 180009 are single entries.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenReceiveReq", Value = 180007)]
        XianwuTokenReceiveReq = 180007,
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenOpenRes", Value = 180008)]
        XianwuTokenOpenRes = 180008,
        [global::ProtoBuf.ProtoEnum(Name = "XianwuTokenLevelBuyReq", Value = 180009)]
        XianwuTokenLevelBuyReq = 180009,
        /// <summary>
        /// TriggerPacks takes 190001 to 190003: a list pair one apart and a single
        /// TriggerPacksOneRes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "TriggerPacksListReq", Value = 190001)]
        TriggerPacksListReq = 190001,
        [global::ProtoBuf.ProtoEnum(Name = "TriggerPacksListRes", Value = 190002)]
        TriggerPacksListRes = 190002,
        [global::ProtoBuf.ProtoEnum(Name = "TriggerPacksOneRes", Value = 190003)]
        TriggerPacksOneRes = 190003,
        /// <summary>
        /// OffLineRetrieveRes 200001 is the only Res among 200001 to 200004, and the three Req
        /// names after it have no Res. These values sit below the 201xxx block even though they are
        /// declared near the end.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "OffLineRetrieveRes", Value = 200001)]
        OffLineRetrieveRes = 200001,
        [global::ProtoBuf.ProtoEnum(Name = "OffLineRetrieveExpReq", Value = 200002)]
        OffLineRetrieveExpReq = 200002,
        [global::ProtoBuf.ProtoEnum(Name = "OffLineRetrieveRewardReq", Value = 200003)]
        OffLineRetrieveRewardReq = 200003,
        [global::ProtoBuf.ProtoEnum(Name = "OffLineRetrieveRewardAllReq", Value = 200004)]
        OffLineRetrieveRewardAllReq = 200004,
        /// <summary>
        /// Worship ids run from 300001 to 300010, just below the login block at 301001.
        /// WorshipLuckDrawReq 300005 and WorshipLuckDrawRes 300007 are two apart, with
        /// WorshipRewardReq 300006 between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "WorshipInActionRes", Value = 300001)]
        WorshipInActionRes = 300001,
        [global::ProtoBuf.ProtoEnum(Name = "WorshipEnterReq", Value = 300002)]
        WorshipEnterReq = 300002,
        [global::ProtoBuf.ProtoEnum(Name = "WorshipExitReq", Value = 300003)]
        WorshipExitReq = 300003,
        [global::ProtoBuf.ProtoEnum(Name = "WorshipReq", Value = 300004)]
        WorshipReq = 300004,
        [global::ProtoBuf.ProtoEnum(Name = "WorshipLuckDrawReq", Value = 300005)]
        WorshipLuckDrawReq = 300005,
        [global::ProtoBuf.ProtoEnum(Name = "WorshipRewardReq", Value = 300006)]
        WorshipRewardReq = 300006,
        [global::ProtoBuf.ProtoEnum(Name = "WorshipLuckDrawRes", Value = 300007)]
        WorshipLuckDrawRes = 300007,
        /// <summary>
        /// WorshipCollectionWelfareReq 300008, WorshipModifyWelfareReq 300009 and WorshipOpenRes
        /// 300010 are single entries.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "WorshipCollectionWelfareReq", Value = 300008)]
        WorshipCollectionWelfareReq = 300008,
        [global::ProtoBuf.ProtoEnum(Name = "WorshipModifyWelfareReq", Value = 300009)]
        WorshipModifyWelfareReq = 300009,
        [global::ProtoBuf.ProtoEnum(Name = "WorshipOpenRes", Value = 300010)]
        WorshipOpenRes = 300010,
        /// <summary>
        /// XiuXianBigBattle ids give four Req names 310001 to 310004 and one Res,
        /// XiuXianBigBattleListRes, 310005. So the list Req and its Res are four apart.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XiuXianBigBattleListReq", Value = 310001)]
        XiuXianBigBattleListReq = 310001,
        [global::ProtoBuf.ProtoEnum(Name = "XiuXianBigBattleTargetReq", Value = 310002)]
        XiuXianBigBattleTargetReq = 310002,
        [global::ProtoBuf.ProtoEnum(Name = "XiuXianBigBattleRewardReq", Value = 310003)]
        XiuXianBigBattleRewardReq = 310003,
        [global::ProtoBuf.ProtoEnum(Name = "XiuXianBigBattleExchangeReq", Value = 310004)]
        XiuXianBigBattleExchangeReq = 310004,
        /// <summary>
        /// This is the last member, so it has no trailing comma, and a member added after it needs
        /// one added here. 310005 is not the highest value in the enum, so a new id has to be
        /// checked against every block, not just this one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "XiuXianBigBattleListRes", Value = 310005)]
        XiuXianBigBattleListRes = 310005
    }
}
