/*
 * Holds the state of the current map: its id, the XML map data loaded from a file named by that
 * id, and its MapDef record. Create fills that state, announces that loading has started, and asks
 * SceneLoader to load the Unity scene. On success it sets up the camera, click checking, shadow
 * and main character before raising the load-over event. Load fills the same state without
 * touching the Unity scene. The query methods read m_mapData or m_mapDef, so one of the two must
 * run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game;
namespace Game
{
    public class Scene
    {
        private int m_mapID = 0;
        public int MapID
        {
            get { return m_mapID; }
        }
        private Light[] m_light;
        public Light[] light
        {
            get { return m_light; }
        }
        /// <summary>
        /// True only when the map definition's duel flag is exactly 1, and it needs m_mapDef to
        /// have been set by Load or Create.
        /// </summary>
        public bool CanBeDuel()
        {
            return m_mapDef.m_duel_able == 1;
        }
        public XmlConfigMap m_mapData { get; private set; }
        /// <summary>
        /// Loads only the map data and definition for sceneID, unlike Create, which also loads the
        /// Unity scene and raises events.
        /// </summary>
        public void Load(int sceneID)
        {
            m_mapID = sceneID;
            m_mapData = new XmlConfigMap();
            m_mapData.LoadFile(m_mapID.ToString());
            m_mapDef = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(m_mapID);
        }

        public MapDef m_mapDef;

        public QuadShadow m_shadow;
        
        /// <summary>
        /// The loader's result reaches the complete callback whether or not loading succeeded, and
        /// the success setup runs before that call.
        /// </summary>
        public void Create(int sceneID, Action<bool> comlpete)
        {
            m_mapID = sceneID;
            string sceneName = Util.SingleInstance.SingleInstance<SceneGroup>.instance.Get(m_mapID);
            m_mapData = new XmlConfigMap();
            m_mapData.LoadFile(m_mapID.ToString());
            m_mapDef = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(m_mapID);
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.SceneStartLoad);
            SceneLoader.LoadScene(sceneName, delegate (bool b)
            {
                if (b)
                {
                    CameraContrller.ContrllerSceneMainCamera();
                    Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.instance.m_target = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().m_transform;
                    Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.instance.SetupShakeCameraByCareer(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career);
                    Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, 0.92f, Util.Helper.GetLanguage(8));

                    Util.SingleInstance.MonoSingleInstance<ClickCheck>.GetInstance();

                    // The shadow object is created once and reused when Create runs again for a
                    // later map.
                    if (m_shadow == null)
                    {
                        m_shadow = Util.Helper.CreateGameObject<QuadShadow>();
                        m_shadow.name = "QuadShadow";
                    }
                    
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.SceneLoadOver);
                    // Set after SceneLoadOver is raised and before the main character starts
                    // working, and nothing here resets it.
                    m_createOver = true;
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.Work();
                    Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, 0.94f, Util.Helper.GetLanguage(8));
                }
                if (comlpete != null)
                {
                    comlpete(b);
                }
            }, delegate (float f, bool idDowmload)
             {
                 // Progress f is clamped to 0..1 and mapped into 0.01..0.9, so f = 0.5 gives
                 // 0.455. This leaves room for the 0.92 and 0.94 steps after loading. Text entry 9
                 // is used while downloading and 8 otherwise.
                 Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, UnityEngine.Mathf.Lerp(0.01f, 0.9f, UnityEngine.Mathf.Clamp01(f)), idDowmload ? Util.Helper.GetLanguage(9) : Util.Helper.GetLanguage(8));
             });
        }
        public bool m_createOver = false;
        /// <summary>
        /// Divides world x and z by 300 to get a 2D map position, so (600, y, 150) becomes (2,
        /// 0.5), and the height is ignored.
        /// </summary>
        public Vector2 GetScenePos(Vector3 pos)
        {
            Vector2 v = Vector2.zero;
            v.x = pos.x / 300f;
            v.y = pos.z / 300f;
            return v;
        }

        /// <summary>
        /// Drops the vertical part of the camera's forward vector and returns the rotation that
        /// turns world forward onto that horizontal facing.
        /// </summary>
        public Quaternion GetControlRotoation()
        {
            Vector3 forward = Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.instance.transform.forward;
            forward = Vector3.Scale(forward, new Vector3(1, 0, 1)).normalized;

            return Quaternion.FromToRotation(Vector3.forward, forward);
        }
        public void Release()
        {

        }
        
        /// <summary>
        /// When no collectible has this id, it logs the id and returns Vector3.zero, so a real
        /// position at the origin looks the same as a miss.
        /// </summary>
        public Vector3 GetCollcetPos(int collectId)
        {
            CollectXmlConfig data = m_mapData.Get<CollectXmlConfig>();
            
            global::CollectInfo collect = data.Get(collectId);

            if (collect == null)
            {
                Debug.Log(string.Format("未找到id = {0}的采集物", collectId));
                return Vector3.zero;
            }
            return collect.position;
        }
        public Vector3 GetNpcPos(int npcid)
        {
            NpcXmlConfig data = m_mapData.Get<NpcXmlConfig>();

            global::NpcInfo info = data.Get(npcid);
            if (info == null)
            {
                return Vector3.zero;
            }
            return info.position;
        }
        public Quaternion GetNpcDir(int npcid)
        {
            NpcXmlConfig data = m_mapData.Get<NpcXmlConfig>();

            global::NpcInfo info = data.Get(npcid);
            if (info == null)
            {
                return Quaternion.identity;
            }
            // The stored rotation is taken as degrees about the world up axis.
            return Quaternion.AngleAxis(info.rotation,Vector3.up);
        }

        public Vector3 GetMonsterPos(int monsterID)
        {
            //找到怪物刷新dat
            MonsterXmlConfig data = m_mapData.Get<MonsterXmlConfig>();

            // Scans the spawn list in order, so with duplicate ids the first entry wins, and zero
            // is returned when none match.
            for(int i = 0 ;i <data.Data.Count;i ++)
            {
                if (data.Data[i].id == monsterID)
                    return data.Data[i].position;
            }
            return Vector3.zero;
        }
        public SafeAreaXmlConfig GetSafeArea()
        {
            return m_mapData.Get<SafeAreaXmlConfig>();
        }
        public List<global::NpcInfo> GetNpcs()
        {
            NpcXmlConfig data = m_mapData.Get<NpcXmlConfig>();
            return data.GetInfos();
        }
        public List<global::MonsterInfo> GetMonsters()
        {
            MonsterXmlConfig data = m_mapData.Get<MonsterXmlConfig>();
            return data.Data;
        }

        public List<PortalInfo> GetPortals()
        {
            PortalXmlConfig data = m_mapData.Get<PortalXmlConfig>();
            // Copies the dictionary's values into a new list, so adding to or removing from the
            // result leaves the map data unchanged.
            return new List<PortalInfo>(data.m_data.Values);
        }
    }
}
