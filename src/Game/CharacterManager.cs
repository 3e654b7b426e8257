/*
 * Keeps the client-side registry of scene objects other than the main character, with one
 * dictionary per kind keyed by server object id: other players, monsters, NPCs, gatherable
 * objects, pets, scene effects and statues. Server MapObject messages enter through CreateObject,
 * which dispatches on the type code to a typed Create method. Those methods share CreateCharacter
 * to take a pooled instance and register it, then fill it with CreateByMessage. Lookups, distance
 * queries and skill target selection read these dictionaries, usually measuring against the main
 * character singleton. The Del methods, Free, RemoveMonster and ReleaseAllCharacter remove entries
 * and their game objects, and Init must run first because it creates every dictionary and the
 * reusable revise request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util.Network;
using ProtoMessage;
using Util.DebugTools;
using Util;
using Util.Pool;
using Util.SingleInstance;
using System.Linq;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    class CharacterManager : BaseManager<CharacterManager>
    {
        /// <summary>
        /// Each dictionary maps a server object id to its live instance. They stay null until Init
        /// runs, and Dispose sets four of them back to null.
        /// </summary>
        Dictionary<long, OtherPlayer> m_players = null;
        Dictionary<long, NPC> m_npcs = null;
        Dictionary<long, Monster> m_monsters = null;
        Dictionary<long, Collect> m_collects = null;

        /// <summary>
        /// Public, unlike the other collections. Pets are not taken from the pool here: CreatePet
        /// registers an instance built elsewhere.
        /// </summary>
        public Dictionary<long,Pet> m_pets = null;
        /// <summary>
        /// A single request object reused by every RequestReviseCharacter call. Init allocates its
        /// nested vectors, and each send overwrites them in place.
        /// </summary>
        ProtoMessage.ReviseObjectRequest reqReviseCharacter = new ProtoMessage.ReviseObjectRequest();

        /// <summary>
        /// Shared scratch list filled by GetBossList and GetNearestBoss. Each call clears it, so a
        /// list returned by GetBossList changes on the next call to either method.
        /// </summary>
        List<Monster> monsterListTemp = new List<Monster>();

        Dictionary<long, SceneEffect> m_effects = null;    //表现特效集合
        Dictionary<long, Worship> m_worship = null;  //雕像集合 20200420
        /// <summary>
        /// Only sets FreeType to NeedFreeOnChangeMap. The dictionaries are created in Init, not
        /// here.
        /// </summary>
        public CharacterManager()
        {
            FreeType = ManagerFreeType.NeedFreeOnChangeMap;
        }

        public override void Init()
        {
       

            // Allocates the nested position, direction and target vectors so
            // RequestReviseCharacter can assign their x, y and z fields directly without null
            // checks.
            reqReviseCharacter.absInfos = new AbsInfo();
            reqReviseCharacter.absInfos.position = new ProtoMessage.Vector3();
            reqReviseCharacter.absInfos.direction = new ProtoMessage.Vector3();
            reqReviseCharacter.absInfos.targetPosition = new ProtoMessage.Vector3();

           // Calling Init again replaces the dictionaries and forgets earlier entries without
           // destroying their game objects.
           m_players = new Dictionary<long, OtherPlayer>();
           m_npcs = new Dictionary<long, NPC>();
           m_monsters = new Dictionary<long, Monster>();
           m_collects = new Dictionary<long, Collect>();

            m_pets = new Dictionary<long, Pet>();
            m_effects = new Dictionary<long, SceneEffect>();
            m_worship = new Dictionary<long, Worship>();
        }

        /// <summary>
        /// Dispatches one server object on its type code: 1 player, 2 monster, 3 NPC, 4 gatherable,
        /// 6 scene effect, 9 statue. Code 0 and any other code create nothing. An id already
        /// registered in the matching dictionary is skipped inside CreateCharacter.
        /// </summary>
        public void CreateObject(MapObject o)
        {


            CharacterUnitBase unit = null;

            switch (o.type)
            {
                case 0://null
                    break;
                case 1://玩家
                  
                    unit = CreateOtherPlayer(o.id, o);                    
                    break;
                case 2://怪物
                    unit = CreateMonster(o.id, o);
                    break;
                case 3://NPC
                    unit = CreateNPC(o.id, o);
                    break;
                case 4://采集
                    unit = CreateCollect(o.id, o);
                    break;
                case 6: //特效 例如石碑
                    unit = CreateEffect(o.id, o);
                    break;
                case 9: //雕像
                    unit = CreateWorship(o.id, o);
                    break;
            }
        }

        /// <summary>
        /// Batch form of the same dispatch. A null list is logged and ignored, and each element is
        /// handled on its own, so a duplicate id only skips that element.
        /// </summary>
        public void CreateObject(List<MapObject> list)
        {
            if (null == list)
            {
                DebugHelper.LogError("CreateObject list is null", DebugTypeEnum.Base);
                return;
            }

            CharacterUnitBase unit = null;

            int num = list.Count;
           
            for (int i = 0; i < num; i++)
            {
                var o = list[i];
                switch (o.type)
                {
                    case 0://null
                        break;
                    case 1://玩家
                        if(o.modelID == 50008)
                        {
                            Debug.Log(o.modelID);
                        }
                        unit = CreateOtherPlayer(o.id, o);
                     
                        break;
                    case 2://怪物
                        unit = CreateMonster(o.id, o);
                        break;
                    case 3://NPC
                        unit = CreateNPC(o.id, o);
                        break;
                    case 4://采集
                        unit = CreateCollect(o.id, o);
                        break;
                    case 6: //特效 例如石碑
                        unit = CreateEffect(o.id, o);
                        break;
                    case 9: //雕像
                        unit = CreateWorship(o.id, o);
                        break;
                }
            }
        }

        /// <summary>
        /// Every typed Create method follows this pattern. CreateCharacter returns null when the id
        /// is already present; the existing object is then left untouched and null comes back.
        /// Otherwise the new pooled instance is already registered before CreateByMessage fills it
        /// from the message.
        /// </summary>
        public Monster CreateMonster(long id, MapObject message)
        {
            var ret = CreateCharacter<Monster>(id, ref m_monsters);

            if (ret == null)
                return null;
            ret.CreateByMessage(message);

            return ret;
        }

        public OtherPlayer CreateOtherPlayer(long id, MapObject message)
        {
            
            var ret = CreateCharacter<OtherPlayer>(id, ref m_players);

            if (ret == null)
                return null;
            ret.CreateByMessage(message);

          
            return ret;
        }

        public Worship CreateWorship(long id, MapObject message)
        {
            var ret = CreateCharacter<Worship>(id, ref m_worship);

            if (ret == null)
                return null;
            ret.CreateByMessage(message);

            return ret;
        }

        /// <summary>
        /// Maps the Unity instance id of each player's mesh game object to that object. Only
        /// CheckOtherPlayer fills it.
        /// </summary>
        Dictionary<int,GameObject> otherModels = new Dictionary<int, GameObject>();
        /// <summary>
        /// Records a player's mesh object by instance id and logs when that game object was already
        /// recorded, which means two players share one mesh object. Players without a meshControl
        /// are ignored.
        /// </summary>
        private void CheckOtherPlayer(OtherPlayer otherplayer)
        {
            if(otherplayer.meshControl != null)
            {
                int instanceId = otherplayer.meshControl.gameObject.GetInstanceID();
                GameObject go = null;
                if(!otherModels.TryGetValue(instanceId,out go))
                {
                    go = otherplayer.meshControl.gameObject;
                    otherModels.Add(instanceId, go);
                }
                else
                {
                    Debug.Log("有重复的");
                }
            }
        }

        public bool CheckOtherPlayerIsCollectByDis(float dis)
        {
            List<OtherPlayer> otherList = new List<OtherPlayer>();
            foreach(var other in m_players)
            {
                float distance = Vector3.Distance(other.Value.m_transform.position, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position);

                if (distance < dis)
                {
                    otherList.Add(other.Value);
                }
            }

            foreach(var other in otherList)
            {
                if (other.GetState() == CharacterStateType.COLLECT_STATE)
                    return true;
            }
                    
            return false;
        }

        public NPC CreateNPC(long id, MapObject message)
        {
            var ret = CreateCharacter<NPC>(id, ref m_npcs);

            if (ret == null)
                return null;
            ret.CreateByMessage(message);

            return ret;
        }

        /// <summary>
        /// The optional callback receives the raw result of CreateCharacter, which is null when the
        /// id is already registered.
        /// </summary>
        public Collect CreateCollect(long id, MapObject message,Action<Collect> call1 = null)
        {
            var ret = CreateCharacter<Collect>(id, ref m_collects);
            if (call1 != null)
                call1(ret);

            if (ret == null)
                return null;

            ret.CreateByMessage(message);

            return ret;
        }

        /// <summary>
        /// Unlike the other Create methods, this takes a ready instance and inserts it under id, or
        /// replaces whatever is stored there.
        /// </summary>
        public void CreatePet(long id, Pet pet)
        {
            if (m_pets.ContainsKey(id))
            {
                m_pets[id] = pet;
            }
            else
            {
                m_pets.Add(id, pet);
            }
        }

        /// <summary>
        /// Follows the same pattern as the other Create methods, but logs the id on every call,
        /// including when the id already exists and null is returned.
        /// </summary>
        public SceneEffect CreateEffect(long id, MapObject message)
        {
            
            var ret = CreateCharacter<SceneEffect>(id, ref m_effects);

            if (ret != null)
                ret.CreateByMessage(message);
            Debug.Log("创建 effect " + id);

            return ret;
        }

       
        /// <summary>
        /// Searches players, monsters, NPCs, gatherables, then pets, and returns the first match,
        /// so an id found in an earlier collection wins. Scene effects, statues and the main
        /// character are not searched. Returns null when nothing matches.
        /// </summary>
        public MessageCharacter GetCharacter(long id)
        {
            MessageCharacter ret = null;

            {
                var select = GetPlayer(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            {
                var select = GetMonster(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            {
                var select = GetNPC(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            {
                var select = GetCollect(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            {
                var select = GetPet(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            return ret;
        }

        /// <summary>
        /// Performs the same search as GetCharacter, but first compares id with the main
        /// character's own id, so the local player can also be returned here.
        /// </summary>
        public CharacterUnitBase GetBaseCharacter(long id)
        {
            CharacterUnitBase ret = null;

            // Reads the main character singleton, so that singleton must exist whenever this
            // method is called.
            if(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id == id)
            {
                return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            }


            {
                var select = GetPlayer(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            {
                var select = GetMonster(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            {
                var select = GetNPC(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            {
                var select = GetCollect(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            {
                var select = GetPet(id);
                ret = select;
                if (select != null)
                    return ret;
            }

            return ret;
        }

        public NPC GetNPC(long id)
        {
            return GetCharacter<NPC>(id, ref m_npcs);
        }

        public Pet GetPet(long id)
        {
            return GetCharacter<Pet>(id, ref m_pets);
        }

        /// <summary>
        /// Linear scan that returns the first NPC whose config id matches. When several NPCs share
        /// a config id, the dictionary's enumeration order decides which one is returned.
        /// </summary>
        public NPC GetNPCByConfigID(long id)
        {
            foreach (KeyValuePair<long, NPC> pair in m_npcs)
            {
                if (pair.Value.mInfoBase.ConfigID == id)
                {
                    return pair.Value;
                }
            }
           return null;
        }

        /// <summary>
        /// Reads the position from the map's XML config rather than from spawned NPCs, so it also
        /// works for NPCs not present in the scene. A new XmlConfigMap is loaded on every call,
        /// using the map id as the file name. An unknown npc id yields Vector3.zero, which cannot
        /// be told apart from an NPC placed at the origin.
        /// </summary>
        public UnityEngine.Vector3 GetNPCPosByConfigID(int mapid,int npcid)
        {
            XmlConfigMap _XmlConfigMap = new XmlConfigMap();
            _XmlConfigMap.LoadFile(mapid.ToString());
            var npcInfos = _XmlConfigMap.Get<NpcXmlConfig>();
            var info = npcInfos.Get(npcid);

            if(info == null)
            {
                return UnityEngine.Vector3.zero;
            }

            return info.position;
        }

        //  获取玩家
        public OtherPlayer GetPlayer(long id)
        {
            return GetCharacter<OtherPlayer>(id, ref m_players);
        }

        public Monster GetMonster(long id)
        {
            return GetCharacter<Monster>(id, ref m_monsters);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. A Del call made while a caller enumerates it
        /// makes that enumeration throw InvalidOperationException.
        /// </summary>
        public Dictionary<long, Monster> GetMonsters()
        {
            return m_monsters;
        }

        public Collect GetCollect(long id)
        {
            return GetCharacter<Collect>(id, ref m_collects);
        }
        public Dictionary<long, Collect> GetCollects()
        {
            return m_collects;
        }


        /// <summary>
        /// Sorts every gatherable by DistanceToMainCharacter, ascending, into a new list on each
        /// call. It returns the nearest one whose config id matches and whose gatherEnable is set,
        /// or null if none qualifies.
        /// </summary>
        public  Collect FindCollect(int config)
        {
            foreach (KeyValuePair<long,Collect> pair in m_collects.OrderBy(o => o.Value.DistanceToMainCharacter).ToList())
            {
                if (pair.Value.mInfoBase.ConfigID == config && pair.Value.gatherEnable)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts only gatherables that match config and have gatherEnable set; disabled ones with
        /// the same config are not counted.
        /// </summary>
        public int GetCollectCount(int config)
        {
            int count = 0;
            foreach (KeyValuePair<long, Collect> pair in m_collects)
            {
                if (pair.Value.mInfoBase.ConfigID == config && pair.Value.gatherEnable)
                {
                    ++count;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns the first monster in enumeration order that is alive, not marked m_bWillDead,
        /// not of base type 3, and strictly closer than dis to pos. The loop breaks on that match,
        /// so minDis never narrows a later comparison. Example: with dis 10 and monsters at 8 and 3
        /// enumerated in that order, the one at 8 is returned.
        /// </summary>
        public MessageCharacter GetMonsterByDis(Vector3 pos, float dis)
        {
            MessageCharacter ret = null;

            float minDis = dis;

            foreach (var pair in m_monsters.Values)
            {
                float distance = Vector3.Distance(pos, pair.m_transform.position);

                if (pair.GetState() != CharacterStateType.DEAD_STATE
                    && !pair.m_bWillDead
                    && distance < minDis
                    && pair.m_info.m_baseInfo.m_type != 3//目前过滤雕像
                )
                {
                    ret = pair;
                    minDis = distance;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Applies the same first-match rule to NPCs, without any state filtering.
        /// </summary>
        public  MessageCharacter GetNpcByDis(Vector3 pos, float dis)
        {
            MessageCharacter ret = null;

            float minDis = dis;

            foreach (var pair in m_npcs.Values)
            {
                float distance = Vector3.Distance(pos, pair.m_transform.position);

                if (distance < minDis)
                {
                    ret = pair;
                    minDis = distance;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Collects every NPC strictly closer than dis to pos. minDis stays equal to dis
        /// throughout.
        /// </summary>
        public List<MessageCharacter> GetNpcsByDis(Vector3 pos, float dis)
        {
            List<MessageCharacter> ret = new List<MessageCharacter>();

            float minDis = dis;

            foreach (var pair in m_npcs.Values)
            {
                float distance = Vector3.Distance(pos, pair.m_transform.position);

                if (distance < minDis)
                {
                    ret.Add(pair);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns an empty list when the player has not joined a team. Otherwise each team member
        /// id is looked up among other players; members absent from m_players are skipped, and the
        /// rest are kept when strictly closer than dis to pos.
        /// </summary>
        public List<OtherPlayer> GetTeamPlayerByDis(Vector3 pos, float dis)
        {
            List<OtherPlayer> ret = new List<OtherPlayer>();

            if (!BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                return ret;
            }

            var team = BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo();

            foreach (var info in team.relationObjects)
            {
                OtherPlayer other = null;
                if (m_players.TryGetValue(info.id, out other))
                {
                    float distance = Vector3.Distance(other.m_transform.position, pos);

                    if (distance < dis)
                    {
                        ret.Add(other);
                    }
                }
            }

            return ret;
        }

        //	获取boss
        public List<Monster> GetBossList()
        {
            // The shared monsterListTemp is returned as is, so callers must use or copy it before
            // the next GetBossList or GetNearestBoss call.
            monsterListTemp.Clear();

            foreach (KeyValuePair<long, Monster> pair in m_monsters)
            {
                if (pair.Value.m_info.isBoss)
                    monsterListTemp.Add(pair.Value);
            }

            return monsterListTemp;
        }

        //  获取最近的boss
        public Monster GetNearestBoss()
        {
            // Gathers the bosses into the shared scratch list and sorts it with Monster's own
            // comparison. The element that ends up first is returned, or null when there is no
            // boss. The list is left holding the sorted bosses.
            monsterListTemp.Clear();

            foreach (KeyValuePair<long, Monster> pair in m_monsters)
            {
                if (pair.Value.m_info.isBoss)
                    monsterListTemp.Add(pair.Value);
            }

            if (monsterListTemp.Count > 0)
            {
                monsterListTemp.Sort();

                return monsterListTemp[0];

            }

            return null;
        }

        /// <summary>
        /// Returns the first monster in enumeration order whose config id matches, or null.
        /// </summary>
        public Monster GetMonsterByConfig(int configid)
        {
            foreach (KeyValuePair<long, Monster> pair in m_monsters)
            {
                if (pair.Value.mInfoBase.ConfigID == configid)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        public List<Monster> GetMonsterListByDis(Vector3 pos, float dist)
        {
            // Distance comes from each monster's DistanceToMainCharacter. Monsters that are dead,
            // about to die or of base type 3 are excluded.
            List<Monster> list = new List<Monster>();
            foreach (var info in m_monsters.Values)
            {
                if (info.DistanceToMainCharacter < dist 
                    && !info.m_bWillDead 
                    && info.GetState() != CharacterStateType.DEAD_STATE
                    && info.m_info.m_baseInfo.m_type != 3//目前过滤雕像
                )
                {
                    list.Add(info);
                }
            }

            return list;
        }

        /// <summary>
        /// Keeps only living, not-dying monsters strictly within dist of pos whose base type is 1,
        /// 2 or 6. Every other type, type 3 included, is left out.
        /// </summary>
        public List<Monster> GetMonsterListByDisAndEnemy(Vector3 pos, float dist)
        {
            List<Monster> list = new List<Monster>();
            foreach (var info in m_monsters.Values)
            {
                if (info.DistanceToTargetPos(pos) < dist
                    && !info.m_bWillDead
                    && info.GetState() != CharacterStateType.DEAD_STATE)
                {
                    if (info.m_info.m_baseInfo.m_type == 1 
                        || info.m_info.m_baseInfo.m_type == 2
                        || info.m_info.m_baseInfo.m_type == 6)
                    {//玩法战斗不算敌对点
                        list.Add(info);
                    }                
                }
            }

            return list;
        }

        /// <summary>
        /// Uses the same distance and life checks as GetMonsterListByDisAndEnemy. It selects on
        /// config id equal to monsterId instead of on the type list, and excludes base type 3.
        /// </summary>
        public List<Monster> GetSpecialMonsterListByDis(Vector3 pos, float dist, int monsterId)
        {
            List<Monster> list = new List<Monster>();
            foreach (var info in m_monsters.Values)
            {
                if (info.DistanceToTargetPos(pos) < dist
                    && !info.m_bWillDead
                    && info.GetState() != CharacterStateType.DEAD_STATE
                    && info.m_info.ConfigID == monsterId
                    && info.m_info.m_baseInfo.m_type != 3//目前过滤雕像
                )
                {
                    list.Add(info);
                }
            }

            return list;
        }

        /// <summary>
        /// Builds one list of units within dis of pos: first players, then monsters, then pets,
        /// then the main character. Monsters and pets must be alive and not m_bWillDead. The main
        /// character is added on distance alone.
        /// </summary>
        public List<CharacterUnitBase> GetCharacterListByDis(Vector3 pos, float dis)
        {
            List<CharacterUnitBase> list = new List<CharacterUnitBase>();

            foreach (var pair in m_players.Values)
            {
                float distance = Vector3.Distance(pos, pair.m_transform.position);

                if (distance < dis
                    && !pair.m_bWillDead
                    && pair.GetState() != CharacterStateType.DEAD_STATE
                )
                {
                    list.Add(pair);
                }

                // This check is independent of the one above, so a friendly player in range is
                // added even when dead or about to die.
                if (distance < dis
                    && pair.GetBattleTargetType() == BattleTargetType.Friend)
                {

                    {
                        list.Add(pair);
                    }
                }
            }

            foreach (var pair in m_monsters.Values)
            {
                float distance = Vector3.Distance(pos, pair.m_transform.position);

                if (distance < dis
                    && !pair.m_bWillDead
                    && pair.GetState() != CharacterStateType.DEAD_STATE
                )
                {
                    list.Add(pair);
                }
            }

            foreach (var pair in m_pets.Values)
            {
                float distance = Vector3.Distance(pos, pair.m_transform.position);

                if (distance < dis
                    && !pair.m_bWillDead
                    && pair.GetState() != CharacterStateType.DEAD_STATE
                )
                {
                    list.Add(pair);
                }
            }

            {
                float distance = Vector3.Distance(pos, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position);
                if (distance < dis)
                {
                    list.Add(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance);
                }
            }

            return list;
        }

       
        public bool CheckHaveMonster()
        {
            if (m_monsters.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The id's kind is not known here, so every collection is tried. Each Del call does
        /// nothing when the id is absent from its dictionary.
        /// </summary>
        public void DelPerson(long id)
        {
            DelMonster(id);
            DelPlayer(id);
            DelNpc(id);
            DelCollect(id);
            DelEffect(id);
            DelPet(id);
            DelWorship(id);
        }

        /// <summary>
        /// Pets go back to PetAPI through RecoverPet rather than through Helper.RemoveGameObject.
        /// If PetManager reports the id as a pet, its entry in PetAPI's outShowDic is dropped
        /// first. The dictionary entry is removed last.
        /// </summary>
        public void DelPet(long id)
        {
            Pet pet = null;
            if (m_pets.TryGetValue(id, out pet))
            {
                if (BaseManager<PetManager>.Instance.HasPet(id))
                {
                     BaseManager<PetAPI>.Instance.outShowDic.Remove(id);
                }

                BaseManager<PetAPI>.Instance.RecoverPet(pet.gameObject);
                Debug.Log("同步回收宠物对象:" + id + "instanceID:" + pet.gameObject.GetInstanceID());
                m_pets.Remove(id);
            }
        }

        /// <summary>
        /// Removes the game object through Helper before dropping the entry. Ids that are not
        /// present are ignored; the other typed Del methods follow the same pattern.
        /// </summary>
        public void DelMonster(long id)
        {
            Monster monster = null;
            if (m_monsters.TryGetValue(id, out monster))
            {
                Helper.RemoveGameObject(monster);
                m_monsters.Remove(id);
            }
        }

        public void DelPlayer(long id)
        {
            OtherPlayer player = null;
            if (m_players.TryGetValue(id, out player))
            {
                Helper.RemoveGameObject(player);
                m_players.Remove(id);

            }
        }

        
        public void DelNpc(long id)
        {
            NPC player = null;
            if (m_npcs.TryGetValue(id, out player))
            {
                Helper.RemoveGameObject(player);
                m_npcs.Remove(id);
            }
        }

        public void DelCollectByCollect(Collect collect)
        {
        }

        //  删除采集物
        public void DelCollect(long id)
        {
            Collect collect = null;
            if (m_collects.TryGetValue(id, out collect))
            {
                Helper.RemoveGameObject(collect);
                m_collects.Remove(id);
            }
        }

        /// <summary>
        /// Logs the id only when an effect with that id exists.
        /// </summary>
        public void DelEffect(long id)
        {
            SceneEffect player = null;
            if (m_effects.TryGetValue(id, out player))
            {
                Debug.Log("删除 effect " + id);
                Helper.RemoveGameObject(player);
                m_effects.Remove(id);

            }
        }

        public void DelWorship(long id)
        {
            Worship player = null;
            if (m_worship.TryGetValue(id, out player))
            {
                Helper.RemoveGameObject(player);
                m_worship.Remove(id);
            }
        }
        /// <summary>
        /// Remembers that the last CheckAllOtherPlayerShow call hid players for exceeding
        /// MaxShowNum. The next call under the limit uses it to show all players again.
        /// </summary>
        bool isOtherPlayerOutCount = false;

        /// <summary>
        /// Scratch list for sorting, shared by both show methods. UpdateOtherPlayerShow clears it
        /// first; CheckAllOtherPlayerShow clears it before and after use.
        /// </summary>
        List<OtherPlayer> otherPlayerList = new List<OtherPlayer>();
        /// <summary>
        /// When there are more players than SettingManager's MaxShowNum, sorts them by
        /// ShowModelWeight, highest first, shows the first MaxShowNum and hides the rest. Example:
        /// 12 players with MaxShowNum 10 show indices 0 to 9 and hide 10 and 11. At or under the
        /// limit, every player is shown once if the previous call had hidden some; otherwise
        /// nothing changes.
        /// </summary>
        public void CheckAllOtherPlayerShow()
        {
            ////player数量大于规定值
            if (m_players.Count > Util.BaseManager<SettingManager>.instance.MaxShowNum)
            {

                isOtherPlayerOutCount = true;

                otherPlayerList.Clear();
                foreach (var pair in m_players)
                {
                    otherPlayerList.Add(pair.Value);
                }

                otherPlayerList.Sort((OtherPlayer a, OtherPlayer b) =>
                {

                    return b.ShowModelWeight.CompareTo(a.ShowModelWeight);
                });

                for (int i = 0; i < otherPlayerList.Count; ++i)
                {
                    if (i >= Util.BaseManager<SettingManager>.instance.MaxShowNum)
                    {
                        otherPlayerList[i].SetShowMode(false);

                    }
                    else
                    {
                        otherPlayerList[i].SetShowMode(true);
                    }

                }
                otherPlayerList.Clear();
                return;
            }
            else
            {
                //否则全量
                if (isOtherPlayerOutCount)
                {
                    foreach (var pair in m_players)
                    {
                        pair.Value.SetShowMode(true);
                    }
                    isOtherPlayerOutCount = false;
                }
                else
                {
                    return;
                }
            }


        }

        /// <summary>
        /// Number of players given SetModel(true) by the last UpdateOtherPlayerShow call.
        /// </summary>
        public int NeedViewCount;
        /// <summary>
        /// Ranks all players by ShowModelWeight, highest first, calling SetModel(true) on the first
        /// settingCount and SetModel(false) on the rest. In a Fight_Map scene the argument is
        /// replaced by 150. Example: 5 players with settingCount 3 leave NeedViewCount at 3 and two
        /// players hidden; a settingCount of 0 or less hides everyone.
        /// </summary>
        public void UpdateOtherPlayerShow(int settingCount)
        {
            if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Fight_Map)
            {
                settingCount = 150;
            }

            NeedViewCount = 0;
            otherPlayerList.Clear();
            foreach (var pair in m_players)
            {
                otherPlayerList.Add(pair.Value);
            }

            otherPlayerList.Sort((OtherPlayer a, OtherPlayer b) =>
            {

                return b.ShowModelWeight.CompareTo(a.ShowModelWeight);
            });

            for (int i = 0; i < otherPlayerList.Count; ++i)
            {
                if (i < settingCount)
                {
                    otherPlayerList[i].SetModel(true);
                    NeedViewCount++;
                }
                else
                {
                    otherPlayerList[i].SetModel(false);
                }
            }
        }



        /// <summary>
        /// Sends the reusable request with the main character's current position as both position
        /// and target position. Only yaw, the local Euler y angle, goes into direction; x and z are
        /// never written here. The id list is cleared before filling, so a null list sends no ids.
        /// Init must have run first.
        /// </summary>
        public void RequestReviseCharacter(List<long> objIdList = null)
        {
            var main = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            reqReviseCharacter.absInfos.position.x = main.transform.position.x;
            reqReviseCharacter.absInfos.position.y = main.transform.position.y;
            reqReviseCharacter.absInfos.position.z = main.transform.position.z;

            reqReviseCharacter.absInfos.targetPosition.x = main.transform.position.x;
            reqReviseCharacter.absInfos.targetPosition.y = main.transform.position.y;
            reqReviseCharacter.absInfos.targetPosition.z = main.transform.position.z;

            reqReviseCharacter.absInfos.direction.y = main.transform.localEulerAngles.y;

            reqReviseCharacter.objectId.Clear();
            if(objIdList != null)
            {
                foreach(var id in objIdList)
                {
                    reqReviseCharacter.objectId.Add(id);
                }
            }

            Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(reqReviseCharacter.msgID, reqReviseCharacter);

        }


        //工具方法
        T CreateCharacter<T>(long id, ref Dictionary<long, T> Dic) where T : CharacterUnitBase,IPoolObjectBase
        {
            // Returns null both for a null dictionary and for an id that is already present.
            // Callers treat null as nothing to fill.
            if (Dic == null)
            {
                return null;
            }
            T ret = null;

            if (Dic.TryGetValue(id, out ret))
            {
                //如果已经存在 则不再生成
                return null;
            }

            if (ret == null && Dic.ContainsKey(id))
            {
                Dic.Remove(id);
            }


            // The pooled instance is registered before the caller fills it, so it can already be
            // found by id while CreateByMessage runs.
            T Character = Helper.CreateGameObjectByPool<T>();



            Dic.Add(id, Character);

            return Character;
        }

        //  工具方法
        T GetCharacter<T>(long id, ref Dictionary<long, T> Dic) where T : CharacterUnitBase
        {
            // Yields null when the id is absent. A null dictionary, as left by Dispose, makes
            // TryGetValue throw NullReferenceException.
            T ret = null;
            Dic.TryGetValue(id, out ret);
            return ret;
        }

        /// <summary>
        /// Destroys only monster game objects, then sets the player, NPC, monster and gatherable
        /// dictionaries to null. Until Init runs again, lookups on those four throw and
        /// CreateCharacter returns null for them.
        /// </summary>
        public override void Dispose()
        {
            foreach (var identity in m_monsters.Values)
            {
                if (identity != null)
                    UnityEngine.Object.Destroy(identity.gameObject);
            }

            m_npcs = null;
            m_monsters = null;
            m_players = null;
            m_collects = null;
        }

        /// <summary>
        /// Destroys the game objects of players, NPCs, monsters and gatherables, and hands pets
        /// back to PetAPI; null entries are skipped. It then clears those five dictionaries; scene
        /// effects and statues are left as they are.
        /// </summary>
        public override void Free()
        {
            foreach (var person in m_players.Values)
            {
                if (person != null)
                    UnityEngine.Object.Destroy(person.gameObject);
            }
            foreach (var person in m_npcs.Values)
            {
                if (person != null)
                    UnityEngine.Object.Destroy(person.gameObject);
            }
            foreach (var person in m_monsters.Values)
            {
                if (person != null)
                    UnityEngine.Object.Destroy(person.gameObject);
            }
            foreach(var pair in m_pets)
            {
                if (pair.Value != null)
                {
                    Util.BaseManager<PetAPI>.Instance.RecoverPet(pair.Value.gameObject);
                }
            }


            foreach (var person in m_collects.Values)
            {
                if (person != null)
                    UnityEngine.Object.Destroy(person.gameObject);
            }

            m_pets.Clear();
            m_players.Clear();
            m_npcs.Clear();
            m_monsters.Clear();
            m_collects.Clear();
        }

        /// <summary>
        /// Destroys every monster game object and leaves an empty monster dictionary. Does nothing
        /// once Dispose has set the dictionary to null.
        /// </summary>
        public void RemoveMonster()
        {
            if (m_monsters != null)
            {
                // The keys are copied so the dictionary can be read while objects are destroyed.
                // The map is left empty afterwards, so map changes, lookups and creation still
                // find it.
                List<long> keys = m_monsters.Keys.ToList();
                foreach (var id in keys)
                {
                    Monster monster = m_monsters[id];

                    if (monster != null && monster.gameObject != null)
                        UnityEngine.Object.Destroy(monster.gameObject);
                }

                m_monsters.Clear();
                m_monsters = new Dictionary<long, Monster>();
            }
        }

        /// <summary>
        /// Returns the angle in degrees, from 0 to 180, between dir and the direction from the main
        /// character to the other unit, with both flattened onto the horizontal plane. Example: dir
        /// (1,0,0), main character at the origin and unit at (0,5,2) give vec (0,0,1) and an angle
        /// of 90.
        /// </summary>
        float CheckAngle(Vector3 dir, Vector3 maincCharacterPos, Vector3 characterPos)
        {
            var vec = characterPos - maincCharacterPos;
            vec.y = 0;
            dir.y = 0;

            vec.Normalize();
            dir.Normalize();
            return Vector3.Angle(vec, dir);
        }

        List<CharacterUnitBase> GetSectorCharacter(Vector3 centerPos, Vector3 dir,float dis, float angle , bool checkFriend)
        {
            List<CharacterUnitBase> list = new List<CharacterUnitBase>();
            var main = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;

            if (checkFriend)
            {
                {
                    list.Add(main);
                }

                var haveTeam = BaseManager<TeamInfoManager>.instance.HasJoinedTeam();
                {
                    if(haveTeam)
                    {
                        foreach (var pair in m_players)
                        {
                        }
                    }
                }

            }
            return list;
        }





        /// <summary>
        /// Resolves a skill target. Self gives the main character. Enemy prefers the current
        /// selection when it is a monster or other player strictly within dis of the main
        /// character, else falls back to GetMonsterByDis around the main character. Team uses the
        /// team's chosen target and falls back to the main character; any other type yields null.
        /// </summary>
        public CharacterUnitBase GetTargetByAttackTargetType(SkillAttackTargetType type, float dis)
        {
           

            switch (type)
            {
                case SkillAttackTargetType.Self:
                    return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
                case SkillAttackTargetType.Enemy:
                    {

                        if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                        {
                            if (SingleInstance<GameGlobalData>.instance.SelectCharacter.GetCharacterType() == CharacterType.Monster
                            || SingleInstance<GameGlobalData>.instance.SelectCharacter.GetCharacterType() == CharacterType.OtherPlayer)
                            {
                                var selectedDis = Vector3.Distance(SingleInstance<GameGlobalData>.instance.SelectCharacter.m_transform.position, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position);

                                if (selectedDis < dis)
                                {
                                    return SingleInstance<GameGlobalData>.instance.SelectCharacter;
                                }
                            }

                        }


                        return GetMonsterByDis(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position, dis);

                    }
                case SkillAttackTargetType.Team:
                    {
                        RelationObject target;
                        if (BaseManager<TeamInfoManager>.instance.GetTeamTargetSelect(out target))
                        {
                            // GetCharacter does not search the main character, so a team target
                            // that is the local player lands on the fallback below.
                            CharacterUnitBase character = GetCharacter(target.id);

                            if (character == null)
                                character = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;

                            return character;
                        }
                        return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
                    }                   
            }

            return null;
        }

        /// <summary>
        /// Copies the players into a new list, so the caller can keep it while players are added or
        /// removed.
        /// </summary>
        public List<OtherPlayer> GetPlayers()
        {
            List<OtherPlayer> ret = new List<OtherPlayer>();

            foreach (var pair in m_players)
            {
                ret.Add(pair.Value);
            }
            return ret;
        }

        public int GetPlayerCount()
        {
            return m_players.Count;
        }


        /// <summary>
        /// Finds the pet's owner among other players by ownerID. Returns true only when that owner
        /// exists and has a meshControl, and false otherwise.
        /// </summary>
        public bool GetPlayerByPet(MapObject obj)
        {
            foreach (KeyValuePair<long, OtherPlayer> pair in m_players)
            {
                if (pair.Key == obj.person.ownerID)
                {
                    if(pair.Value.meshControl != null)
                    {
                        return true;
                    }

                    return false;


                }
            }

            return false;
        }

        /// <summary>
        /// Releases the same collections as Free, but players, NPCs, monsters and pets are handled
        /// without null checks, so those entries must be non-null.
        /// </summary>
        public void ReleaseAllCharacter()
        {
            foreach (var person in m_players.Values)
            {

                UnityEngine.Object.Destroy(person.gameObject);
            }
            foreach (var person in m_npcs.Values)
            {
               
                UnityEngine.Object.Destroy(person.gameObject);
            }
            foreach (var person in m_monsters.Values)
            {
               
                UnityEngine.Object.Destroy(person.gameObject);
            }
            foreach (var pair in m_pets)
            {
                
                    Util.BaseManager<PetAPI>.Instance.RecoverPet(pair.Value.gameObject);
                
            }


            foreach (var person in m_collects.Values)
            {
                if (person != null)
                    UnityEngine.Object.Destroy(person.gameObject);
            }

            m_pets.Clear();
            m_players.Clear();
            m_npcs.Clear();
            m_monsters.Clear();
            m_collects.Clear();
        }


    }
}
