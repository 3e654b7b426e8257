/*
 * Holds the server's recharge record in jalvonor and turns the recharge definitions into display
 * entries, marking an entry as first-time when its id is absent from the record's modelId list.
 * SendRechargeREQ only sends the request, so jalvonor must be filled from the reply before GetData
 * is called. The manager also relays order-result text to whoever subscribes to OrdernoResult.
 */
using System.Collections.Generic;
using Util;
using Util.Network;
using ProtoMessage;
using System;

/// <summary>
/// 充值数据管理器
/// </summary>
public class RechargeDataManager : BaseManager<RechargeDataManager>
{
    //充值记录数据
    public GetRechargeDataResponse jalvonor;

    public event Action<string> OrdernoResult;

    public void DispathchOrdernoResult(string content)
    {
        // The null check lets the result be raised even when no panel has subscribed.
        if(OrdernoResult != null)
        {
            OrdernoResult(content);
        }
    }

    /// <summary>
    /// 返回充值数据结构
    /// </summary>
    public List<Data> GetData()
    {
        List<Data> data = new List<Data>();
        RechargeDef def;
        foreach (var item in RechargeDefManager.instance.data)
        {
            def = RechargeDefManager.Instance.GetDataByID(item.Key);
            // Only definitions whose m_type is 1 become entries; all other definitions are
            // skipped.
            if (def.m_type == 1)
            {
                Data temp = new Data();
                temp.def = def;
                // jalvonor must already hold the server reply; GetData called before the reply arrives
                // throws.
                temp.isFirst = !jalvonor.modelId.Contains(item.Key);
                data.Add(temp);
            }
        }
        return data;
    }

    public void SendRechargeREQ()
    {
        GetRechargeDataRequest REQ = new GetRechargeDataRequest();
        TCPConnection.Instance.Send(MID.GetRechargeDataReq, REQ);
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

    /// <summary>
    /// 充值数据结构
    /// </summary>
    public struct Data
    {
        public RechargeDef def;
        public bool isFirst;
    }
}
