/*
 * Spawns client-side collectibles for the current map and tracks them per definition ID. It also
 * reports which collectible in range is nearest to the main character. On each map-enter event it
 * clears the tip and loads the fishing area on the configured map. It then resets isFishing,
 * respawns collectibles from the map's CollectionXmlConfig and runs any pending auto-path action.
 * FindCollect walks the character to the nearest collectible of a definition. If that collectible
 * is on another map, it requests a transfer first and stores the walk in OnMapEnter.
 * CollectionClick components fill collectTrigerEnterList, and LateUpdate broadcasts its nearest
 * entry as ShowCollectionTips every frame.
 */
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Game;
using Util.SingleInstance;
using Util.Resources;
using AI;
using Util.Network;
using ProtoMessage;
using System;
using UnityEngine.AI;
using UnityEngine.Serialization;
using Util;
using Vector3 = UnityEngine.Vector3;

public class CollectionManager : Util.BaseMonoManager<CollectionManager>
{
    public enum _State
    {
        Idle,
        Working
    }
    public class CollectionData
    {
        public Transform transform;
        public CollectDef def;
    }
    /// <summary>
    /// Keyed by the GameObject instance ID of a CollectionClick's object. Entries are added and
    /// removed by CollectionClick only.
    /// </summary>
    public Dictionary<int, CollectionData> collectTrigerEnterList = new Dictionary<int, CollectionData>();
    [FormerlySerializedAs("collectrList")]
    public Dictionary<int, List<CollectionData>> collectList = new Dictionary<int, List<CollectionData>>();
    /// <summary>
    /// Counts the fishing-area triggers the main character is inside. CollectionClick raises and
    /// lowers it, and OnMapChanged resets it to zero.
    /// </summary>
    public int isFishing = 0;
    private _State state = _State.Idle;
    public _State State {
        get;
        set;
    }
    /// <summary>
    /// The map whose "FishingArea_" plus ID prefab is loaded, both in OnMapChanged and in
    /// FishingArea.
    /// </summary>
    private int mapID = 119;
    private bool isAutoSearchRoad = false;
    private Action OnMapEnter;
    /// <summary>
    /// Destroys the objects of all previously spawned collectibles before clearing the list. If the
    /// new map has no collection config, it returns with the list left empty.
    /// </summary>
    public void Instantiate() {
        foreach (var l in collectList) {
            for (int i = 0; i < l.Value.Count; i++) {
                if (l.Value[i].transform != null) {
                    Destroy(l.Value[i].transform.gameObject);
                }
            }
        }
        collectList.Clear();
        var c = SingleInstance<Game.SceneManager>.Instance.CurScene.m_mapData.Get<CollectionXmlConfig>();
        if(c == null) {
            return;
        }
        foreach (var l in c.Data) {
            CreateCollect(l.id, l.position, l.radius, l.number);
        }
    }
    void OnEnable() {
        GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);
    }
    void OnDestroy() {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);
    }
    private GameObject fishingArea;
    void OnMapChanged() {
        GameEventManager.Instance.OnEvent<CollectionData>(GameEventEnum.ShowCollectionTips, null) ;

        // The fishing area is loaded asynchronously and placed at the prefab's own position.
        if (SingleInstance<Game.SceneManager>.instance.CurScene.MapID == mapID) {
            //钓鱼区域生成
            ResourceManager.Instance.LoadGameObject("FishingArea_" + mapID,
                (GameObject s) => {
                    fishingArea = GameObject.Instantiate(s);
                    fishingArea.transform.position = s.transform.position;
                }, true);
        }
        isFishing = 0;
        Instantiate();
      
        // OnMapEnter is set together with this flag in FindCollect. It runs after Instantiate so
        // that it searches the new map's collectibles.
        if (isAutoSearchRoad) {
            OnMapEnter();
        }
    }
    /// <summary>
    /// Loads and caches the fishing area on first use. The callback runs right away if the area is
    /// cached, otherwise after the load finishes.
    /// </summary>
    public void FishingArea(System.Action<GameObject> call) {
        if (fishingArea == null) {
            ResourceManager.Instance.LoadGameObject("FishingArea_" + mapID,
                (GameObject s) => {
                    fishingArea = GameObject.Instantiate(s);
                    fishingArea.transform.position = s.transform.position;
                    call(fishingArea);
                }, true);
        } else {
            call(fishingArea);
        }
    }
    /// <summary>
    /// Clicking a collectible only walks the character to the nearest one of the same definition.
    /// The empty callback means nothing happens on arrival.
    /// </summary>
    public void OnClickCollection(CollectionData data) {
        FindCollect(data.def, () =>
        {
        });
    }
    /// <summary>
    /// Example: number 3 gives three tries, each at a random point inside a square of half-size
    /// radius around pos. A try that finds no NavMesh within 5 units spawns nothing, so fewer than
    /// number may appear. A missing definition logs and stops the loop.
    /// </summary>
    private void CreateCollect(int defId, Vector3 pos,float radius, float number) {
        // One message object is reused by every try, and its id, position and modelID are
        // rewritten each time.
        MapObject message = new MapObject();
        message.absInfo = new AbsInfo();
        message.absInfo.position = new ProtoMessage.Vector3();
        for (int i = 0; i < number; i++) {
            var def = CollectDefManager.Instance.GetDataByID(defId);
            if(def == null) {
                UnityEngine.Debug.Log(defId + "not existance!!!");
                break;
            }
            NavMeshHit hit;
            float x = UnityEngine.Random.Range(-radius, radius);
            float z = UnityEngine.Random.Range(-radius, radius);
            var p = pos + new Vector3(x, 0, z);
            if (NavMesh.SamplePosition(p, out hit, 5f, NavMesh.AllAreas)) {
                //客户端生物预ID
                message.id = Guid.NewGuid().GetHashCode();
                message.absInfo.position.x = hit.position.x;
                message.absInfo.position.y = hit.position.y;
                message.absInfo.position.z = hit.position.z;
                message.modelID = defId;
                Game.CharacterManager.Instance.CreateCollect(message.id,message, (Collect c) =>
                {
                    var co = c;
                    CollectionData data = new CollectionData();
                    data.def = def;
                    data.transform = c.transform;
                    // Runs when the collectible's mesh is ready. It makes the mesh clickable and
                    // raises the object by half the capsule height. Example: a height of 2 lifts
                    // it by 1 unit.
                    co.getMesh = (CharacterMeshContrll m) => {
                        var click = m.gameObject.AddComponent<CollectionClick>();
                        click.item = data;
                        click.OnClick = OnClickCollection;
                        pos = co.transform.position;
                        pos.y += m.GetComponent<CapsuleCollider>().height / 2;
                        co.transform.position = pos;
                    };
                    // Registered right away, before the mesh callback has run.
                    AddCollect(data, defId);
                    co.name = string.Format("client_{0}", def.m_id);
                    if(c.GetComponent<SphereCollider>() != null) {
                        Destroy(c.GetComponent<SphereCollider>());
                    }
                });
            }
        }
    }

    private void LateUpdate() {
        if (collectTrigerEnterList.Count > 0) {
            CollectionData data = FindNearestMe();
            GameEventManager.Instance.OnEvent<CollectionData>(GameEventEnum.ShowCollectionTips, data);
        } else {
            GameEventManager.Instance.OnEvent<CollectionData>(GameEventEnum.ShowCollectionTips, null);
        }
    }
    /// <summary>
    /// An entry without a transform is a fishing item. While isFishing is above zero it is returned
    /// right away. Otherwise the whole dictionary is cleared and the loop stops, since break leaves
    /// the foreach before it goes on. The rest are sorted by distance. Example: entries at 2.5 and
    /// 1.2 return the 1.2 one.
    /// </summary>
    CollectionData FindNearestMe() {
        dolist.Clear();
        foreach (var item in collectTrigerEnterList) {
            if (item.Value.transform == null) {
                if(isFishing > 0) {
                    return item.Value;
                } else {
                    dolist.Clear();
                    collectTrigerEnterList.Clear();
                    break;
                }
            }
            Vector3 pos = item.Value.transform.position;
            DistanceObject dio;
            dio.data = item.Value;
            dio.distance = Vector3.Distance(MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position, pos);
            dolist.Add(dio);
        }
        dolist.Sort((DistanceObject a, DistanceObject b) =>
        {
            return a.distance.CompareTo(b.distance);
        });

        return dolist.Count > 0? dolist[0].data as CollectionData : null;
    }
    /// <summary>
    /// Scratch list shared by FindNearestMe and GetNearestCollectionData. Each clears it before
    /// use.
    /// </summary>
    List<DistanceObject> dolist = new List<DistanceObject>();
    public struct DistanceObject
    {
        /// <summary>
        /// Kept as object, so callers cast it back to CollectionData.
        /// </summary>
        public object data;
        public float distance;
    }
    public void AddCollect(CollectionData data, int defId) {
        if (!collectList.ContainsKey(defId)) {
            collectList.Add(defId, new List<CollectionData>());
        }
        collectList[defId].Add(data);
    }
    /// <summary>
    /// The transfer branch is taken when the map differs, or when no live collectible of this
    /// definition is listed on the current map. In the second case it requests a transfer to the
    /// same map.
    /// </summary>
    public void FindCollect(CollectDef def, Action callback, Action onCancel = null) {
        var collect = GetNearestCollectionData(def.m_id);

        if (collect == null || SceneManager.instance.CurScene.MapID != def.m_mapID) {
            isAutoSearchRoad = true;
            SceneManager.instance.RequestTransfertoMap(def.m_mapID);
            // Runs from OnMapChanged once the new map's collectibles exist. It looks up the
            // nearest one again and logs a configuration hint if none is found.
            OnMapEnter = () => {
                isAutoSearchRoad = false;
                collect = GetNearestCollectionData(def.m_id);
                if (collect == null) {
                    Debug.Log("是否在Collect.xls的map_ID对应的地图上配置相应的采集物"); return;
                }
                Util.BaseManager<MainCharacterAIHelper>.Instance.MoveToTargetPos(collect.transform.position, 1f, () =>
                {
                    if (callback != null) {
                        callback();
                    }
                }, onCancel, false);
            };
        }else {
            //同一张地图
            Util.BaseManager<MainCharacterAIHelper>.Instance.MoveToTargetPos(collect.transform.position, 1f, () =>
            {
                if (callback != null) {
                    callback();
                }
            }, onCancel, false);
        }
    }

    public CollectionData GetNearestCollectionData(int collectId) {
        List<CollectionData> l;
        if (collectList.TryGetValue(collectId, out l)) {
            dolist.Clear();
            // Loops backwards so that RemoveAt does not shift entries that have not been visited
            // yet. A destroyed object's transform compares equal to null in Unity, so those
            // entries are pruned here.
            for (int i = l.Count - 1; i >= 0; i--) {
                CollectionData data = l[i];
                if (data.transform == null) {
                    l.RemoveAt(i);
                } else {
                    Vector3 pos = data.transform.position;
                    DistanceObject dio;
                    dio.data = data;
                    dio.distance = Vector3.Distance(MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position, pos);
                    dolist.Add(dio);
                }
            }
            dolist.Sort((DistanceObject a, DistanceObject b) =>
            {
                return a.distance.CompareTo(b.distance);
            });
            // Returns null when the definition ID is not listed or when every entry was pruned.
            if (dolist.Count > 0) return dolist[0].data as CollectionData;
        }

        return null;
    }
    public class CollectionStateInfo
    {
        public SecondaryManager.Type type;
        public bool isWorking;
        public Action interruptCallback;
    }

    #region Msg
    public void SendStart(int configId) {
        var msg = new GatherStartRequest();
        msg.configId = configId;
        SingleInstance<TCPConnection>.Instance.Send(MID.GatherStartReq, msg);
    }
    public void SendInterrupt(int id){
    }
    
    public void SendFinish(int id) {
        var msg = new GatherFinshRequest();
        msg.configId = id;
        SingleInstance<TCPConnection>.Instance.Send(MID.GatherFinshReq, msg);
    }
    #endregion
    public override void Free()
    {
    }

    /// <summary>
    /// Linear scan that returns the first definition whose m_monsterID matches, or null.
    /// </summary>
    public CollectDef GetCollectDefByDropConfigID(int id) {

        foreach (var i in CollectDefManager.Instance.data) {
            if (i.Value.m_monsterID == id) {
                return i.Value;
            }
        }
        return null;
    }

    public override void Dispose() {
        base.Dispose();
        ManagerCollect.instance.Remove<CollectionManager>();
    }

    /// <summary>
    /// Takes the first ';'-separated entry and uses its second ','-separated field as the goods ID.
    /// Example: "a,1001,5;b,2002,1" gives 1001. Too few fields throws IndexOutOfRangeException, and
    /// a non-numeric field throws FormatException.
    /// </summary>
    public GoodsDef GetItem(string rewardContent) {
        var s1 = rewardContent.Split(new char[] { ';' });
        var s2 = s1[0].Split(new char[] { ',' });
        int goodsId = int.Parse(s2[1]);
        return GoodsDefManager.Instance.GetDataByID(goodsId);
    }
}
