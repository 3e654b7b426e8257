/*
 * Holds offline-retrieval data received from the server and turns it into a display list, cost
 * totals and a red-point flag. ReceiveOffLineRetrieveResponse replaces the stored totals and the
 * award list wholesale, and GetShowList, GetAllNeed and CheckAwardBack read that state afterwards.
 * The Req methods only send requests over TCPConnection and change nothing locally, so state
 * changes arrive only when the response handler is called.
 */
using System.Collections.Generic;
using DG.Tweening;
using ProtoMessage;
using UI;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;

public class AwardBackManager : BaseManager<AwardBackManager>
{
    /// <summary>
    /// This list is replaced by reference on each response. Init must run before any reader,
    /// because a null list would throw on Count or in foreach.
    /// </summary>
    List<OffLineRetrieve> Awards;
    //经验找回
    public long OffLineExp { get; private set; }
    //功力找回
    public long Empowerment { get; private set; }
    //月光琥珀找回（推图）
    public long Layer { get; private set; }
    public override void Init()
    {
        OffLineExp = 0;
        Awards = new List<OffLineRetrieve>();
    }
    public List<OffLineRetrieve> GetShowList()
    {
        List<OffLineRetrieve> records = new List<OffLineRetrieve>();
        if (Awards.Count>0)
        {
            // A sentinel entry with modelId -1 goes first whenever there is at least one award. An
            // empty award list gives an empty result with no sentinel.
            OffLineRetrieve result = new OffLineRetrieve() { modelId = -1 };
            records.Add(result);
            records.AddRange(Awards);
        }
        return records;
    }
    public void GetAllNeed(out long VitalityNeed, out long YuanBaoNeed,out int itemId)
    {
        long vitalityNeed = 0;
        long yuanBaoNeed = 0;
        itemId = 0;
        foreach (OffLineRetrieve data in Awards)
        {
            ExpRetrieveDef cfg = SingleInstance<ExpRetrieveDefManager>.instance.GetDataByID(data.modelId);
            if (cfg != null)
            {
                long active;
                // Config strings are split on commas and only the second field is summed. For
                // example, an active value of "x,20" adds 20, while a value with one field or a
                // non-numeric second field adds nothing.
                string[] cost = cfg.m_m_active.Split(',');
                if (cost.Length >= 2 && long.TryParse(cost[1], out active))
                {
                    vitalityNeed += active;
                }
                long ingot;
                string[] ingotStr = cfg.m_m_ingot.Split(',');
                if (ingotStr.Length >= 2)
                {
                    // itemId is overwritten by every config whose ingot string has two fields, so
                    // the result reflects the last such entry. A failed parse sets it to 0.
                    int.TryParse(ingotStr[0], out itemId);
                    if (long.TryParse(ingotStr[1], out ingot))
                    {
                        yuanBaoNeed += ingot;
                    }
                }
            }
        }
        VitalityNeed = vitalityNeed;
        YuanBaoNeed = yuanBaoNeed;
    }

    public override void Dispose()
    {

    }
    public override void Free()
    {

    }


    /// <summary>
    /// 查询经验找回数据请求
    /// </summary>
    /// <param name="_type">可找回类型：0-经验，1-功力</param>
    public void ReqOffLineRetrieveExpRequest(int _type)
    {
        OffLineRetrieveExpRequest request = new OffLineRetrieveExpRequest();
        request.type = _type;
        TCPConnection.instance.Send(MID.OffLineRetrieveExpReq, request);
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="_id">模板id</param>
    public void ReqOffLineRetrieveRewardRequest(long _id, int _type)
    {
        OffLineRetrieveRewardRequest request = new OffLineRetrieveRewardRequest();
        request.id = _id;
        request.type = _type;
        TCPConnection.instance.Send(MID.OffLineRetrieveRewardReq, request);
    }
    /// <summary>
    /// 一键找回
    /// </summary>
    /// <param name="_type">可找回类型：0-经验，1-功力，2-月光琥珀</param>
    public void ReqOffLineRetrieveRewardAllRequest(int _type)
    {
        OffLineRetrieveRewardAllRequest request = new OffLineRetrieveRewardAllRequest();
        request.type = _type;
        TCPConnection.instance.Send(MID.OffLineRetrieveRewardAllReq, request);
    }

    public void ReceiveOffLineRetrieveResponse(OffLineRetrieveResponse _Data)
    {
        OffLineExp = _Data.offLineExp;
        Empowerment = _Data.offLineExperience;
        Layer = _Data.layerHighMax;
        Awards = _Data.offLineRetrieve;
    }

    public void CheckAwardBack()
    {
        List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
        // The red point shows when either offline total is positive or any award remains.
        // Otherwise an empty list is passed for the same track point.
        if (OffLineExp > 0 || Empowerment > 0 || Awards.Count > 0)
        {
            reds.Add(new RedPointsDataManager.Red(RedType.AwardBack));
        }
        BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_AwardBack, reds);
    }
}
