/*
 * Buffers objects entering the map and creates them over several frames instead of all at once.
 * Players and pets go into one cache and every other type into another. Both caches are keyed by
 * object id, so a later message for the same id replaces the pending entry. Each cache is drained
 * by its own coroutine started through EffectQueuePlay, and a new one starts only while its handle
 * is null. Reset and RemoveCache let the enter-map and exit-map handlers drop pending entries
 * before they are built.
 */
using ProtoMessage;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UIFrameWork;
using Util.DebugTools;

namespace ProtoNetWorkMessage
{
    public class ProcesserMapObjectEnterMapResponse : ProcesserBase<MapObjectEnterMapResponse, ProcesserMapObjectEnterMapResponse>
    {
        public const int ID = 214004;

        /// <summary>
        /// Pending other players and pets by id, at most one entry per id.
        /// </summary>
        private static Dictionary<long, MapObject> cacheMsg = new Dictionary<long, MapObject>();
        /// <summary>
        /// Pending objects of every other type, such as NPCs.
        /// </summary>
        private static Dictionary<long, MapObject> others = new Dictionary<long, MapObject>();
        /// <summary>
        /// Non-null while a drain for the matching cache is registered, which blocks starting
        /// another from process.
        /// </summary>
        private static Coroutine playerCoroutine = null;
        private static Coroutine otherCoroutine = null;
        public override void process()
        {
            for (int i = 0; i < m_ProtoObj.mapObjects.Count; i++)
            {
                MapObject item = m_ProtoObj.mapObjects[i];
                if (item.type == (uint)CharacterType.OtherPlayer || item.type == (uint)CharacterType.PET)
                {
                    
                    // A player or pet whose owner id is the main character's id goes straight to
                    // the pet API and is never cached.
                    if(item.person.ownerID == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                    {
                        BaseManager<PetAPI>.Instance.OnSyncMessage(item);
                        continue;
                    }
                    if (cacheMsg.ContainsKey(item.id))
                        cacheMsg[item.id] = item;
                    else
                        cacheMsg.Add(item.id, item);
                }
                else
                {
                    if (others.ContainsKey(item.id))
                        others[item.id] = item;
                    else
                        others.Add(item.id, item);
                }
            }

            // A drain starts only when work is pending and none is running; entries added during a
            // run are left for the run's rescheduling at its end.
            if (others.Count > 0 && otherCoroutine == null)
            {
                otherCoroutine = EffectQueuePlay.Instance.StartCoroutineByMap(AysncOtherObject());
            }

            if (cacheMsg.Count > 0 && playerCoroutine == null)
            {
                playerCoroutine = EffectQueuePlay.Instance.StartCoroutineByMap(AysncCacheObject());
            }
        }

        private IEnumerator AysncCacheObject()
        {
            List<long> playerListIDs = new List<long>();
            bool isContainsOtherPlayer = false;
            // Keys are copied first because entries are removed inside the loop and can be removed
            // or replaced while the coroutine waits.
            long[] keys = cacheMsg.Keys.ToArray();
            foreach (long key in keys)
            {
                // Skips ids dropped by RemoveCache during an earlier wait.
                if (!cacheMsg.ContainsKey(key))
                {
                    continue;
                }
                MapObject obj = cacheMsg[key];
                // Any character already registered under this id is deleted before the new one is
                // built, so a repeated enter does not leave two.
                BaseManager<CharacterManager>.instance.DelPerson(obj.id);
                if (obj.type == (uint)CharacterType.OtherPlayer)
                {

                    playerListIDs.Add(obj.id);
                    BaseManager<CharacterManager>.instance.CreateObject(obj);
                    cacheMsg.Remove(key);
                    // 0.6 seconds between creations; for example five players take about three
                    // seconds to appear.
                    yield return new WaitForSeconds(0.6f);
                    // If no player with this id exists after the wait, the id is deleted once
                    // more.
                    if (BaseManager<CharacterManager>.instance.GetPlayer(key) == null)
                    {
                        BaseManager<CharacterManager>.instance.DelPerson(obj.id);
                    }
                }
                else if (obj.type == (uint)CharacterType.PET)
                {
                    BaseManager<PetAPI>.Instance.OnSyncMessage(obj);
                    cacheMsg.Remove(key);
                    yield return new WaitForSeconds(0.6f);
                    if (BaseManager<CharacterManager>.instance.GetPet(key) == null)
                    {
                        BaseManager<CharacterManager>.instance.DelPet(key);
                    }
                }
                if (!isContainsOtherPlayer && obj.type == (uint)CharacterType.OtherPlayer)
                    isContainsOtherPlayer = true;
            }


            // Mercenary AI and the player-count event fire only if this pass created at least one
            // other player.
            if (isContainsOtherPlayer)
            {
                BaseManager<MercenaryManager>.Instance.ExcuteMercenaryAI(playerListIDs);
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Game_Player_Num_Change, BaseManager<SettingManager>.Instance.MaxShowNum);
            }


            if (cacheMsg.Count > 0)
            {
                // Entries added during the pass get a new pass through StartCoroutine rather than
                // StartCoroutineByMap.
                EffectQueuePlay.Instance.StartCoroutine(AysncCacheObject());
            }
            EffectQueuePlay.Instance.RemoveCoroutineByMap(playerCoroutine);
            playerCoroutine = null;
        }

        private IEnumerator AysncOtherObject()
        {
            long[] keys = others.Keys.ToArray();
            foreach (long key in keys)
            {
                if (!others.ContainsKey(key))
                {
                    continue;
                }
                MapObject obj = others[key];
                // One frame passes before each object and the loop waits for end of frame after
                // it, spreading non-player creation over frames.
                yield return null;
                BaseManager<CharacterManager>.instance.DelPerson(obj.id);
                BaseManager<CharacterManager>.instance.CreateObject(obj);
                // An NPC with an NpcDef of type 12 only writes a log line. Creation is the same
                // for every object.
                if (obj.type == (uint)CharacterType.NPC)
                {
                    // modelID is used as the NpcDef id for this lookup.
                    NpcDef ndf = SingleInstance<NpcDefManager>.instance.GetDataByID(obj.modelID);
                    if (ndf != null && ndf.m_type == 12)
                    {
                        Debug.Log(string.Format("聚灵NPCid:{0},NAME:{1}", ndf.m_id, ndf.m_name));
                    }
                }
                others.Remove(key);
                yield return new WaitForEndOfFrame();
            }

            if (others.Count > 0)
            {
                EffectQueuePlay.Instance.StartCoroutine(AysncOtherObject());
            }
            EffectQueuePlay.Instance.RemoveCoroutineByMap(otherCoroutine);
            otherCoroutine = null;
        }

        /// <summary>
        /// Called on map entry: stops map coroutines, recovers all pets and empties both caches;
        /// handles are cleared so the next message starts fresh drains.
        /// </summary>
        public static void Reset()
        {
            EffectQueuePlay.Instance.StopCoroutineByMap();
            BaseManager<PetAPI>.Instance.RecoverAllPet();
            playerCoroutine = null;
            otherCoroutine = null;
            cacheMsg.Clear();
            others.Clear();
        }

        /// <summary>
        /// An id is removed from at most one cache, the player and pet cache being checked first.
        /// </summary>
        public static void RemoveCache(long id)
        {
            if (cacheMsg.ContainsKey(id))
            {
                cacheMsg.Remove(id);
                return;
            }
            if (others.ContainsKey(id))
            {
                others.Remove(id);
            }
        }
    }
}
