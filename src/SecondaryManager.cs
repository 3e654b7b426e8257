/*
 * Groups collection and refiner definitions by skill type, filters refiner definitions for the
 * make panel, sends level-up and synthesis requests, and builds red-point entries. Init has to run
 * first: it fills datas and fuseDatas, which the lookup and filter methods read. OnFilter updates
 * a per-type FilterData in filterDic and publishes the matching refiner list through FilterEvent.
 * The make panel's handler stores that list in CurrentChildList synchronously, which is why
 * FindLeftIndex can read CurrentChildList right after calling OnFilter. CheckRedData combines
 * server track-point info, msgList, currency and bag counts into red entries handed to
 * RedPointsDataManager.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util.SingleInstance;
using Util;
using Game;
using ProtoMessage;
using Util.Network;
using AI;

public class SecondaryManager : BaseManager<SecondaryManager>
{
    /// <summary>
    /// Main row that child rows are inserted after; while it is null the panel's filter handler
    /// stores the list but builds no child rows.
    /// </summary>
    public Make_LeftMainItem currentMainItem;
    /// <summary>
    /// Set by the panel's tab click from the tab object's name.
    /// </summary>
    public SecondaryManager.Type currentMakeType;
    /// <summary>
    /// Collection definitions bucketed by type; Init only fills types from WK up to but not
    /// including LQ.
    /// </summary>
    public Dictionary<SecondaryManager.Type, List<CollectDef>> datas = new Dictionary<Type, List<CollectDef>>();
    /// <summary>
    /// Refiner definitions bucketed by type; Init adds every definition whose type is at least WK.
    /// </summary>
    public Dictionary<SecondaryManager.Type, List<LifeskillsrefinerDef>> fuseDatas = new Dictionary<SecondaryManager.Type, List<LifeskillsrefinerDef>>();
    /// <summary>
    /// Per-type skill state; GetExpData and CheckRedData take the first entry whose type matches.
    /// </summary>
    public List<Lifeskills> msgList = new List<Lifeskills>();
    /// <summary>
    /// Active filter per type; the panel clears it on tab change and on disable, so each visit
    /// starts unfiltered.
    /// </summary>
    public Dictionary<SecondaryManager.Type, SecondaryManager.FilterData> filterDic = new Dictionary<Type, SecondaryManager.FilterData>();

    /// <summary>
    /// Cached fishing spot; Vector3.zero means no spot has been picked yet.
    /// </summary>
    Vector3 fishingPosition;
    int fuseLeftViewCount = -1;

    /// <summary>
    /// Level and job filter for one type; -1 in a field means that field does not filter.
    /// </summary>
    public class FilterData
    {
        public int level;
        public int job;

        public FilterData(int level, int job)
        {
            this.level = level;
            this.job = job;
        }
    }

    public enum Type
    {
        WK = 1,
        DY = 2,
        DL = 3,
        CZ = 4,
        LQ = 5,
        LY = 6,
        LJ = 7,
    }

    /// <summary>
    /// Raised with the merged filter and the matching list; a null pair from
    /// DispatchEmptyFilterEvent tells the panel to drop its child rows.
    /// </summary>
    public event Action<FilterData, List<LifeskillsrefinerDef>> FilterEvent;
    public void DispatchEmptyFilterEvent()
    {
        if (FilterEvent != null)
            FilterEvent(null, null);
    }
    /// <summary>
    /// Arguments left at -1 keep the stored value, so calling with only a level keeps an earlier
    /// job filter; FindLeftIndex resets job for that reason.
    /// </summary>
    public void OnFilter(SecondaryManager.Type t, int level = -1, int job = -1)
    {
        if (!filterDic.ContainsKey(t))
        {
            filterDic.Add(t, new FilterData(-1, -1));
        }
        if (level != -1)
        {
            filterDic[t].level = level;
        }
        if (job != -1)
        {
            filterDic[t].job = job;
        }

        List<LifeskillsrefinerDef> list_level = new List<LifeskillsrefinerDef>();
        List<LifeskillsrefinerDef> list_job = new List<LifeskillsrefinerDef>();
        List<LifeskillsrefinerDef> defList = GetFuseDataByType(t);
        // Each definition is tested against level and job separately, so one definition can land
        // in both lists.
        foreach (var makeDef in defList)
        {
            if (filterDic[t].level != -1 && filterDic[t].level == makeDef.m_level)
            {
                list_level.Add(makeDef);
            }
            if (filterDic[t].job != -1 && filterDic[t].job == makeDef.m_job)
            {
                list_job.Add(makeDef);
            }
        }

        // When both lists have entries the result is their intersection, otherwise their
        // concatenation, which is whichever list is non-empty. Example: level 3 matches {A,B}, job
        // 2 matches {B,C}, result [B]; if no definition had job 2 the result would be [A,B], so a
        // job with no matches does not narrow the list.
        if (list_level.Count > 0 && list_job.Count > 0)
        {
            if (FilterEvent != null)
                FilterEvent(filterDic[t], list_level.Intersect(list_job).ToList());
        }
        else
        {
            if (FilterEvent != null)
                FilterEvent(filterDic[t], list_level.Concat(list_job).ToList());
        }
    }

    /// <summary>
    /// Returns null for a type Init added no bucket for.
    /// </summary>
    public List<CollectDef> GetCollectionDataByType(SecondaryManager.Type type)
    {
        List<CollectDef> list = null;
        if (datas.TryGetValue(type, out list))
        {
            return list;
        }

        return null;
    }

    public List<LifeskillsrefinerDef> GetFuseDataByType(SecondaryManager.Type type)
    {
        List<LifeskillsrefinerDef> list = null;
        if (fuseDatas.TryGetValue(type, out list))
        {
            return list;
        }

        return null;
    }

    /// <summary>
    /// Collection definitions are bucketed only for type values 1 to 4. Refiner definitions are
    /// bucketed for every value of at least 1, and values without a named member are still cast and
    /// used as keys. Order within each list follows the enumeration order of the source dictionary.
    /// </summary>
    public override void Init()
    {
        Dictionary<int, CollectDef> dic = CollectDefManager.instance.data;
        foreach (var pair in dic)
        {
            if (pair.Value.m_type >= (int)Type.WK && pair.Value.m_type < (int)Type.LQ)
            {
                Type type = (Type)pair.Value.m_type;
                if (!datas.ContainsKey(type))
                {
                    datas.Add(type, new List<CollectDef>());
                }
                datas[type].Add(pair.Value);
            }
        }

        Dictionary<int, LifeskillsrefinerDef> fuseDic = LifeskillsrefinerDefManager.Instance.data;
        foreach (var pair in fuseDic)
        {
            if (pair.Value.m_type >= (int)Type.WK)
            {
                Type type = (Type)pair.Value.m_type;
                if (!fuseDatas.ContainsKey(type))
                {
                    fuseDatas.Add(type, new List<LifeskillsrefinerDef>());
                }
                fuseDatas[type].Add(pair.Value);
            }
        }      
    }

    public override void Dispose()
    {
        
    }

    public override void Free()
    {
        
    }

    /// <summary>
    /// Linear scan that returns the first definition matching both type and level, or null.
    /// </summary>
    public LifeskillsDef GetLifeSkillDef(int dataType, int dataLevel)
    {
        Dictionary<int, LifeskillsDef> dic = LifeskillsDefManager.instance.data;
        foreach (KeyValuePair<int, LifeskillsDef> pair in dic)
        {
            if(pair.Value.m_level == dataLevel && pair.Value.m_type == dataType)
            {
                return pair.Value;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first msgList entry with the given type, or null.
    /// </summary>
    public Lifeskills GetExpData(int type)
    {
        foreach (var lifeSkill in msgList)
        {
            if(lifeSkill.type == type)
            {
                return lifeSkill;
            }
        }
        return null;
    }
    /// <summary>
    /// Only sends the request; no local state is changed here.
    /// </summary>
    public void SendLevelUP(int type)
    {
        LifeskillsUpRequest req = new LifeskillsUpRequest();
        req.type = type;
        TCPConnection.instance.Send(MID.LifeskillsUpReq, req);
    }

    /// <summary>
    /// isUse is passed through as the high-material flag of the synthesis request.
    /// </summary>
    public void SendFuse(int id,bool isUse)
    {
        LifeskillsSynthesisRequest req = new LifeskillsSynthesisRequest();
        req.modelId = id;
        req.isUseHighMaterail = isUse;

        TCPConnection.Instance.Send(MID.LifeskillsSynthesisReq, req);
    }

    /// <summary>
    /// Idles the main character, then moves it to the map of the first DY collection definition;
    /// the target position is read lazily from FishingPosition and the arrival callback does
    /// nothing.
    /// </summary>
    public void MoveFinshing()
    {
        MainCharacterBase.instance.ChangeStateIdle();

        List<CollectDef> fishlist = GetCollectionDataByType(Type.DY);

        MainCharacterAIHelper.Instance.MoveToTargetPos(fishlist[0].m_mapID,
          () =>
          {
              return FishingPosition;
          }, 1.0f, ()=> {
              
              }, null, false);
    }

    /// <summary>
    /// On first use, picks a random child of the fishing area object; Random.Range with ints
    /// excludes the upper bound, so any index from 0 to childCount-1 can come out. The getter
    /// returns whatever fishingPosition holds once FishingArea returns.
    /// </summary>
    public Vector3 FishingPosition
    {
        get
        {
            if(fishingPosition == Vector3.zero)
            {
                MonoSingleInstanceDontDestroy<CollectionManager>.instance.FishingArea(
                    (go)=> {
                        Transform t = go.transform;
                        fishingPosition = t.GetChild(UnityEngine.Random.Range(0, t.childCount)).position;
                    });
            }
            return fishingPosition;
        }
    }
    /// <summary>
    /// Assigned by the panel in Start; TaskGuide drives the panel through it.
    /// </summary>
    public Secondary_MakePanel MakePanel { get; set; }

    /// <summary>
    /// Filled by the panel's FilterEvent handler with the last published list.
    /// </summary>
    public List<LifeskillsrefinerDef> CurrentChildList { get; set; }
    
    /// <summary>
    /// Returns the first collection definition of the type whose collect level matches, or null.
    /// </summary>
    public CollectDef GetDataByLevel(Type type,int level)
    {
        List<CollectDef> list = GetCollectionDataByType(type);
        foreach (CollectDef item in list)
        {
            if(item.m_collectLevel == level)
            {
                return item;
            }
        }
        return null;
    }
    
    /// <summary>
    /// Child tab object that is currently shown as selected.
    /// </summary>
    public GameObject _select;
    /// <summary>
    /// Hides the previous selection, shows the new one, then raises FuseSelectUpdate with a null
    /// definition; passing null clears the selection.
    /// </summary>
    public void SetCurrentChildTab(GameObject select)
    {
        if (_select != null)
            _select.SetActive(false);

        _select = select;
        if (_select != null)
            _select.SetActive(true);
        SingleInstance<GameEventManager>.Instance.OnEvent<LifeskillsrefinerDef, Type>(GameEventEnum.FuseSelectUpdate, null, 0);
    }

    /// <summary>
    /// Picks the last matching definition in dictionary enumeration order, not by comparing
    /// m_level.
    /// </summary>
    public LifeskillsDef GetLifeSkillMaxDef(int dataType)
    {
        Dictionary<int, LifeskillsDef> dic = LifeskillsDefManager.instance.data;
        List<LifeskillsDef> list = new List<LifeskillsDef>();
        foreach (KeyValuePair<int, LifeskillsDef> pair in dic)
        {
            if (pair.Value.m_type == dataType)
            {
                list.Add(pair.Value);
            }
        }
        return list.Count > 0 ? list[list.Count - 1] : null;
    }
    /// <summary>
    /// Keeps the first definition seen for each distinct level of the type. Example: entries with
    /// levels 1, 1, 2 give two entries. The panel builds one main row per entry, and FindLeftIndex
    /// treats the position in this list as the main row index.
    /// </summary>
    public List<LifeskillsDef> GetMaxLevel(int type)
    {
        Dictionary<int, LifeskillsDef> dic = LifeskillsDefManager.instance.data;
        List<LifeskillsDef> list = new List<LifeskillsDef>();
        List<int> levels = new List<int>();
        foreach (KeyValuePair<int, LifeskillsDef> pair in dic)
        {
            if (pair.Value.m_type == type && !levels.Contains(pair.Value.m_level))
            {
                levels.Add(pair.Value.m_level);
                list.Add(pair.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// ShowTab must come before FindLeftIndex: the tab switch clears filterDic and rebuilds the
    /// main rows, which would discard the level filter that FindLeftIndex applies.
    /// </summary>
    public void TaskGuide(int itemID)
    {
        LifeskillsrefinerDef def;
        SecondaryManager.Type type = GetTypeByItemID(itemID, out def);
        MakePanel.ShowTab(type);
        
        int mainIndex;
        int childIndex;
        FindLeftIndex(def, out mainIndex, out childIndex);
        MakePanel.ShowLeftTab(mainIndex, childIndex);
    }
    /// <summary>
    /// main becomes the position of the definition's level in GetMaxLevel, e.g. levels [1,3,5] with
    /// level 5 give 2. The level filter is then applied, and child becomes the definition's
    /// position in the resulting CurrentChildList.
    /// </summary>
    private void FindLeftIndex(LifeskillsrefinerDef def ,out int main,out int child)
    {
        var allMainDef = GetMaxLevel(def.m_type);
        main = 0;
        foreach (var mainDef in allMainDef)
        {
            if(mainDef.m_level == def.m_level)
            {
                break;
            }
            main++;
        }
        // OnFilter keeps the stored job when passed -1, so a leftover job filter could intersect
        // away the wanted definition.
        if (filterDic.ContainsKey((Type)def.m_type))
        {
            filterDic[(Type)def.m_type].job = -1;
        }
        OnFilter((Type)def.m_type, def.m_level, -1);
        child = 0;
        
        foreach (var childDef in CurrentChildList)
        {
            if(childDef.m_id == def.m_id)
            {
                break;
            }
            child++;
        }
    }
    /// <summary>
    /// Finds the first refiner definition whose target is the item; when none matches, def stays
    /// null and LQ is returned.
    /// </summary>
    private SecondaryManager.Type GetTypeByItemID(int itemId,out LifeskillsrefinerDef def)
    {
        def = null;
        Dictionary<int, LifeskillsrefinerDef> dic = LifeskillsrefinerDefManager.Instance.data;
        foreach (KeyValuePair<int, LifeskillsrefinerDef> pair in dic)
        {
            if(pair.Value.m_targetID == itemId)
            {
                def = pair.Value;
                return (SecondaryManager.Type)pair.Value.m_type;
            }
        }

        return SecondaryManager.Type.LQ;
    }
    #region 红点
    /// <summary>
    /// For each ExpertJob track point, the level definition named by valueI decides the red
    /// entries. Types 1 to 4 get a level-up red when valueL reaches m_expMax and the currency is
    /// enough. Other types are checked per item in MakeLevelCheck. LQ, LY and LJ also get recipe
    /// reds for each affordable recipe.
    /// </summary>
    public void CheckRedData()
    {
        List<TrackPointInfo> infoList = BaseManager<RedPointsDataManager>.Instance.GetRedInfo(ProtoMessage.TrackPointType.ExpertJob);
        if (infoList == null)
            return;

        List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
        bool isNull = false;
        int currentLevel = 0;
        foreach (var info in infoList)
        {
            long lifeLevel = info.valueL;
            LifeskillsDef def = LifeskillsDefManager.Instance.GetDataByID(info.valueI);
            // m_consume holds entries separated by ';', each "id,amount"; the first entry supplies
            // the currency type and amount, e.g. "5,100;..." means currency 5 with 100 needed.
            string[] consumeList = def.m_consume.Split(new char[] { ';' });
            string[] consumeArray = consumeList[0].Split(new char[] { ',' });
            int consume = int.Parse(consumeArray[1]);
            long currentCurrency = CurrencyManager.Instance.GetCurrencyByType(int.Parse(consumeArray[0]));

            // A definition with no next id gets no level-up red.
            if (def.m_next_id != 0)
            {
                if (def.m_type >= (int)SecondaryManager.Type.WK && def.m_type < (int)SecondaryManager.Type.LQ)
                {
                    switch ((SecondaryManager.Type)def.m_type)
                    {
                        case SecondaryManager.Type.WK:
                            if (lifeLevel >= def.m_expMax && currentCurrency >= consume)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_WK_LEVEL, def.m_id.ToString()));
                            }
                            break;
                        case SecondaryManager.Type.DY:
                            if (lifeLevel >= def.m_expMax && currentCurrency >= consume)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_DY_LEVEL, def.m_id.ToString()));
                            }
                            break;
                        case SecondaryManager.Type.DL:
                            if (lifeLevel >= def.m_expMax && currentCurrency >= consume)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_DL_LEVEL, def.m_id.ToString()));
                            }
                            break;
                        case SecondaryManager.Type.CZ:
                            if (lifeLevel >= def.m_expMax && currentCurrency >= consume)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_CZ_LEVEL, def.m_id.ToString()));
                            }
                            break;
                    }
                }
                else
                {
                    MakeLevelCheck(def, consumeList, consume, currentCurrency, ref reds);
                }
            }

            if (def.m_type == (int)SecondaryManager.Type.LQ || def.m_type == (int)SecondaryManager.Type.LY || def.m_type == (int)SecondaryManager.Type.LJ)
            {
                if (!isNull)
                {
                    isNull = true;
                    foreach (var itemx in msgList)
                    {
                        if (itemx.type == def.m_type)
                        {
                            isNull = false;
                            currentLevel = itemx.level;
                            break;
                        }
                    }
                }

                // Recipes of the same type at or below the player's current level.
                List<LifeskillsrefinerDef> result = GetMakeList(def, currentLevel);

                foreach (var makeDef in result)
                {
                    // A recipe's m_consume is a single "currencyId,amount" pair.
                    consumeArray = makeDef.m_consume.Split(new char[] { ',' });
                    consume = int.Parse(consumeArray[1]);
                    currentCurrency = CurrencyManager.Instance.GetCurrencyByType(int.Parse(consumeArray[0]));
                    bool enoughMaterial = MaterialCheck(makeDef);
                    // Each affordable recipe adds a main key and a child key built exactly as the
                    // panel registers them. Example: level 3, type 5, id 12 give "3MAKEMAIN5" and
                    // "3MAKECHILD512".
                    if (currentCurrency >= consume && enoughMaterial)
                    {
                        switch ((SecondaryManager.Type)makeDef.m_type)
                        {
                            case SecondaryManager.Type.LQ:
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_LQ_MATERAIL, makeDef.m_level.ToString() + "MAKEMAIN" + makeDef.m_type));
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_LQ_MATERAIL, makeDef.m_level.ToString() + "MAKECHILD" + makeDef.m_type + makeDef.m_id));
                                break;
                            case SecondaryManager.Type.LY:
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_LY_MATERAIL, makeDef.m_level.ToString() + "MAKEMAIN" + makeDef.m_type));
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_LY_MATERAIL, makeDef.m_level.ToString() + "MAKECHILD" + makeDef.m_type + makeDef.m_id));
                                break;
                            case SecondaryManager.Type.LJ:
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_LJ_MATERAIL, makeDef.m_level.ToString() + "MAKEMAIN" + makeDef.m_type));
                                reds.Add(new RedPointsDataManager.Red(RedType.FZY_LJ_MATERAIL, makeDef.m_level.ToString() + "MAKECHILD" + makeDef.m_type + makeDef.m_id));
                                break;
                        }
                    }
                }
            }
        }

        // The whole list is handed over even when it is empty.
        BaseManager<RedPointsDataManager>.Instance.AddData(ProtoMessage.TrackPointType.ExpertJob, reds);
    }

    /// <summary>
    /// m_materail lists "itemId,count" entries separated by ';'; the recipe passes only if the bag
    /// holds enough of every entry. Example: "101,2;102,1" needs at least 2 of item 101 and 1 of
    /// item 102.
    /// </summary>
    bool MaterialCheck(LifeskillsrefinerDef makeDef)
    {
        int count = 0;
        string[] arr = makeDef.m_materail.Split(new char[] { ';' });
        foreach (string entry in arr)
        {
            string[] str = entry.Split(new char[] { ',' });
            int num = BaseManager<ItemBagPack>.Instance.GetItemNumber(int.Parse(str[0]), ProtoMessage.Bag_Type.Bag);
            if (num >= int.Parse(str[1]))
            {
                count++;
            }
        }

        return count == arr.Length ? true : false;
    }

    /// <summary>
    /// Collects every refiner definition of the given type whose level is at most currentLevel.
    /// </summary>
    List<LifeskillsrefinerDef> GetMakeList(LifeskillsDef def, int currentLevel)
    {
        List<LifeskillsrefinerDef> result = new List<LifeskillsrefinerDef>();
        Dictionary<int, LifeskillsrefinerDef> dicMake = LifeskillsrefinerDefManager.Instance.data;
        foreach (KeyValuePair<int, LifeskillsrefinerDef> pair in dicMake)
        {
            if (currentLevel >= pair.Value.m_level && pair.Value.m_type == def.m_type)
            {
                result.Add(pair.Value);
            }
        }

        return result;
    }

    /// <summary>
    /// Each consume entry is checked on its own, with the first entry's currency amount applied to
    /// all of them. Entries naming unknown goods are skipped, and every satisfied entry adds a red
    /// with the same key.
    /// </summary>
    void MakeLevelCheck(LifeskillsDef def, string[] arr, int consume, long currentCurrency, ref List<RedPointsDataManager.Red> result)
    {
        foreach (string entry in arr)
        {
            string[] str = entry.Split(new char[] { ',' });
            GoodsDef goodDef = GoodsDefManager.Instance.GetDataByID(int.Parse(str[0]));
            if (goodDef == null)
                continue;

            int num = BaseManager<ItemBagPack>.Instance.GetItemNumber(goodDef.m_id, ProtoMessage.Bag_Type.Bag);
            if (num >= int.Parse(str[1]) && currentCurrency >= consume)
            {
                switch ((SecondaryManager.Type)def.m_type)
                {
                    case SecondaryManager.Type.LQ:
                        result.Add(new RedPointsDataManager.Red(RedType.FZY_LQ_LEVEL, def.m_id.ToString()));
                        break;
                    case SecondaryManager.Type.LY:
                        result.Add(new RedPointsDataManager.Red(RedType.FZY_LY_LEVEL, def.m_id.ToString()));
                        break;
                    case SecondaryManager.Type.LJ:
                        result.Add(new RedPointsDataManager.Red(RedType.FZY_LJ_LEVEL, def.m_id.ToString()));
                        break;
                }
            }
        }
    }

    #endregion
}
