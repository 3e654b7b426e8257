/*
 * Holds the title table grouped by tab, with server records attached, and sends the title list and
 * wear/remove requests. GetTabList builds the tab groups once from the table; OnUpdateData builds
 * them if needed and attaches records in place, so views holding a Title object see the change.
 * SendTakeTileRequest remembers the id and direction so OnTakeTileResponse can raise
 * TitleSingleTake for that title. CheckRedData produces the "MAIN" and "Second" red keys that
 * UITitlePanel registers.
 */
using System.Collections.Generic;
using UnityEngine;
using Util.Network;
using System;
using ProtoMessage;
using Game;
using Util;
using Util.SingleInstance;

public class TitleManager : BaseManager<TitleManager>
{
    /// <summary>
    /// Keyed by each definition's m_tabName number; every table entry appears once with a null
    /// record until the server sends one.
    /// </summary>
    public Dictionary<int, List<Title>> datas = new Dictionary<int, List<Title>>();
    private bool operationTake;
    /// <summary>
    /// Pending take request; -1 means none, and OnTakeTileResponse only acts while this is
    /// positive.
    /// </summary>
    private int downTitleId = -1;
    public class Title : IComparable<Title>
    {
        public AchievetitleDef def;
        public ProtoMessage.Title data;

        public Title(AchievetitleDef def, ProtoMessage.Title data = null)
        {
            this.def = def;
            this.data = data;
        }

        /// <summary>
        /// Orders by getTime ascending; any pair where either side has no record compares as equal.
        /// </summary>
        public int CompareTo(Title other)
        {
            if (data == null)
                return 0;
            if (other.data == null)
                return 0;
            return data.getTime.CompareTo(other.data.getTime);
        }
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
    /// 请求动态卸下称号,-1什么都没携带
    /// </summary>
    /// <param name="configID"></param>
    public void SendTakeTileRequest(int configID,bool isTake)
    {
        TakeTileRequest quest = new TakeTileRequest();
        quest.isTakeDown = isTake;
        // Only the latest request is remembered, so a second send before a response overwrites the
        // first id and direction.
        downTitleId = configID;
        operationTake = isTake;
        quest.targetConfigID = configID;
        SingleInstance<TCPConnection>.Instance.Send(MID.TitleTakeReq, quest);
    }

    /// <summary>
    /// 请求当前角色所有称号
    /// </summary>
    public void SendTitleListRequest()
    {
        TitleListRequest quest = new TitleListRequest();
        SingleInstance<TCPConnection>.Instance.Send(MID.AchieveTitleListReq, quest);
    }


    public event Action<int> OnMainTab;
    public void DispatchTab(int tab)
    {
        if (OnMainTab != null)
            OnMainTab(tab);
    }

    public event Action<Title> OnItem;
    public void DispatchItem(Title data)
    {
        if (OnItem != null)
            OnItem(data);
    }

    public void GetTabList()
    {
        // Builds the groups only when empty, so repeated calls keep the attached server records.
        if (datas.Count == 0)
        {
            Dictionary<int, AchievetitleDef> defs = SingleInstance<AchievetitleDefManager>.instance.data;
            foreach (var item in defs)
            {
                if (!datas.ContainsKey(item.Value.m_tabName))
                {
                    datas.Add(item.Value.m_tabName, new List<Title>());
                }
				datas [item.Value.m_tabName].Add (new Title (item.Value, null));
            }
        }
    }
    /// <summary>
    /// 查询已经获得称号列表
    /// </summary>
    /// <returns></returns>
    public List<Title> GetHasTitleList()
    {
        // Skips entries with no record or in Processing; a Get entry is held apart as the worn
        // title (the last one found if several), and the rest are collected.
        List<Title> hasTitleList = new List<Title>();
        Title wear = null;
        foreach (var list in datas.Values)
        {
            foreach (var item in list)
            {
                if (item.data != null)
                {
                    if (item.data.status == AccomplishmentStatus.Processing)    continue;
                    else if (item.data.status == AccomplishmentStatus.Get) wear = item;
                    else
                        hasTitleList.Add(item);
                }
            }
        }
        // The collected titles are ordered by getTime ascending, then the worn title is put at the
        // front.
        hasTitleList.Sort();
        if (wear != null) hasTitleList.Insert(0, wear);
        return hasTitleList;
    }

    public Title GetTitle(int modelId)
    {
        AchievetitleDef def = SingleInstance<AchievetitleDefManager>.Instance.GetDataByID(modelId);
        List<Title> values;
        if (datas.TryGetValue(def.m_tabName, out values))
        {
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i].def.m_id == def.m_id) return values[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 查询已经佩戴的称号
    /// </summary>
    /// <returns></returns>
    public Title GetWearTitle()
    {
        foreach (var list in datas.Values)
        {
            foreach (var item in list)
            {
                if (item.data != null)
                {
                    if (item.data.status == AccomplishmentStatus.Get) return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Applies each record, then raises TitleList once after all are applied.
    /// </summary>
    public void OnUpdateData(List<ProtoMessage.Title> datas)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            OnUpdateData(datas [i]);
        }

        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.TitleList);
    }


    public void OnUpdateData(ProtoMessage.Title newData)
    {
        AchievetitleDef def = SingleInstance<AchievetitleDefManager>.Instance.GetDataByID(newData.modelId);
        // Builds the groups before attaching, so a record that arrives first still finds its
        // entry.
        if (datas.Count == 0)
        {
            GetTabList();
        }
        if (def != null)
        {
            List<Title> values;
            if (datas.TryGetValue(def.m_tabName, out values))
            {
                for (int i = 0; i < values.Count; i++)
                {
                    if (values[i].def.m_id == def.m_id)
                    {
                        // Replaces the record on the existing Title object rather than making a
                        // new one, so rows that hold this object see the new data.
                        values[i].data = newData;
                        break;
                    }
                }
            }
        }
        else
        {
            Debug.Log(string.Format("服务器发来的称号ID{0}有错:", newData.modelId));
        }
    }
    /// <summary>
    /// 检查称号红点
    /// </summary>
    public void CheckRedData()
    {
        List<TrackPointInfo> infos = BaseManager<RedPointsDataManager>.Instance.GetRedInfo(TrackPointType.TitleName);
        if (infos == null)
            return;

        List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
        foreach (var item in infos)
        {
            AchievetitleDef def = SingleInstance<AchievetitleDefManager>.Instance.GetDataByID(item.valueI);
            // Keys match UITitlePanel: the tab number plus "MAIN" for the tab button and the title
            // id plus "Second" for the row.
            reds.Add(new RedPointsDataManager.Red(RedType.RewardTitle, def.m_tabName + "MAIN"));
            reds.Add(new RedPointsDataManager.Red(RedType.RewardTitle, def.m_id + "Second"));
        }
        BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.TitleName, reds);
    }

    public void OnTakeTileResponse()
    {
        // Fires TitleSingleTake with the remembered direction and id, then clears the pending id
        // so a repeated response raises nothing.
        if(downTitleId > 0)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<bool, int>(GameEventEnum.TitleSingleTake, operationTake, downTitleId);
            downTitleId = -1;
        }
    }
}
