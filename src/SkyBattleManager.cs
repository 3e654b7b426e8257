/*
 * Holds the sky battle state and turns config tables into reward lists for the UI. Assigning
 * SkyData raises the SkyBattleData event. GetRankRewardDatas builds one RankScoreReward per
 * score-award config row and overlays the claim statuses from SkyData.info, and UpdateRewardStatus
 * marks a claimed row. Both send methods transmit a request and then call a local method that
 * builds a response and applies it directly.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoMessage;
using UI;
using Game;
using Util;
using Util.SingleInstance;
using Util.Network;
using System;

public class SkyBattleManager :BaseManager<SkyBattleManager>
{
    /// <summary>
    /// One score-award row with its claim status; the constructor parses m_award as
    /// semicolon-separated entries of comma-separated fields, using field 1 as the item id and
    /// field 2 as the count, e.g. "1,1001,5;1,1002,2" gives 1001 x5 and 1002 x2.
    /// </summary>
    public class RankScoreReward
    {
        public BattleCurrencyIntegralAwardDef def;
        public int status;
        public List<RewardItem> rewards = new List<RewardItem>();
        public RankScoreReward(int id, int status)
        {
            def = SingleInstance<BattleCurrencyIntegralAwardDefManager>.Instance.GetDataByID(id);
            this.status = status;
            string[] itemreward = def.m_award.Split(';');
            if (itemreward.Length > 0)
            {
                for (int i = 0; i < itemreward.Length; i++)
                {
                    string[] items = itemreward[i].Split(',');
                    // Entries with fewer than three fields are skipped, and ids missing from the
                    // goods table are logged and skipped, so rewards may be shorter than the entry
                    // count.
                    if (items.Length > 2)
                    {
                        RewardItem reward;
                        reward = new RewardItem();
                        reward.m_id = int.Parse(items[1]);
                        GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(reward.m_id);
                        if(goodsDef == null)
                        {
                            Debug.LogError(String.Format("策划在battleCurrencyIntegralAward表的award字段配置的ItemID{0}在物品表找不到!!", reward.m_id));
                            continue;
                        }
                        reward.m_itemIcon = goodsDef.m_icon;
                        reward.m_quality = goodsDef.m_quality;
                        reward.m_name = goodsDef.m_name;
                        reward.m_num = int.Parse(items[2]);
                        rewards.Add(reward);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Filled by GetPreviewRewards and reused while non-empty.
    /// </summary>
    private List<Item> _PreviewRewards = new List<Item>();
    private List<SkyBattleManager.RankScoreReward> _RankRewardDatas = new List<RankScoreReward>();
    private TheVoidBattleResponse skyData;
    public TheVoidBattleResponse SkyData
    {
        get { return skyData; }
        // Every assignment raises SkyBattleData, even when the same response is set again.
        set
        {
            skyData = value;
            //通知到UI
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.SkyBattleData);
        }
    }
    public SkyBattleManager()
    {        
    }
    public override void Init()
    {
      
    }
    
    public override void Dispose()
    {
       
    }

    public override void Free()
    {
       
    }
    public void SendTheVoidBattleRequest()
    {
        TheVoidBattleRequest msg = new TheVoidBattleRequest();
        SingleInstance<TCPConnection>.Instance.Send(MID.TheVoidBattleReq, msg);
        // The state is applied right after sending, without waiting for a server message.
        TheVoidBattleACK();
    }
    public void SendTheVoidIntegralAwardGetRequest(int id)
    {
        TheVoidIntegralAwardGetRequest msg = new TheVoidIntegralAwardGetRequest();
        msg.configId = id;
        SingleInstance<TCPConnection>.Instance.Send(MID.TheVoidIntegralAwardGetReq, msg);
        TheVoidIntegralAwardGetResponseACK();
    }
    private void TheVoidBattleACK()
    {
        // Builds a response with selfStatus 2 and one IntegralInfo for config 3 with status 1, and
        // assigns it through SkyData so the event fires.
        TheVoidBattleResponse msg=new TheVoidBattleResponse();
        msg.selfStatus = 2;
        msg.info.Add(new IntegralInfo() { configId = 3 , status = 1});
        SkyData = msg;
    }
    private void TheVoidIntegralAwardGetResponseACK()
    {
        // Marks config 3 as claimed through UpdateRewardStatus.
        TheVoidIntegralAwardGetResponse response=new TheVoidIntegralAwardGetResponse();
        response.configId = 3;
        UpdateRewardStatus(response);
    }
    public List<Item> GetPreviewRewards()
    {
        // A non-empty list is returned as cached; if parsing yields nothing, the table is read
        // again on the next call.
        if (_PreviewRewards.Count > 0) return _PreviewRewards;
        BattleDef def = SingleInstance<BattleDefManager>.Instance.GetDataByID(501); 
        if(def != null)
        {
            // Same format as RankScoreReward's m_award: field 1 is the goods id and field 2 the
            // count.
            string[] items = def.m_show_awards.Split(';');
            if (items.Length > 0)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    string[] reward = items[i].Split(',');
                    if (reward.Length > 2)
                    {
                        Item item = new Item();
                        item.configID = int.Parse(reward[1]);
                        GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(item.configID);
                        if(goodsDef == null)
                        {
                            Debug.LogError(String.Format("策划在Battle表的show_awards字段配置的ItemID{0}在物品表找不到!!",item.configID));
                            continue;
                        }
                        item.m_defInfo = goodsDef;
                        item.number = int.Parse(reward[2]);
                        _PreviewRewards.Add(item);
                    }
                }
            }
        }

        return _PreviewRewards;
    }

    public List<SkyBattleManager.RankScoreReward> GetRankRewardDatas()
    {
        Dictionary<int, BattleCurrencyIntegralAwardDef> datas = SingleInstance<BattleCurrencyIntegralAwardDefManager>.Instance.data;
        // Rebuilt only when its size differs from the config table; missing ids are appended with
        // STATUE_TYPE_GET_NO and the list is then sorted by id, so existing rows keep their
        // status.
        if (_RankRewardDatas.Count != datas.Count)
        {
            int index = 0;
            foreach (var item in datas)
            {
                bool isExit = false;
                foreach (var data in _RankRewardDatas)
                {
                    if (data.def.m_id == item.Value.m_id)
                    {
                        isExit = true;
                        break;
                    }
                }
                if (!isExit)
                {
                    _RankRewardDatas.Add(new RankScoreReward(item.Value.m_id, (int)STATUE_TYPE.STATUE_TYPE_GET_NO));
                }
                index++;
            }
            _RankRewardDatas.Sort((x,y) => { return x.def.m_id.CompareTo(y.def.m_id); });
        }
        // SkyData must be set before this call, since its info list is read; each matching row
        // takes the server status, and ids not in the list are ignored.
        for(int i = 0; i < SkyData.info.Count; i++)
        {
            for (int j = 0; j < _RankRewardDatas.Count;j++)
            {
                if (_RankRewardDatas[j].def.m_id ==skyData.info[i].configId)
                {
                    _RankRewardDatas[j].status = SkyData.info[i].status;
                    break;
                }
            }
        }
        return _RankRewardDatas;
    }

    public void UpdateRewardStatus(TheVoidIntegralAwardGetResponse msg)
    {
        // Does nothing when the id is not in the list, including before GetRankRewardDatas has
        // built it.
        foreach (SkyBattleManager.RankScoreReward data in _RankRewardDatas)
        {
            if (data.def.m_id == msg.configId)
            {
                data.status = (int)STATUE_TYPE.STATUE_TYPE_GOT;
                break;
            }
        }
    }
}
