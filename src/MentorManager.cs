/*
 * Holds the client-side mentor state and sends every mentor request to the server over
 * TCPConnection. Each Send method builds one message from its arguments and sends it under its own
 * MID. OnMentorACK, OnCheckACK and OnShowMentorTips take replies, store data such as MessageData
 * or isMentor, and raise events or open panels. MentorListPanel reads mentorList by key 1 or 2,
 * and list rows share currentSelect to keep one highlight. The class also parses config strings
 * into rewards, question ids and an evaluation level.
 */
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Util.Network;
using System.Collections.Generic;
using System;
using Game;

public class MentorManager : BaseManager<MentorManager>
{
    /// <summary>
    /// Set true by SendMentorgApprenticeRequest and false by SendMentorgApprenticeshipRequest, then
    /// overwritten by OnShowMentorTips from the server notice.
    /// </summary>
    public bool isMentor = false;

    /// <summary>
    /// 从聊天过来置为 true
    /// </summary>
    public bool privateNav = false;
    
    /// <summary>
    /// item点击后会赋value
    /// </summary>
    public GameObject currentSelect;
    
    /// <summary>
    /// 最后一次接受到师徒信息
    /// </summary>
    public MentorgRespons MessageData { get; set; }

    /// <summary> key:1师父，2徒弟。 value是数据</summary>
    public Dictionary<int, List<Mentor>> mentorList = new Dictionary<int, List<Mentor>>();

    public GameObject waitLoading;

    public GameObject WaitLoading => waitLoading;

    public override void Init()
    {

    }

    public override void Dispose()
    {
        
    }

    public override void Free()
    {
       
    }

