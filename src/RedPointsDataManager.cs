/*
 * Keeps red point state for many features. Init builds core, one RedPoint handler per
 * TrackPointType, and Dispose clears it. Server data arrives through UpdateData, which replaces
 * the listed types in bulk and fetches the RedPointLocalInit instance on its first call, and
 * through UpdateSingleData, which replaces one type and raises UpdateRedCheck. Client-side results
 * are stored separately in RedData through AddData. GetEnumMask and IsSelectEventType pack RedType
 * values into a BigInteger bit set keyed by each value's position in the enum.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using ProtoBuf;
using ProtoMessage;
using UI;
using UnityEngine;
using Util;
using Util.SingleInstance;
//红点
public class RedPointsDataManager : BaseManager<RedPointsDataManager>
{
    //手动检查红点
    public class Red
    {
        public RedType type;
        public string key;

        /// <summary>
        /// key is optional, so a Red can be built from its type alone.
        /// </summary>
        public Red(RedType type, string key = "")
        {
            this.type = type;
            this.key = key;
        }
    }
    /// <summary>
    /// Static, so its handlers are shared by every instance; raised with the changed type by both
    /// UpdateSingleData and DispatchUpdateRedCheck.
    /// </summary>
    public static event Action<TrackPointType> UpdateRedCheck;
    /// <summary>
    /// Latest server TrackPointInfo lists per type; GetRedInfo reads it and returns null for a type
    /// never received.
    /// </summary>
    private Dictionary<TrackPointType, List<TrackPointInfo>> msg = new Dictionary<TrackPointType, List<TrackPointInfo>>();
    /// <summary>
    /// Guards the one-time RedPointLocalInit request in UpdateData.
    /// </summary>
    public bool isFirst = false;
    /// <summary>
    /// Null until Init runs; Dispose empties it but keeps the dictionary object.
    /// </summary>
    public Dictionary<TrackPointType, RedPoint> core;

    /// <summary>
    /// Client-computed Red lists per type, written by AddData and kept apart from the server data
    /// in msg.
    /// </summary>
    public Dictionary<TrackPointType, List<Red>> RedData = new Dictionary<TrackPointType, List<Red>>();
    
    public override void Init()
    {
        core = new Dictionary<TrackPointType, RedPoint>()
        {
            {TrackPointType.Realm_Breakthrough, new Realm_Red()},
            {TrackPointType.Realm_Entry, new Realm_Red()},
            {TrackPointType.Xiuzhen, new Xiuzhen_Red()},
            {TrackPointType.ExpertJob, new Secondary_Red()},
            {TrackPointType.Accomplishment, new Achievement_Red()},
            {TrackPointType.TitleName, new Title_Red()},
            {TrackPointType.Formally, new Mentor_Red()},
            {TrackPointType.C_Equip_Intensify, new Equip_Intensify_Red()},
            {TrackPointType.C_Equip_Wash, new Equip_Wash_Red()},
            {TrackPointType.C_Equip_Recast, new Equip_Recast_Red()},
            {TrackPointType.C_Equip_Stone, new Equip_Stone_Red()},
            {TrackPointType.C_Equip_Refine, new Equip_Refine_Red()},
			{TrackPointType.C_Equip_Polish,new Equip_Polish_Red()},
            {TrackPointType.Email, new Email_Red()},
            {TrackPointType.Friend_Apply, new Friend_Red()},
            {TrackPointType.C_Login_Gift, new Login_Gift_Red()},
            {TrackPointType.C_Operator_Activity, new Operator_Activity_Red()},
            {TrackPointType.First_Gift, new First_Gift_Red()},
            {TrackPointType.C_Pet_Main, new Pet_New_Red()},
            {TrackPointType.C_Pet_Wash, new Pet_Wash_Red()},
            {TrackPointType.C_Pet_Recruit, new Pet_Recruit_Red()},
            {TrackPointType.C_Pet_Explore, new Pet_Explore_Red()},
            {TrackPointType.Pet_Artifact, new Pet_Artifact_Red()},
            {TrackPointType.C_Sign, new Sign_Red()},
            {TrackPointType.C_SevenDays_Practice, new SevenDays_Growth_Red()},
            {TrackPointType.C_Activty, new Activity_Red()},
            {TrackPointType.C_EightDiagrams, new EightDiagrams_Red()},
            {TrackPointType.C_Skill, new Skill_Red()},
            {TrackPointType.C_Talent, new Talent_Red()},
            {TrackPointType.Repair_ExtractAnima, new XiuYuan_Get_Red()},
            {TrackPointType.Repair_Inject, new XiuYuan_Inject_Red()},
            {TrackPointType.Repair_UpSteps, new XiuYuan_Up_Red()},
            {TrackPointType.Repair_SolubleYuan, new XiuYuan_Melt_Red()},
            {TrackPointType.C_Team_Apply, new Team_Red()},
            {TrackPointType.C_Guild_Apply, new Guild_Red()},
            {TrackPointType.LianXianLu, new LianXianLu_Red()},
            { TrackPointType.C_Fashion, new Fashion_Red()},
			{TrackPointType.C_Player_Equip, new Player_Equip_Red()},
            {TrackPointType.C_Auto_play, new AutoPlay_Red()},
            {TrackPointType.C_Welfare, new Welfare_Red()},
            {TrackPointType.C_RushServe, new RushServe_Red()},
            {TrackPointType.XianWu, new XianWu_Red()},
            {TrackPointType.HeadFrame, new HeadBorder_Red()},
            {TrackPointType.DoubleWelfare, new DoubleWelfare_Red()},
            {TrackPointType.MonthCard, new MonthCard_Red()},
            {TrackPointType.C_DailyRecharge, new DailyRecharge_Red()},
            {TrackPointType.C_FaBaoTransform, new FaBaoTransform_Red()},
            {TrackPointType.C_FaBaoLevelUp, new FaBaoLevelUp_Red()},
            {TrackPointType.C_FaBaoStarUp, new FaBaoStarUp_Red()},
            {TrackPointType.C_OnlineAward, new OnlineAward_Red()},
            {TrackPointType.C_EncounterGift, new EncounterGift_Red()},
            { TrackPointType.C_AwardBack, new AwardBack_Red()},
            {TrackPointType.C_FashionPhantom, new FashionPhantom_Red() },
        };
    }

    //获取枚举或屏蔽
    public BigInteger GetEnumMask(params RedType[] arr)
    {
        // Bit positions come from the declaration order of RedType names, not their numeric
        // values: if the names were declared A, B, C, passing A and C sets bits 0 and 2, giving 5.
        // An empty argument list gives 0, and a repeated value sets the same bit again.
        string[] tmpNames = Enum.GetNames(typeof(RedType));
        List<int> tmpIdx = new List<int>();

        foreach (var r in arr)
        {
            for (int i = 0; i < tmpNames.Length; i++)
            {
                if (tmpNames[i] == r.ToString())
                {
                    tmpIdx.Add(i);
                    break;
                }
            }
        }
        BigInteger mask = 0;
        foreach (var temp in tmpIdx)
        {
            // BigInteger lets the mask hold more than 64 enum names.
            mask |= (BigInteger.One << temp);
        }
        return mask;
    }

    /// <summary>
    /// idx must be the same declaration-order position that GetEnumMask uses; the result is true
    /// only when that bit is set in mask.
    /// </summary>
    public bool IsSelectEventType(int idx, BigInteger mask)
    {
        BigInteger t = BigInteger.One << idx;
        if ((mask & t) == t)
        {
            return true;
        }
        return false;
    }
   
    public override void Dispose()
    {
        core.Clear();
    }


    public List<TrackPointInfo> GetRedInfo(TrackPointType type)
    {
        List<TrackPointInfo> info = null;
        msg.TryGetValue(type, out info);
        return info;
    }

    public override void Free()
    {
        
    }

    public void UpdateData(ResTrackPointMessage mProtoObj)
    {
        foreach (var t in mProtoObj.list)
        {
            // The entry is added and then overwritten, so after the loop each listed type holds
            // exactly the message's list; types absent from the message keep their old lists.
            if (!msg.ContainsKey(t.type))
            {
                msg.Add(t.type, new List<TrackPointInfo>());
            }

            msg[t.type] = t.info;
        }

        // Only the first bulk update requests the RedPointLocalInit instance; later updates just
        // refresh msg.
        if (!isFirst)
        {
            BaseManager<RedPointLocalInit>.GetInstance();
            isFirst = true;
        }
    }

    public void AddData(TrackPointType type,List<Red> result)
    {
        // Any earlier list for the type is replaced by result itself.
        if (!RedData.ContainsKey(type))
        {
            RedData.Add(type, new List<Red>());
        }

        RedData[type] = result;
    }
    
    public void UpdateSingleData(ResUpdateTrackPointMessage mProtoObj)
    {
        // Only a type already present in msg is replaced; an unknown type stores nothing, yet
        // UpdateRedCheck is still raised below. The break right after the write leaves the loop
        // before enumeration resumes over the changed dictionary.
        foreach (var t in msg)
        {
            if (t.Key == mProtoObj.list.type)
            {
                msg[t.Key] = mProtoObj.list.info;
                break;
            }
        }

        if (UpdateRedCheck != null) UpdateRedCheck(mProtoObj.list.type);
    }

    /// <summary>
    /// Tells the server that the point with this id and definition ID was clicked; local data is
    /// not changed here.
    /// </summary>
    public void Click(long id,int defID,TrackPointType type)
    {
        var req = new ReqClickTrackPointEndMessage();
        req.id = id;
        req.modelID = defID;
        req.type = type;
        SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.ReqClickTrackPointEnd, req);
    }

    /// <summary>
    /// Raises UpdateRedCheck for type without touching msg or RedData.
    /// </summary>
    public void DispatchUpdateRedCheck(TrackPointType type)
    {
        if(UpdateRedCheck != null)UpdateRedCheck(type);
    }
}
