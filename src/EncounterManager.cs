/*
 * Keeps the client's list of trigger gift packs from the server, plus a per-pack "new" flag that
 * drives the gift red point. ReqTriggerPacksList sends request 190001. The full-list response then
 * replaces the packs and rebuilds the flags, and single-pack responses update or append one pack.
 * GetTriggerPacks joins each pack with its config row for the UI. The gift panel clears flags
 * through ChangePackReType, and CheckTriggerPack reports to RedPointsDataManager. Init must run
 * first because it creates both collections.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using ProtoMessage;
using UIFrameWork;
using Game;

//邂逅礼包管理类

public class EncounterManager : BaseManager<EncounterManager>
{
    private List<TriggerPacks> Packs;
    /// <summary>
    /// Keyed by pack modelId. The gift panel reads and clears it with Config.m_id of the config
    /// fetched for that modelId.
    /// </summary>
    private Dictionary<int, bool> RedTyep; //礼包的红点字典-bool true 为有new  第二个参数为配置表_id

    public EncounterManager()
    {

    }

    public override void Init()
    {
        Packs = new List<TriggerPacks>();
        RedTyep = new Dictionary<int, bool>();
    }

    public override void Dispose()
    {

    }

    public override void Free()
    {
       
    }

    //请求礼包列表
    public void ReqTriggerPacksList()
    {
        TriggerPacksListRequest req = new TriggerPacksListRequest();
        TCPConnection.instance.Send(190001, req);
    }

    //进入游戏 返回礼包列表
    public void ReceiveTriggerPacksList(TriggerPacksListResponse _Data)
    {
        Packs = _Data.triggerPacksList;
        Dictionary<int, bool> temp = new Dictionary<int, bool>();
        for (int i = 0; i < Packs.Count; i++)
        {
            // The flags are rebuilt from scratch. A known modelId keeps its flag, a new one starts
            // as true, and flags for packs no longer listed are dropped. Each modelId must occur
            // once, because Add throws on a duplicate key.
            temp.Add(Packs[i].modelId, RedTyep.ContainsKey(Packs[i].modelId) ? RedTyep[Packs[i].modelId] : true);
        }
        RedTyep = temp;
    }

    //返回单个礼包
    public void ReceiveTriggerPacks(TriggerPacksOneResponse _Data)
    {
        for (int i = 0; i < Packs.Count; i++)
        {
            if (Packs[i].modelId == _Data.triggerPacks.modelId)
            {
                // A known pack is replaced in place and flagged new again. Otherwise the method
                // falls through and the pack is appended with a true flag.
                Packs[i] = _Data.triggerPacks;
                if (RedTyep.ContainsKey(Packs[i].modelId))
                {
                    RedTyep[Packs[i].modelId] = true;
                }
                return;
            }
        }
        Packs.Add(_Data.triggerPacks);
        RedTyep.Add(_Data.triggerPacks.modelId, true);
    }

    public List<TriggerPackData> GetTriggerPacks()
    {
        List<TriggerPackData> T_Packs = new List<TriggerPackData>();
        foreach (TriggerPacks pack in Packs)
        {
            var config = SingleInstance<TriggerPacksDefManager>.instance.GetDataByID(pack.modelId);
            // Packs without a config row are skipped, so the result can be shorter than Packs. A
            // new list is built on each call, so callers can sort it freely.
            if (config == null)
            {
                continue;
            }
            TriggerPackData t = new TriggerPackData();
            t.Config = config;
            t.EndTime = pack.endTime;
            t.PurchaseCount = pack.num;
            T_Packs.Add(t);
        }
        return T_Packs;
    }

    //获取礼包的红点类型(true 为new 一进去设为false  +bool 2 配置表id)
    public bool GetTriggerPackRedType(int _id)
    {
        if (RedTyep.ContainsKey(_id))
        {
            return RedTyep[_id];
        }
        return false;
    }

    //点击后 变为删除状态
    public void ChangePackReType(int _id)
    {
        RedTyep[_id] = false;
    }

    //检测红点
    public void CheckTriggerPack()
    {
        // With no packs it returns before AddData, so no red-point data is sent on this call.
        if (Packs.Count <= 0)
        {
            return;
        }
        List<RedPointsDataManager.Red> Reds = new List<RedPointsDataManager.Red>();
        foreach (TriggerPacks pack in Packs)
        {
            if (RedTyep.ContainsKey(pack.modelId) && RedTyep[pack.modelId])
            {
                Reds.Add(new RedPointsDataManager.Red(RedType.EncounterGift, "0"));
                // One Red entry covers all packs, so the loop stops at the first unseen one.
                break;
            }
        }
        BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_EncounterGift, Reds);
    }


    //单个礼包的数据
    public class TriggerPackData
    {
        public TriggerPacksDef Config;       //单个礼包表的数据
        public long EndTime;                 //结束时间
        public int PurchaseCount;            //购买数量
    }

}