    public void SendMentorRequest()
    {
        MentorgRequest msg = new MentorgRequest();
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgReq, msg);
    }

    public void RegisterREQ(Sex_Type self,Sex_Type target,int type,string inputText)
    {
        MentorgRegisterRequest msg = new MentorgRegisterRequest();
        // Any type other than 1 is sent as 2.
        msg.type = type == 1 ? 1 : 2;
        msg.ownSex = self;
        msg.expectSex = target;
        msg.declaration = inputText;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgRegisterReq, msg);
    }

    public void SendMentorgContactCheckREQ(Mentor data, int type)
    {
        MentorgContactCheckRequest msg = new MentorgContactCheckRequest();
        msg.targetPlayerId = data.pid;
        msg.sex = (Sex_Type) data.sex;
        msg.type = type;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgContactCheckReq, msg);
    }
    
    public void SendMentorgUpdateREQ(int type, bool isRefresh = false)
    {
        MentorgUpdateRequest msg = new MentorgUpdateRequest();
        msg.type = type;
        msg.isRefresh = isRefresh;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgUpdateReq, msg);
    }
    
    public void SendMentorgApprenticeRequest(long id)
    {
        // The flag is set before sending, so it already reflects this request when the reply comes
        // back.
        this.isMentor = true;
        MentorgApprenticeRequest msg = new MentorgApprenticeRequest();
        msg.npcId = id;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgApprenticeReq, msg);
    }
    
    public void SendMentorgApprenticeshipRequest(long id)
    {
        this.isMentor = false;
        MentorgApprenticeshipRequest msg = new MentorgApprenticeshipRequest();
        msg.npcId = id;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgApprenticeshipReq, msg);
    }
    
    public void SendMentorgDisengagementRequest(int type)
    {
        MentorgDisengagementRequest msg = new MentorgDisengagementRequest();
        msg.type = type;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgDisengagementReq, msg);
    }
    
    public void SendMentorgAutoRequest(int type)
    {
        MentorgAutoRequest msg = new MentorgAutoRequest();
        msg.type = type;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgAutoReq, msg);
    }

    public void SendMentorgCallREQ(int type, long playerID, string content)
    {
        MentorgCallRequest msg = new MentorgCallRequest();
        msg.targetPlayerId = playerID;
        msg.type = type;
        msg.chats = content;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgCallReq, msg);
    }

    public void SendMentorgCommitMottoRequest(string motto)
    {
        MentorgCommitMottoRequest msg = new MentorgCommitMottoRequest();
        msg.motto = motto;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgCommitMottoReq, msg);
    }

    public void SendMentorgConfirmApprenticeRequest(bool isAgree,bool isMentor)
    {
        MentorgConfirmApprenticeRequest msg = new MentorgConfirmApprenticeRequest();
        msg.isAgree = isAgree;
        msg.isMentor = isMentor;
        SingleInstance<TCPConnection>.instance.Send(MID.MentorgConfirmApprenticeReq, msg);
    }

    /// <summary>
    /// 初始化，自动触发
    /// </summary>
    /// <param name="msg"></param>
    public void OnMentorACK(MentorgRespons msg)
    {
        // MentorMessageEditor reads this stored copy for the motto and writes to it, so it must be
        // set before that editor opens.
        MessageData = msg;
        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Mentor,msg);
    }
    
    public void OnCheckACK(MentorgContactCheckRespons msg)
    {
        // Marks that a private chat was opened from the mentor screen; CheckBackMentor uses up
        // this flag once.
        privateNav = true;
        BaseManager<FriendInfoManager>.instance.RequestCreateAPrivateChat(msg.targetPlayerId);
    }

    public List<Item> GetRewards(int type)
    {
        List<Item> rewards = new List<Item>();
        // Uses config 31 for type 0 and 32 for any other type, the same entry 31 that GetEvaluate
        // reads. Only the last '|' segment is used: ';'-separated entries of ',' fields, where
        // field 1 is a goods id and field 2 a count. A last segment 'x,1001,5;x,1002,1' gives 5 of
        // 1001 and 1 of 1002, and field 0 is ignored.
        string[] contents = SingleInstance<GlobalDefManager>.instance.GetDataByID(type == 0 ? 31 : 32).m_value
            .Split('|');
        string[] last = contents[contents.Length - 1].Split(';');
        foreach (string s in last)
        {
            string[] split = s.Split(',');
            Item item = new Item();
            // A non-numeric field makes int.Parse throw, and nothing here catches it.
            item.m_defInfo = SingleInstance<GoodsDefManager>.instance.GetDataByID(int.Parse(split[1]));
            item.number = int.Parse(split[2]);
            rewards.Add(item);
        }

        return rewards;
    }

    public List<int> GetQuestions(int type, int step)
    {
        List<int> question = new List<int>();
        // Group id comes from type and step: type 1, step 2 gives 100 + 101 + 2 = 203.
        int id = type * 100 + 101 + step;
        MentorRegisterDef defGroup = SingleInstance<MentorRegisterDefManager>.instance.GetDataByID(id);
        // The expected format 'first|a,b,c' gives [first, a, b, c]. A wrong number of '|' parts or
        // any non-integer logs and returns null, so callers must check for null.
        string[] contents = defGroup.m_question.Split('|');
        if (contents.Length != 2)
        {
            Debug.Log("field 'question' is format error in mentorRegister.xlsx");
            return null;
        }

        try
        {
            question.Add(int.Parse(contents[0]));
            contents = contents[1].Split(',');
            foreach (string s in contents)
            {
                question.Add(int.Parse(s));
            }
        }
        catch (Exception)
        {
            Debug.Log("field 'question' is format error in mentorRegister.xlsx");
            return null;
        }
        
        return question;
    }

    public void OnShowMentorTips(MentorgApprenticeNoticeRespons msg)
    {
        isMentor = msg.isMentor;
        UIMentorPanel.ShowRelationship(msg);
    }

    public bool HasListCache(int type)
    {
        // Counts as cached only when the key exists and its list is non-null and non-empty.
        return mentorList.ContainsKey(type) && mentorList[type] != null && mentorList[type].Count >0;
    }

    public bool CheckBackMentor()
    {
        // One-shot: the flag is cleared after the friend panel is shown with argument 4, so a
        // second call returns false.
        if (privateNav)
        {
            UIManager.Instance.ShowUI("ui_friend_panel", 4);
            privateNav = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 0 浅交
    /// 1 弟子
    /// 2 亲传
    /// </summary>
    /// <param name="evaluate"></param>
    /// <returns></returns>
    public int GetEvaluate(int evaluate)
    {
        // Reads thresholds from the '_'-prefixed fields of config 31, checking them from the last
        // one back. Values at or above the last give 2 and at or above the second-last give 1; any
        // lower value gives 0 once the third-last is reached. -1 is returned for anything else,
        // that is, when there are too few entries.
        string[] cons = SingleInstance<GlobalDefManager>.instance.GetDataByID(31).m_value.Split('|');
        // For '10_a|50_b|100_c', evaluate 120 returns 2 at i = 2 and 60 returns 1 at i = 1.
        // Evaluate 5 returns 0 at i = 0 without being compared with 10. With only two entries, 5
        // returns -1.
        for (int i = cons.Length-1; i >=0 ; i--)
        {
            string con = cons[i];
            string[] strs = con.Split('_');
            int value = int.Parse(strs[0]);
            if (evaluate >= value && i == cons.Length-1)
            {
                return 2;
            }
            if (evaluate >= value && i == cons.Length-2)
            {
                return 1;
            }
            if (i == cons.Length-3)
            {
                return 0;
            }
        }

        return -1;
    }

    
    public void CheckRedData()
    {
        // Each Formally track point whose valueB is true becomes one Mentor red entry. A null list
        // leaves the red data alone, but an empty result is still passed to AddData.
        List< ProtoMessage.TrackPointInfo> lst = BaseManager < RedPointsDataManager >.Instance.GetRedInfo(ProtoMessage.TrackPointType.Formally);

        if (lst == null)
            return;

        List<RedPointsDataManager.Red> redlst = new List< RedPointsDataManager.Red>();
        foreach(var item in lst)
        {
            if (item.valueB)
                redlst.Add(new RedPointsDataManager.Red(RedType.Mentor, string.Empty));
        }

        BaseManager < RedPointsDataManager >.Instance.AddData(ProtoMessage.TrackPointType.Formally, redlst);
    }
}
