/*
 * Spawns gatherable objects on the client for the current map and tracks them in collectList. For
 * each config entry of type 0, a number of copies are scattered around the configured point and
 * snapped to the NavMesh. Gathering is then switched on only for objects whose config ID appears
 * in a "type 4" condition of a received task. Start and finish of a gather are sent to the server.
 * One SelectData instance marks the currently selected object with an effect and a distance-check
 * coroutine.
 */
using Game;
using ProtoBuf;
using ProtoMessage;
using System.Collections.Generic;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.AI;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    public class CollectGatherManager : Util.BaseManager<CollectGatherManager>
    {
        /// <summary>
        /// Each spawned object takes the next value. LoadCollects does not reset it, so IDs keep
        /// growing across map loads.
        /// </summary>
        public static long Id_Alloc = 1000;

        private GameObject container;
        /// <summary>
        /// One builder is reused for every spawn; its id, position and modelID are overwritten
        /// before each CreateCollect call.
        /// </summary>
        private MapObject mapObjectBuilder;
        /// <summary>
        /// One request object is reused for every finish message, with id and configId overwritten
        /// before each send.
        /// </summary>
        private ProtoMessage.GatherFinshRequest gatherMsg = new GatherFinshRequest();

        public Collect curCollectTarget { get; set; }
        public List<Collect> collectList = new List<Collect>();

        SelectData currentSelectEff;
        public SelectData CurrentSelectEff
        {
            get { return currentSelectEff; }
            set
            {
                // The first assignment stores the given SelectData itself. Later assignments stop
                // the old target's distance coroutine and copy only value.data into the stored
                // instance, so its selection effect object carries over.
                if (currentSelectEff == null)
                {
                    currentSelectEff = value;
                }
                else
                {
                    if (currentSelectEff.data != null && currentSelectEff.checkDis != null)
                    {
                        currentSelectEff.data.StopCoroutine(currentSelectEff.checkDis);
                    }
                    currentSelectEff.data = value.data;
                }
                // Activates the new target and starts CheckDistance on it. The handle is kept so
                // the next switch can stop it. value and value.data must be non-null.
                currentSelectEff.data.gameObject.SetActive(true);
                currentSelectEff.checkDis = currentSelectEff.data.StartCoroutine(currentSelectEff.data.CheckDistance());
            }
        }

        public class SelectData
        {
            public Collect data;
            GameObject selectEffect;
            public Coroutine checkDis;
            public SelectData(Collect data)
            {
                this.data = data;
            }

            public void ShowEffect()
            {
                if (selectEffect == null)
                {
                    // The first call loads the effect prefab asynchronously, so the effect appears
                    // only once the callback instantiates it and attaches it under the target.
                    SingleInstance<ResourceManager>.Instance.LoadGameObject("FX_tongyong_caijiwuxuanzhong_01", (obj) =>
                    {
                        selectEffect = GameObject.Instantiate(obj);
                        Helper.AddChild(data.transform, selectEffect.transform);
                    }, true);
                }
                else
                {
                    // Later calls move the existing effect under the current target and show it
                    // again.
                    Helper.AddChild(data.transform, selectEffect.transform);
                    selectEffect.SetActive(true);
                }
            }

            public void Close()
            {
                if (selectEffect != null)
                {
                    // The effect is detached and hidden rather than destroyed, so ShowEffect can
                    // reuse it.
                    selectEffect.transform.SetParent(null);
                    selectEffect.SetActive(false);
                }
            }
        }

        public void LoadCollects(int mapId)
        {
            // Objects from the previous map are destroyed first, and both the CharacterManager
            // dictionary and the local list are cleared before new ones spawn.
            foreach (var item in collectList)
            {
                if (item != null)
                {
                    GameObject.Destroy(item.gameObject);
                }
            }
            var dic = BaseManager<CharacterManager>.instance.GetCollects();
            dic.Clear();
            collectList.Clear();

            container = new GameObject();
            container.transform.localPosition = Vector3.zero;

            mapObjectBuilder = new MapObject();
            // The nested absInfo and position objects are created once here. CreateCollect only
            // writes into them.
            mapObjectBuilder.absInfo = new AbsInfo();
            mapObjectBuilder.absInfo.position = new ProtoMessage.Vector3();
            CollectXmlConfig dataConfig = SceneManager.Instance.CurScene.m_mapData.Get<CollectXmlConfig>();
            foreach (var item in dataConfig.Data)
            {
                CollectDef def = CollectDefManager.instance.GetDataByID(item.id);

                // Only entries whose config exists and has m_type 0 are spawned.
                if (def != null && def.m_type == 0)
                {
                    CreateCollect(item.id, item.position, item.radius, item.number);
                }
            }
        }

        public void CollectComplete(long id, int configId)
        {
            gatherMsg.id = id;
            gatherMsg.configId = configId;
            TCPConnection.Instance.Send(MID.GatherFinshReq, gatherMsg);
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.IDLE_STATE);
            // With id 0 the current target is removed locally, from CharacterManager, from the
            // list and from the scene, so curCollectTarget must be set on this path.
            if (id == 0)
            {
                BaseManager<CharacterManager>.instance.DelCollect(curCollectTarget.mInfoBase.ID);
                collectList.Remove(curCollectTarget);
                GameObject.Destroy(curCollectTarget.gameObject);
            }
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Collect_Completed);
        }

        public void CollectStart(long id, int configId)
        {
            GatherStartRequest request = new GatherStartRequest();
            request.id = id;
            request.configId = configId;
            TCPConnection.Instance.Send(MID.GatherStartReq, request);
        }

        public void CollectCancel()
        {
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.IDLE_STATE);
        }

        private void CreateCollect(int defId, Vector3 pos, float radius, float number)
        {
            // count is successful spawns and sum is attempts. The loop stops once count reaches
            // number or sum passes 100. Because sum is checked after it is increased, at most 101
            // attempts run. As a do-while, it runs at least once even when number is 0.
            int count = 0, sum = 0;
            do
            {
                CollectDef def = SingleInstance<CollectDefManager>.Instance.GetDataByID(defId);
                if (def == null)
                {
                    Debug.Log(defId + "not existance!!!");
                    return;
                }
                string url = def.m_meshName;
                // Calculate random point
                float randomDirectionX = Random.Range(-radius, radius);
                float randomDirectionZ = Random.Range(-radius, radius);
                Vector3 result = pos + new Vector3(randomDirectionX, 0f, randomDirectionZ);

                // Keeps the point only if a NavMesh position lies within 5 units, searching all
                // areas. Otherwise the attempt counts toward sum without spawning.
                if (NavMesh.SamplePosition(result, out NavMeshHit navMeshHit, 5, -1))
                {
                    mapObjectBuilder.id = Id_Alloc++;
                    mapObjectBuilder.absInfo.position.x = navMeshHit.position.x;
                    mapObjectBuilder.absInfo.position.y = navMeshHit.position.y;
                    mapObjectBuilder.absInfo.position.z = navMeshHit.position.z;
                    mapObjectBuilder.modelID = defId;

                    Collect collect = BaseManager<CharacterManager>.Instance.CreateCollect(mapObjectBuilder.id, mapObjectBuilder);
                    collectList.Add(collect);
                    // Names spawned objects "client_" plus their ID, e.g. "client_1000" for the
                    // first one.
                    collect.name = string.Format("client_{0}", collect.mInfoBase.ID);
                    count++;
                }
                //防止采集数量不满足
                sum++;
            } while (count < number && sum <= 100);

            // Runs after spawning so the new objects get the right gather state at once. A missing
            // config returns early and skips this.
            OnTaskChanged();
        }

        void UpdateTaskCollect(List<int> defIdList)
        {
            foreach (var item in collectList)
            {
                if (item != null)
                {
                    // Gathering is enabled for an object when its ConfigID is in the list and
                    // disabled otherwise.
                    bool live = defIdList.Contains(item.mInfoBase.ConfigID);
                    item.SetGatherEnable(live);
                }
            }
        }
        public void OnTaskChanged()
        {
            List<int> defIdList = new List<int>();
            List<Task> tasks = BaseManager<TasksManager>.Instance.GetTasks(new Task_State[] { Task_State.Received }, new Task_Type[] { Task_Type.All_Task_Type }, 1000);
            foreach (var item in tasks)
            {
                TaskDef def = SingleInstance<TaskDefManager>.Instance.GetDataByID(item.ConfigID);
                // A condition must split into exactly three comma-separated parts. When the first
                // part is 4, the second is taken as a collect config ID, so "4,1203,5" adds 1203.
                // Any other shape leaves mainId at 0 and the task is skipped.
                string[] conditions = def.m_conditions.Split(',');
                int mainId = 0;
                if (conditions != null && conditions.Length == 3 && int.TryParse(conditions[0], out mainId))
                {
                    mainId = int.Parse(conditions[0]);
                }
                int defId;
                if (mainId == 4 && int.TryParse(conditions[1], out defId))
                {
                    defIdList.Add(defId);
                }
            }
            UpdateTaskCollect(defIdList);
        }

        public override void Init()
        {

        }

        public override void Dispose()
        {

        }

        public override void Free()
        {
            // Destroys and clears only the local list; the CharacterManager collect dictionary is
            // not cleared here.
            foreach (var item in collectList)
            {
                if (item != null)
                {
                    GameObject.Destroy(item.gameObject);
                }
            }
            collectList.Clear();
        }
    }
}
