/*
 * Keeps the client-side achievement state and the achievement network requests. The achievement
 * table is grouped by the first segment of each entry's localized filter text into FilterDatas,
 * with a null server record per entry. Server records arrive through UpdateData, which builds
 * those groups on first use and attaches each record to its table entry. Filter, the counters and
 * GetLatestAchievement then read both the groups and the raw server list. CheckRedData turns
 * tracked red-point ids into keys built from the filter segments. CountDown runs per-id one-second
 * countdowns hosted on EffectQueuePlay.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Util.Network;
using System.Collections.Generic;
using ProtoMessage;
using Game;
using System;
using Util;
using Util.SingleInstance;
using DG.Tweening;

public class AchievementManager : BaseManager<AchievementManager> {

	public string currentMain;
	/// <summary>
	/// Countdown coroutine handles keyed by id, so a new CountDown for the same id can stop the
	/// running one and DisposeCountdown can stop them all.
	/// </summary>
	private Dictionary<int ,Coroutine> times = new Dictionary<int, Coroutine>();

	/// <summary>
	/// Keyed by the first '|' segment of an entry's localized filter text; each list holds every
	/// table entry in that group, whether or not the server has sent a record for it.
	/// </summary>
	public Dictionary<string,List<AchievementData>> FilterDatas = new Dictionary<string, List<AchievementData>>();
	/// <summary>
	/// Raw server records. UpdateData replaces entries by modelId, and GetLatestAchievement
	/// reorders this same list in place.
	/// </summary>
	public List<ProtoMessage.Achievement> datas = new List<Achievement>();

	/// <summary>
	/// 成就数据类,||代表当前数据是从achievement.xlsx取来的 没有服务器返回的成就数据,履行了代码不应依赖外部 依赖于内部 的原则
	/// </summary>
	public class AchievementData{
		public AchievementDef def;
		/// <summary>
		/// Stays null until UpdateData matches a server record to this entry by id.
		/// </summary>
		public Achievement data;
		public AchievementData(AchievementDef def,Achievement data = null){
			this.data = data;
			this.def = def;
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
	/// Parses a ';'-separated reward string whose parts are comma triples; only the second and
	/// third fields are read, as goods id and count. For example "x,101,2;x,102,1;" gives two items
	/// (101 ×2, 102 ×1), and the empty part after the trailing ';' is skipped. A non-numeric field
	/// makes int.Parse throw.
	/// </summary>
	public Item[] GetItemIDByRewardString(string reward)
	{
		List<Item> items = new List<Item>();
		string[] arr=reward.Split (';');
		foreach (var item in arr) {
			if (string.IsNullOrEmpty (item)) {
				continue;
			}
			Item i = new Item ();
			string[] k=item.Split (new char[] { ',' });
			i.m_defInfo = SingleInstance<GoodsDefManager>.Instance.GetDataByID (int.Parse (k [1]));
			// An unknown goods id is only logged; the item is still added with a null definition.
			if (i.m_defInfo == null) {
				Debug.Log (string.Format("Item表没有ID:{0},但是Box表却配置了此ID",k[1]));
			}
			i.number = int.Parse (k [2]);
			items.Add (i);
		}
		return items.ToArray ();
	}

	/// <summary>
	/// Starts a countdown for the id, or replaces the running one so only one coroutine per id
	/// stays tracked. The entry stays in the dictionary after the coroutine ends.
	/// </summary>
	public void   CountDown(long time,int id)
	{

		if (times.ContainsKey (id)) {
			// A stored null handle is dropped and no new countdown is started on this call.
			if (times [id] == null)
			{
				times.Remove(id);
				return;    
			}
			EffectQueuePlay.Instance.StopCoroutine (times [id]);
			times [id] = EffectQueuePlay.Instance.StartCoroutine (_CountDown (time,id));
		} else {
			times.Add (id,EffectQueuePlay.Instance.StartCoroutine (_CountDown (time,id)));
		}

	 

	}

	/// <summary>
	/// Waits one second per tick, so the total length follows WaitForSeconds' scaled time, then
	/// only logs that the title with this id has expired.
	/// </summary>
	IEnumerator _CountDown(long seconds,int id)
	{

		while (seconds > 0) {
			yield return new WaitForSeconds (1);
			seconds--;
		}
		Debug.Log (string.Format("称号:{0}消失",id));

	}

	/// <summary>
	/// Stops every tracked countdown that has a handle and forgets all ids.
	/// </summary>
	public void  DisposeCountdown()
	{

		foreach (var item in times) {
			if (item.Value == null)    
				continue;
			EffectQueuePlay.Instance.StopCoroutine (item.Value);
		}
		times.Clear ();
	}




	#region 网络

	public void SendAchievementListRequest()
    {
		AchievementListRequest quest = new AchievementListRequest();
		SingleInstance<TCPConnection>.Instance.Send(MID.AchievementListReq, quest);
    }

		public void SendAchievementAchievementGetBoxRequest(int id)
		{
			AchievementGetRequest quest = new AchievementGetRequest();
			quest.targetConfigID = id;
			SingleInstance<TCPConnection>.Instance.Send(MID.AchievementGetReq, quest);
		}

	#endregion


    public event Action<AchievementDef> ShowBoxViewEvent;

    public void ShowBoxView(AchievementDef def)
    {
        if (ShowBoxViewEvent != null)
            ShowBoxViewEvent(def);
    }

    /// <summary>
    /// Takes the whole list as the new server state. It then passes each record to the
    /// single-record overload so it is attached to its filter entry, and raises AchievementList
    /// only after all records are applied.
    /// </summary>
    public void UpdateData(List<ProtoMessage.Achievement> datas)
    {
        this.datas = datas;

        for (int i = 0; i < datas.Count; i++)
        {
            UpdateData(datas[i]);
        }
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.AchievementList);
    }

    public void UpdateData(ProtoMessage.Achievement newData)
    {
        // Only replaces an existing record with the same modelId; a new modelId is not appended to
        // the list here.
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].modelId == newData.modelId)
            {
                datas[i] = newData;
                break;
            }
        }

        // Builds the filter groups on first use, so records can be attached even if nothing has
        // called InitFilterItemData yet.
        if (FilterDatas.Count == 0)
        {
            // 初始化每一个filter数据
            InitFilterItemData(null);
        }
        AchievementDef def = SingleInstance<AchievementDefManager>.Instance.GetDataByID(newData.modelId);
        if (def != null)
        {
            // Same grouping key that InitFilterItemData used, so the lookup finds the list that
            // holds this entry.
            string filter = Helper.GetLanguage(def.m_filter).Split('|')[0];
            List<AchievementData> filterData;
            if (FilterDatas.TryGetValue(filter, out filterData))
            {
                for (int i = 0; i < filterData.Count; i++)
                {
                    if (filterData[i].def.m_id == def.m_id)
                    {
                        filterData[i].data = newData;
                        break;
                    }
                }
            }
        }
        else
        {
            Debug.Log(string.Format("服务器发来的成就ID{0}有错:", newData.modelId));
        }
    }


    public event Action<AchievementFilterItem.Type, string, int> FilterEvent;
    /// <summary>
    /// 做筛选事件，uifilterslot点击的时候调用,只有Mainfilter和childfilter调用类似菜单分发器的外部来调用
    /// </summary>
    /// <param name="type"></param>
    /// <param name="tag"></param>
    /// <param name="selectIndex"></param>
    public void DispatchFilterEvent(AchievementFilterItem.Type type, string tag, int selectIndex)
    {
        if (FilterEvent != null)
            FilterEvent(type, tag, selectIndex);
    }

    public event Action<AchievementFilterItem.Type> RecoverEvent;
    public void DispatchRecoverEvent(AchievementFilterItem.Type type)
    {
        if(RecoverEvent != null)
        RecoverEvent(type);
    }

    /// <summary>
    /// Appends every table entry that has a non-empty localized filter to its group. It does not
    /// clear existing groups, so UpdateData only calls it while FilterDatas is empty. The callback
    /// runs after grouping.
    /// </summary>
    public void InitFilterItemData(Action call)
    {
        Dictionary<int, AchievementDef> defs = SingleInstance<AchievementDefManager>.Instance.data;

        //把所有成就数据分类

        foreach (var item in defs)
        {
            
			if (string.IsNullOrEmpty (Util.Helper.GetLanguage (item.Value.m_filter)))
				continue;
            string[] splitf = Helper.GetLanguage(item.Value.m_filter).Split('|');


            if (splitf.Length > 0)
            {
                if (!FilterDatas.ContainsKey(splitf[0]))
                {
                    FilterDatas.Add(splitf[0], new List<AchievementData>());
                }
                FilterDatas[splitf[0]].Add(new AchievementData(item.Value));
            }
            else
                Debug.Log("achievement.xlsx的筛选配置格式错误!!");
        }
        if (call != null) call();
    }
    /// <summary>
    /// 提供给外部的筛选的接口
    /// 传入大类，删选出大类下的所有成就，传入大类下的子类，筛选出大类下的所有成就,多个tag用|连接
    /// </summary>
    /// <param name="filterTag"></param>
    /// <returns></returns>
    public List<AchievementData> Filter(AchievementFilterItem.Type type, params string[] filterTags)
    {
        // Joins the tags with '|' and no trailing separator, e.g. ("A", "B") gives "A|B"; a single
        // tag gives just that tag.
        string filterKey = string.Empty;
        for (int i = 0; i < filterTags.Length; i++)
        {
            filterKey = filterKey + filterTags[i] + (i == filterTags.Length - 1 ? string.Empty : "|");
        }
        switch (type)
        {
            // Returns the stored group list itself (not a copy), or null when the key is unknown.
            case AchievementFilterItem.Type.Main:
                List<AchievementData> values = null;
                FilterDatas.TryGetValue(filterKey, out values);
                return values;
            // Takes the main group named by the first tag and keeps only entries whose full
            // localized filter text equals the joined key.
            case AchievementFilterItem.Type.Child:
                List<AchievementData> data = new List<AchievementData>();
                List<AchievementData> values1 = null;
                FilterDatas.TryGetValue(filterTags[0], out values1);
                foreach (var item in values1)
                {
                    if (Helper.GetLanguage(item.def.m_filter) == filterKey) data.Add(item);
                }
                // Entries with server records on both sides compare by status; otherwise they
                // compare by table id.
                data.Sort((x, y) => {
                    if (x.data != null && y.data != null)
                        return x.data.status.CompareTo(y.data.status);
                    else
                        return x.def.m_id.CompareTo(y.def.m_id);
                } );
                List<AchievementData> get = new List<AchievementData>();
                List<AchievementData> sucess = new List<AchievementData>();
                List<AchievementData> noget = new List<AchievementData>();
                // Three buckets: status Achieve, status Get, and everything else, including
                // entries with no record. Within the first two buckets, order comes from the sort
                // above.
                foreach (var item in data)
                {
                    if (item.data != null&&item.data.status== (int)AccomplishmentStatus.Achieve)
                        get.Add(item);
                    else if(item.data!=null&& item.data.status== (int)AccomplishmentStatus.Get)
                        sucess.Add(item);
                    else
                        noget.Add(item);
                }
                // The remaining bucket is re-sorted by table id, since its entries may have no
                // status to compare.
                noget.Sort((x, y) =>
                {
                    return x.def.m_id.CompareTo(y.def.m_id);
                                
                });
                // Result order is Achieve first, then the remaining entries by id, then Get last.
                return get.Concat(noget).Concat(sucess).ToList();
           default:
                return null;
        }

    }

	/// <summary>
	/// 取出最近达成的成就.
	/// </summary>
	/// <returns>The latest achievement.</returns>
	public List<ProtoMessage.Achievement> GetLatestAchievement()
	{

		// Sorts the shared list by getTime descending (ascending sort, then Reverse), which
		// changes the order other code later sees in datas.
		datas.Sort ((x, y) => {

			return x.getTime.CompareTo(y.getTime);//取最大的3个
		});
		datas.Reverse ();
		List<ProtoMessage.Achievement> LatestAchievements = new List<ProtoMessage.Achievement> ();
		// Takes up to the first three records with status Get in that newest-first order.
		foreach (var item in datas) {
			if (item.status == (int)AccomplishmentStatus.Get)
			    LatestAchievements.Add (item);

			if (LatestAchievements.Count >= 3)
				break;
		}

		return LatestAchievements;
	}


    /// <summary>
    /// 根据tatolValue对condition排序
    /// </summary>
    /// <param name="def"></param>
    /// <param name="list"></param>
    /// <returns></returns>
    public List<Condtion> SortCondition(AchievementDef def,List<Condtion> list,out string[] arr)
    {
		// Reorders the conditions to follow the order of the ';'-separated totalValue parts. The
		// original list comes back when totalValue is empty (arr stays null) or when the part
		// count differs from the condition count.
		arr = null;
        List<Condtion> final = new List<Condtion>();

		if (string.IsNullOrEmpty (def.m_totalValue)) {
			Debug.Log ("achievement.xlsx 没有配置totalValue");
			return list;
		}
		arr = def.m_totalValue.Split(';');
		if (arr.Length != list.Count) {
			Debug.Log ("achievement.xlsx 的totalValue字段的条件数量和服务器发来的数量不一致");
			return list;
		}
        // Each part's first comma field is matched against a condition's modelId not already
        // taken. For example, totalValue "5,10;3,20" with conditions [3, 5] gives [5, 3]. A part
        // with no match adds nothing, so the result can be shorter.
        foreach (var item in arr)
        {
            foreach (var c in list)
            {
                if (!final.Contains(c))
                {
                    if (item.Split(',')[0] == c.modelId.ToString())
                    {
                        final.Add(c);
                        break;
                    }
                }
            }
        }
        return final;
    }

    /// <summary>
    /// 获取成就总完成数
    /// </summary>
    /// <returns></returns>
    public int GetTotalValue()
    {
        // Counts server records whose numeric status is greater than Achieve's.
        int i = 0;
        foreach (var item in datas)
        {
			i += item.status > (int)ProtoMessage.AccomplishmentStatus.Achieve ? 1 : 0;
        }
        return i;
    }

    public float GetTargetValue(List<AchievementData> list)
    {
        // Same rule as GetTotalValue over a given list, counting entries with no record as zero;
        // the count is returned as a float.
        float sum = 0;
        foreach (var item in list)
        {
			sum += item.data != null && item.data.status > (int)ProtoMessage.AccomplishmentStatus.Achieve ? 1 : 0;
        }
        return sum;
    }

	/// <summary>
	/// 检查成就红点
	/// </summary>
	public void CheckRedData()
	{
		// Each tracked achievement id yields two red keys: its main filter segment plus
		// "MAIN_ACHIEVE" and its second segment plus "CHILD_ACHIEVE". The UI must register red
		// points under the same keys for them to light.
		List<TrackPointInfo> infos = BaseManager<RedPointsDataManager>.Instance.GetRedInfo(TrackPointType.Accomplishment);
		if (infos == null)
			return;
		
		List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
		foreach (var item in infos)
		{
			AchievementDef def = SingleInstance<AchievementDefManager>.Instance.GetDataByID(item.valueI);
			reds.Add(new RedPointsDataManager.Red(RedType.ACHIEVEMENT_REWARD, Helper.GetLanguage(def.m_filter).Split('|')[0] + "MAIN_ACHIEVE"));
			reds.Add(new RedPointsDataManager.Red(RedType.ACHIEVEMENT_REWARD, Helper.GetLanguage(def.m_filter).Split('|')[1] + "CHILD_ACHIEVE"));
		}
		BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.Accomplishment, reds);
	}
}
