/*
 * Keeps the client-side record of the player's pets and the pet screens that read it. Server
 * responses arrive through the Receive* methods: they fill dicPets, the ordered battle and reserve
 * id lists, the explore slots and a few cached responses. Request* methods only send a message
 * over the TCP connection and change nothing locally. Revive countdowns run as coroutines hosted
 * on EffectQueuePlay.Instance and are tracked per pet so they can be stopped. The Check*RedData
 * methods read this state, the bag and the definition tables, and pass red-point lists to
 * RedPointsDataManager. Init must run before any other method, because it creates the collections
 * they use.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using System.Collections;
using System.Collections.Generic;
using Util.Network;
using Util.SingleInstance;
using ProtoMessage;
using ProtoBuf;
using DG.Tweening;
using Util;
using System;
using System.Linq;

namespace Game
{
    public class PetManager : Util.BaseManager<PetManager>
    {
        /// <summary>
        /// Every owned pet, keyed by petId. The id lists below refer to entries here, and lookups
        /// skip or log any id that is missing.
        /// </summary>
        private Dictionary<long, PetInfo> dicPets;
        /// <summary>
        /// Battle-line pet ids in slot order. ReceivePetBattleMove writes to these positions by
        /// index, and the list is returned to callers without being copied.
        /// </summary>
        public List<long> listPetBattle;
        /// <summary>
        /// Reserve pet ids in slot order. ReceivePetAdd and ReceivePetBattleRemove append to the
        /// end of it.
        /// </summary>
        private List<long> listPetPrepare;
        /// <summary>
        /// Ids of pets added by ReceivePetAdd that are still flagged as new. CheckMainRedData gives
        /// each of them a red point before checking anything else.
        /// </summary>
        public List<long> newPetUnLook;
        /// <summary>
        /// Pet currently picked in the UI. CheckMainRedData compares its petId to decide whether to
        /// add the extra level-up red point.
        /// </summary>
        public PetInfo selectPetInfo;
        public Vector3 Vector3_Position_Model = new Vector3(0.1f, -1.3f, 27f);
        public Vector3 Vector3_Rotation_Model = new Vector3(0, 197.1f, 0);

        /// <summary>
        /// One running revive countdown per pet id. Each entry is removed when its coroutine
        /// finishes, when it is stopped, or when the whole pet list is reloaded.
        /// </summary>
        private Dictionary<long, Coroutine> CountDownReborn = new Dictionary<long, Coroutine>();

        /// <summary>
        /// Starts at most one countdown per pet, so calling it again while one is running changes
        /// nothing. The coroutine runs on EffectQueuePlay.Instance, so stopping it must go through
        /// that same instance.
        /// </summary>
        public void AddCountDownReborn(long petId)
        {
            if (!CountDownReborn.ContainsKey(petId))
            {
                CountDownReborn.Add(petId, EffectQueuePlay.Instance.StartCoroutine(CountDown(petId)));
            }
        }

        /// <summary>
        /// Stops a running countdown and drops its entry. The null check covers an entry that holds
        /// no coroutine. Unknown ids are ignored.
        /// </summary>
        public void RemoveCountDownReborn(long petId)
        {
            if (CountDownReborn.ContainsKey(petId))
            {
                if (CountDownReborn[petId] != null)
                {
                    EffectQueuePlay.Instance.StopCoroutine(CountDownReborn[petId]);
                }
                CountDownReborn.Remove(petId);
            }
        }

        /// <summary>
        /// Reads the PetInfo once at the start, so the pet must already be in dicPets when
        /// AddCountDownReborn is called.
        /// </summary>
        IEnumerator CountDown(long petId)
        {
            PetInfo info = dicPets[petId];
            while (info.reviveingTime > 0)
            {
                // Takes 1000 off the remaining time for each real-time second, unaffected by
                // timeScale. For example, a reviveingTime of 2500 goes to 1500, then 500, then
                // -500, and the loop ends after three waits.
                info.reviveingTime -= 1000;
                yield return new WaitForSecondsRealtime(1f);
            }
            // The coroutine removes its own entry when it finishes, so AddCountDownReborn can
            // start a new countdown for the same pet later.
            CountDownReborn.Remove(petId);
        }

        /// <summary>
        /// Returns the first pet in battle-line order whose state is Rest, or null when none is
        /// free or the list is empty.
        /// </summary>
        public PetInfo GetCanBattlePet()
        {
            PetInfo selectPet = null;
            for (int i = 0; i < listPetBattle.Count; ++i)
            {
                if (dicPets.ContainsKey(listPetBattle[i]))
                {
                    PetInfo petInfo = dicPets[listPetBattle[i]];
                    if (petInfo.state == Pet_State.Rest)
                    {
                        selectPet = petInfo;
                        break;
                    }
                }
            }
            return selectPet;
        }

        public PetInfo GetPetById(long petId)
        {
            if (dicPets.ContainsKey(petId))
            {
                return dicPets[petId];
            }
            return null;
        }

        /// <summary>
        /// None of the Request* methods in this class touch local state. Each result comes back
        /// later through the matching Receive* handler.
        /// </summary>
        public void RequestPetList()
        {
            PetListRequest request = new PetListRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.PetListReq, request);
        }

        /// <summary>
        /// Defaults to 3 until ReceiveGridNum replaces it. GetGidMaxNum returns it.
        /// </summary>
        private int gridMaxNum = 3;
        /// <summary>
        /// Replaces the whole pet state with the server's snapshot. Pets, countdowns and both id
        /// lists are rebuilt. newPetUnLook is left unchanged.
        /// </summary>
        public void ReceivePetList(PetListResponse response)
        {
            dicPets.Clear();
            // Running countdowns are stopped before the dictionary is cleared. Otherwise a
            // coroutine for a replaced pet would keep ticking on the old PetInfo object.
            foreach (Coroutine coroutine in CountDownReborn.Values)
            {
                if (coroutine != null)
                {
                    EffectQueuePlay.Instance.StopCoroutine(coroutine);
                }
            }
            CountDownReborn.Clear();
            for (int i = 0; i < response.petInfo.Count; ++i)
            {
                PetInfo petInfo = response.petInfo[i];
                // If an id appears twice in the response, the later entry wins.
                if (dicPets.ContainsKey(petInfo.petId))
                {
                    dicPets[petInfo.petId] = petInfo;
                }
                else
                {
                    dicPets.Add(petInfo.petId, petInfo);
                }

                // Pets that are reviving when the list arrives get a fresh countdown from the
                // reviveingTime the server sent.
                if (petInfo.state == Pet_State.Reviveing)
                {
                    BaseManager<PetManager>.Instance.AddCountDownReborn(petInfo.petId);
                }
            }
            // The list order from the response becomes the slot order. Ids in it are not checked
            // against dicPets.
            listPetBattle.Clear();
            listPetBattle.AddRange(response.petId);
            listPetPrepare.Clear();
            listPetPrepare.AddRange(response.petIdPrepare);
        }

        /// <summary>
        /// An existing id is overwritten. The id is then appended to the reserve list and flagged
        /// as new only once.
        /// </summary>
        public void ReceivePetAdd(PetInfo petInfo)
        {
            if (dicPets.ContainsKey(petInfo.petId))
            {
                dicPets[petInfo.petId] = petInfo;
            }
            else
            {
                dicPets.Add(petInfo.petId, petInfo);
            }
            // The id is appended even if it is already in the reserve list.
            listPetPrepare.Add(petInfo.petId);
            if (!newPetUnLook.Contains(petInfo.petId))
            {
                newPetUnLook.Add(petInfo.petId);
            }
        }

        /// <summary>
        /// Removes the pet from every collection. Its countdown is stopped only when the pet was in
        /// dicPets.
        /// </summary>
        public void ReceivePetRemove(long petId)
        {
            if (dicPets.ContainsKey(petId))
            {
                dicPets.Remove(petId);
                BaseManager<PetManager>.Instance.RemoveCountDownReborn(petId);
            }
            // List.Remove deletes only the first matching id and does nothing if the id is absent.
            listPetBattle.Remove(petId);
            listPetPrepare.Remove(petId);
            if (newPetUnLook.Contains(petId))
            {
                newPetUnLook.Remove(petId);
            }
        }

        /// <summary>
        /// Applies each state change to a known pet. Unknown ids are skipped.
        /// </summary>
        public void ReceivePetChangeState(PetChangeStateResponse response)
        {
            for (int i = 0; i < response.changeState.Count; ++i)
            {
                PetChangeState changeState = response.changeState[i];
                long petId = changeState.petId;
                if (dicPets.ContainsKey(petId))
                {
                    dicPets[petId].state = changeState.state;
                    // When a pet enters Reviveing, its timer is reset from its definition's
                    // m_rebornTime and a countdown starts. If a countdown is already running, that
                    // same coroutine keeps counting down the new value.
                    if (changeState.state == Pet_State.Reviveing)
                    {
                        PetDef def = SingleInstance<PetDefManager>.Instance.GetDataByID(dicPets[petId].modelId);
                        dicPets[petId].reviveingTime = def.m_rebornTime;
                        BaseManager<PetManager>.Instance.AddCountDownReborn(petId);
                        // The Pet_OnDie event is raised only after the timer and countdown are
                        // set, so listeners already see the reset reviveingTime.
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_OnDie, dicPets[petId]);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the server's hp and state, zeroes the timer and stops the countdown before
        /// raising OnPetBorning.
        /// </summary>
        public void ReceivePetRevive(PetReviveResponse response)
        {
            if (dicPets.ContainsKey(response.petId))
            {
                dicPets[response.petId].hp = response.hp;
                dicPets[response.petId].state = response.state;
                dicPets[response.petId].reviveingTime = 0;
                BaseManager<PetManager>.Instance.RemoveCountDownReborn(response.petId);

                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.OnPetBorning, dicPets[response.petId]);
            }
        }

        /// <summary>
        /// Latest attribute-point defaults from the server. It stays null until
        /// ReceiveAttributePointDefault runs, and ReceiveAttrPoint updates its pointAbility
        /// afterwards.
        /// </summary>
        private PetAttributePointDefaultResponse _attributePointDefaultResponse;
        public void ReceiveAttributePointDefault(PetAttributePointDefaultResponse response)
        {
            _attributePointDefaultResponse = response;
        }

        public PetAttributePointDefaultResponse GetAttributePointDefault()
        {
            return _attributePointDefaultResponse;
        }

        public void ReceiveAttribute(long petId, PetAbilityAttribute ability)
        {
            if (dicPets.ContainsKey(petId))
            {
                dicPets[petId].ability = ability;
            }
        }

        /// <summary>
        /// Updates the pet's free points, if the pet is known, and the cached defaults'
        /// pointAbility, if a default response has been cached. The two updates are independent.
        /// </summary>
        public void ReceiveAttrPoint(PetAddAttributePointResponse response)
        {
            if (dicPets.ContainsKey(response.petId))
            {
                dicPets[response.petId].attrPoint = response.attrPoint;
            }
            if (_attributePointDefaultResponse != null)
            {
                _attributePointDefaultResponse.pointAbility = response.pointAbility;
            }
        }

        /// <summary>
        /// Stores a rerolled aptitude and skill set as pending. The saved aptitude and skillInfo
        /// stay as they were until ReceiveResetAptitudeSave.
        /// </summary>
        public void ReceiveResetAptitude(PetResetAptitudeResponse response)
        {
            if (dicPets.ContainsKey(response.petId))
            {
                dicPets[response.petId].aptitudeNotSave.Clear();
                dicPets[response.petId].aptitudeNotSave.AddRange(response.aptitude);
                dicPets[response.petId].skillInfoNotSave = response.skillInfo;
            }
        }

        /// <summary>
        /// Commits the pending values from ReceiveResetAptitude. If no reset arrived first, the
        /// pending list is empty and the saved aptitude ends up empty.
        /// </summary>
        public void ReceiveResetAptitudeSave(long petId)
        {
            if (dicPets.ContainsKey(petId))
            {
                // The order matters: aptitude is refilled from aptitudeNotSave before that list is
                // cleared.
                dicPets[petId].aptitude.Clear();
                dicPets[petId].aptitude.AddRange(dicPets[petId].aptitudeNotSave);
                dicPets[petId].aptitudeNotSave.Clear();
                dicPets[petId].skillInfo = dicPets[petId].skillInfoNotSave;
            }
        }

        public void RequestPetUnLock()
        {
            PetListRequest request = new PetListRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.PetUnLockReq, request);
        }

        public void ReceiveGridNum(int gridNum)
        {
            gridMaxNum = gridNum;
        }

        public int GetGidMaxNum()
        {
            return gridMaxNum;
        }

        /// <summary>
        /// Battle pets first, then reserve pets, each group in slot order. Ids missing from dicPets
        /// are logged and left out.
        /// </summary>
        public List<PetInfo> GetPetList()
        {
            List<PetInfo> list = new List<PetInfo>();
            for (int i = 0; i < listPetBattle.Count; ++i)
            {
                if (dicPets.ContainsKey(listPetBattle[i]))
                {
                    list.Add(dicPets[listPetBattle[i]]);
                }
                else
                {
                    Debug.Log("listPetBattle  " + listPetBattle[i] + " not in dicPets");
                }
            }
            for (int i = 0; i < listPetPrepare.Count; ++i)
            {
                if (dicPets.ContainsKey(listPetPrepare[i]))
                {
                    list.Add(dicPets[listPetPrepare[i]]);
                }
                else
                {
                    Debug.Log("listPetPrepare  " + listPetPrepare[i] + " not in dicPets");
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by the caller change this manager's
        /// state.
        /// </summary>
        public List<long> GetPetBattleList()
        {
            return listPetBattle;
        }

        public List<long> GetPetPrepareList()
        {
            return listPetPrepare;
        }

        /// <summary>
        /// Keeps the order of the ids passed in. Unknown ids are dropped and a repeated id appears
        /// repeatedly.
        /// </summary>
        public List<PetInfo> GetPetList(List<long> petIds)
        {
            List<PetInfo> list = new List<PetInfo>();
            for (int i = 0; i < petIds.Count; ++i)
            {
                if (dicPets.ContainsKey(petIds[i]))
                {
                    list.Add(dicPets[petIds[i]]);
                }
            }
            return list;
        }

        public void RequestPetAddAttributePoint(long petId, PetAbilityAttribute attribute)
        {
            PetAddAttributePointRequest request = new PetAddAttributePointRequest();
            request.petId = petId;
            request.ability = attribute;
            SingleInstance<TCPConnection>.instance.Send(MID.PetAddAttributePointReq, request);
        }

        public void RequestPetUpLevel(int type, long petId, int itemId)
        {
            PetUpLevelRequest request = new PetUpLevelRequest();
            request.type = type;
            request.petId = petId;
            request.itemModelId = itemId;
            SingleInstance<TCPConnection>.instance.Send(MID.PetUpLevelReq, request);
        }

        public void ReceiveExpChange(long petId, long currentExp)
        {
            if (dicPets.ContainsKey(petId))
            {
                PetInfo petInfo = dicPets[petId];
                petInfo.exp = currentExp;
            }
        }

        public void ReceiveLevelChange(long petId, int level)
        {
            if (dicPets.ContainsKey(petId))
            {
                PetInfo petInfo = dicPets[petId];
                petInfo.level = level;
            }
        }

        public void RequestPetResetAptitude(long petId)
        {
            PetResetAptitudeRequest request = new PetResetAptitudeRequest();
            request.petId = petId;
            SingleInstance<TCPConnection>.instance.Send(MID.PetResetAptitudeReq, request);
        }

        public void RequestPetResetAptitudeSave(long petId)
        {
            PetResetAptitudeSaveRequest request = new PetResetAptitudeSaveRequest();
            request.petId = petId;
            SingleInstance<TCPConnection>.instance.Send(MID.PetResetAptitudeSaveReq, request);
        }

        public void RequestPetRemove(int type, long petId)
        {
            PetRemoveRequest request = new PetRemoveRequest();
            request.type = type;
            request.petId = petId;
            SingleInstance<TCPConnection>.instance.Send(MID.PetRemoveReq, request);
        }

        public void RequestPetBattleList()
        {
            PetBattleListRequest request = new PetBattleListRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.PetListReq, request);
        }

        public void RequestPetBattleRemove(long petId)
        {
            PetBattleRemoveRequest request = new PetBattleRemoveRequest();
            request.petId = petId;
            SingleInstance<TCPConnection>.instance.Send(MID.PetBattleRemoveReq, request);
        }

        public void RequestPetBattleAdd(long petId)
        {
            PetBattleAddRequest request = new PetBattleAddRequest();
            request.petId = petId;
            SingleInstance<TCPConnection>.instance.Send(MID.PetBattleAddReq, request);
        }

        public void RequestPetBattleMove(BattleMove moveOut, BattleMove moveIn)
        {
            PetBattleMoveRequest request = new PetBattleMoveRequest();
            request.moveOut = moveOut;
            request.moveIn = moveIn;
            SingleInstance<TCPConnection>.instance.Send(MID.PetBattleMoveReq, request);
        }

        /// <summary>
        /// Moves a pet from the reserve list to the end of the battle list. It is not added to the
        /// battle list a second time.
        /// </summary>
        public void ReceivePetBattleAdd(long petId)
        {
            bool has = false;
            for (int i = 0; i < listPetBattle.Count; ++i)
            {
                if (listPetBattle[i] == petId)
                {
                    has = true;
                    break;
                }
            }
            if (!has)
            {
                listPetBattle.Add(petId);
            }
            // Only the first matching reserve entry is removed.
            if (listPetPrepare.Contains(petId))
            {
                listPetPrepare.Remove(petId);
            }
        }

        /// <summary>
        /// The reverse of ReceivePetBattleAdd. The pet is appended to the end of the reserve list
        /// if it is not already there.
        /// </summary>
        public void ReceivePetBattleRemove(long petId)
        {
            if (listPetBattle.Contains(petId))
            {
                listPetBattle.Remove(petId);
            }
            if (!listPetPrepare.Contains(petId))
            {
                listPetPrepare.Add(petId);
            }
        }

        /// <summary>
        /// Swaps two slots. Each BattleMove names a list (type 1 for the battle list, anything else
        /// for the reserve list), a position and the pet that was there. Example: moveOut {type 1,
        /// pos 0, pet A} and moveIn {type 2, pos 1, pet B} give battle[0] = B and reserve[1] = A.
        /// Each pos must already exist in its list.
        /// </summary>
        public void ReceivePetBattleMove(PetBattleMoveResponse response)
        {
            BattleMove moveOut = response.moveOut;
            BattleMove moveIn = response.moveIn;
            // Each side's slot receives the other side's pet, so the outgoing slot is written with
            // moveIn.petId.
            if (moveOut.type == 1)
            {
                listPetBattle[moveOut.pos] = moveIn.petId;
            }
            else
            {
                listPetPrepare[moveOut.pos] = moveIn.petId;
            }

            if (moveIn.type == 1)
            {
                listPetBattle[moveIn.pos] = moveOut.petId;
            }
            else
            {
                listPetPrepare[moveIn.pos] = moveOut.petId;
            }
        }

        public void RequestPetAttributePointDefault(long petId)
        {
            PetAttributePointDefaultRequest request = new PetAttributePointDefaultRequest();
            request.petId = petId;
            SingleInstance<TCPConnection>.instance.Send(MID.PetAttributePointDefaultReq, request);
        }

        public void RequestPetAttributePointDefaultSave(long petId, PetAbilityAttribute petAbilityAttribute)
        {
            PetAttributePointDefaultSaveRequest request = new PetAttributePointDefaultSaveRequest();
            request.petId = petId;
            request.ability = petAbilityAttribute;
            SingleInstance<TCPConnection>.instance.Send(MID.PetAttributePointDefaultSaveReq, request);
        }

        public bool HasPet(long id)
        {
            return dicPets.ContainsKey(id);
        }

        /// <summary>
        /// Picks the first resting pet, looking at the battle list before the reserve list. Returns -1
        /// when no pet is free.
        /// </summary>
        public long AccessToPet()
        {
            long petId = -1;
            foreach (long pet_id in listPetBattle)
            {
                if (!dicPets.ContainsKey(pet_id))
                {
                    Debug.Log("宠物列表不存在出阵列表listPetBattle的ID:" + pet_id);
                    continue;
                }
                if (dicPets[pet_id].state == Pet_State.Rest)
                {
                    petId = pet_id;
                    break;
                }
            }
            if (petId == -1)
            {
                foreach (long pet_id in listPetPrepare)
                {
                    if (!dicPets.ContainsKey(pet_id))
                    {
                        Debug.Log("宠物列表不存在出阵列表listPetPrepare的ID:" + pet_id);
                        continue;
                    }
                    if (dicPets[pet_id].state == Pet_State.Rest)
                    {
                        petId = pet_id;
                        break;
                    }
                }
            }
            return petId;
        }

        /// <summary>
        /// Collects pets whose state is Fight or Fight_Instance, in dictionary enumeration order,
        /// which is not defined.
        /// </summary>
        public List<PetInfo> GetOutShowList()
        {
            List<PetInfo> petInfoList = new List<PetInfo>();
            foreach (KeyValuePair<long, PetInfo> kvp in dicPets)
            {
                if (kvp.Value.state == Pet_State.Fight || kvp.Value.state == Pet_State.Fight_Instance)
                {
                    petInfoList.Add(kvp.Value);
                }
            }
            return petInfoList;
        }

        /// <summary>
        /// Gathers the skills with m_petSkillType 1 from both the fixed and the random skill ids.
        /// An unknown pet gives an empty list.
        /// </summary>
        public List<SkillDef> OwnerSkill(long pet)
        {
            List<SkillDef> list = new List<SkillDef>();
            PetInfo petInfo = GetPetById(pet);
            if (petInfo != null)
            {
                foreach (int skillID in petInfo.skillInfo.fixedSkill)
                {
                    SkillDef def = PetAPI.Instance.GetSkillDef(skillID);
                    if (def.m_petSkillType == 1)
                    {
                        list.Add(def);
                    }
                }
                foreach (int skillID in petInfo.skillInfo.randomSkill)
                {
                    SkillDef def = PetAPI.Instance.GetSkillDef(skillID);
                    if (def.m_petSkillType == 1)
                    {
                        list.Add(def);
                    }
                }
            }
            // The list is sorted ascending by m_petUseSort and then reversed, which gives
            // descending order. For example, use-sort values 1, 3, 2 become 3, 2, 1.
            list.Sort(delegate(SkillDef x, SkillDef y)
            {
                return x.m_petUseSort.CompareTo(y.m_petUseSort);
            });
            list.Reverse();
            return list;
        }

        public void RequestSkillLearn(long petId, int skillID, int itemId)
        {
            ReqSkillLearnMessage request = new ReqSkillLearnMessage();
            request.petId = petId;
            request.skillModelID = skillID;
            request.itemId = itemId;
            SingleInstance<TCPConnection>.instance.Send(MID.ReqSkillLearn, request);
        }

        /// <summary>
        /// Adds the learned skill and drops removeSkillID if that id is present. A skill with
        /// m_petSkillType 1 goes into fixedSkill and any other type into randomSkill.
        /// </summary>
        public void ReceiveSkillLearn(ResSkillLearnMessage response)
        {
            long petId = response.petId;
            if (dicPets.ContainsKey(petId))
            {
                SkillDef def = PetAPI.instance.GetSkillDef(response.skillModelID);
                if (def.m_petSkillType == 1)
                {
                    dicPets[petId].skillInfo.fixedSkill.Add(response.skillModelID);
                    // removeSkillID is looked for only in the list that just received the new
                    // skill.
                    if (dicPets[petId].skillInfo.fixedSkill.Contains(response.removeSkillID))
                    {
                        dicPets[petId].skillInfo.fixedSkill.Remove(response.removeSkillID);
                    }
                }
                else
                {
                    dicPets[petId].skillInfo.randomSkill.Add(response.skillModelID);
                    if (dicPets[petId].skillInfo.randomSkill.Contains(response.removeSkillID))
                    {
                        dicPets[petId].skillInfo.randomSkill.Remove(response.removeSkillID);
                    }
                }
            }
        }

        public void RequestPetRecruit(int type)
        {
            PetRecruitRequest request = new PetRecruitRequest();
            request.type = type;
            SingleInstance<TCPConnection>.instance.Send(MID.PetRecruitReq, request);
        }

        /// <summary>
        /// Must run before any Receive or Get call, because every collection except CountDownReborn
        /// is created here.
        /// </summary>
        public override void Init()
        {
            dicPets = new Dictionary<long, PetInfo>();
            listPetBattle = new List<long>();
            listPetPrepare = new List<long>();
            dicPetExplore = new SortedDictionary<long, PetExplore>();
            newPetUnLook = new List<long>();
        }

        /// <summary>
        /// Five pet attribute types shared by all callers. The array is static and public, so its
        /// elements can be changed from outside.
        /// </summary>
        public static int[] BaseAttrs = new int[]
        {
            (int)AttributeType.PET_ATTACK,
            (int)AttributeType.PET_DEFENSE,
            (int)AttributeType.PET_HP,
            (int)AttributeType.PET_SPEED,
            (int)AttributeType.PET_STRIKE,
        };

        /// <summary>
        /// Picks a sprite name from the ratio of value to maxValue. The upper bounds are 0.7, 0.8
        /// and 0.9, each inclusive, and anything higher gets the last name. Example: 85/100 = 0.85
        /// fails the first two checks and returns the third name.
        /// </summary>
        public string GetAptitudeColor(PetAptitude aptitude)
        {
            // The division is done in floats. A maxValue of 0 therefore yields infinity or NaN
            // instead of an exception, and a positive or zero value then falls through to the last
            // name.
            float value = aptitude.value * 1.0f / aptitude.maxValue;
            if (value <= 0.7)
            {
                return "cw_jdt_lv";
            }
            if (value <= 0.8)
            {
                return "cw_jdt_lan";
            }
            if (value <= 0.9)
            {
                return "cw_jdt_zi";
            }
            return "cw_jdt_huang";
        }

        /// <summary>
        /// Quality 1 to 3 each have their own name. Every other value, including 0 and negatives,
        /// gets the last one.
        /// </summary>
        public string GetPetQualityImage(int quality)
        {
            string text;
            if (quality == 1) text = "text_cw_pt";
            else if (quality == 2) text = "text_cw_jy";
            else if (quality == 3) text = "text_cw_xy";
            else text = "text_cw_ss";
            return text;
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        /// <summary>
        /// Explore slots keyed by exploreId. The SortedDictionary keeps them in ascending id order
        /// for the list getters below.
        /// </summary>
        private SortedDictionary<long, PetExplore> dicPetExplore;

        public int totalNum;
        /// <summary>
        /// Set by ReceivePetExplore and ReceivePetExploreOne. CheckExploreRedData shows idle-slot
        /// red points only while it is above 0.
        /// </summary>
        public int surplusNum;

        public void RequestPetExplore()
        {
            PetExploreRequest request = new PetExploreRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.PetExploreReq, request);
        }

        /// <summary>
        /// Replaces every slot. exploreIds within one response must be unique, because Add throws
        /// on a repeated key.
        /// </summary>
        public void ReceivePetExplore(PetExploreResponse response)
        {
            dicPetExplore.Clear();
            foreach (var d in response.petExploreList)
            {
                dicPetExplore.Add(d.exploreId, d);
            }

            totalNum = response.totalNum;
            surplusNum = response.surplusNum;
        }

        public void RequestPetStartExplore(long exploreId, long petId)
        {
            PetExploreStartRequest request = new PetExploreStartRequest();
            request.exploreId = exploreId;
            request.petId = petId;
            SingleInstance<TCPConnection>.instance.Send(MID.PetExploreStartReq, request);
        }

        /// <summary>
        /// Updates one slot. A response with no slot or an exploreId of 0 or less changes only
        /// surplusNum.
        /// </summary>
        public void ReceivePetExploreOne(PetExploreOneResponse response)
        {
            if (response.petExplore != null && response.petExplore.exploreId > 0)
            {
                long exploreId = response.petExplore.exploreId;
                // Response status 3 deletes the slot. Any other status inserts or replaces it.
                if (response.status == 3)
                {
                    if (dicPetExplore.ContainsKey(exploreId))
                    {
                        dicPetExplore.Remove(exploreId);
                    }
                }
                else
                {
                    if (dicPetExplore.ContainsKey(exploreId))
                    {
                        dicPetExplore[exploreId] = response.petExplore;
                    }
                    else
                    {
                        dicPetExplore.Add(exploreId, response.petExplore);
                    }
                }
            }
            surplusNum = response.surplusNum;
        }

        /// <summary>
        /// Returns a new list in ascending exploreId order, so the caller's changes do not affect
        /// the stored slots.
        /// </summary>
        public List<PetExplore> GetPetExploreList()
        {
            return dicPetExplore.Values.ToList();
        }

        /// <summary>
        /// Assigns a pet to a slot locally, or clears it when given null. A petId of 0 marks an
        /// empty slot, as CheckExploreRedData expects.
        /// </summary>
        public void SetPetExplorePetId(long exploreId, PetInfo petInfo)
        {
            if (dicPetExplore.ContainsKey(exploreId))
            {
                if (petInfo == null)
                {
                    dicPetExplore[exploreId].petId = 0;
                    dicPetExplore[exploreId].petModelId = 0;
                }
                else
                {
                    dicPetExplore[exploreId].petId = petInfo.petId;
                    dicPetExplore[exploreId].petModelId = petInfo.modelId;
                }
            }
            // The explore red-point refresh is requested even when exploreId is not a known slot.
            BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Pet_Explore);
        }

        /// <summary>
        /// One entry per slot in exploreId order. Empty slots contribute 0.
        /// </summary>
        public List<long> GetExplorePetId()
        {
            List<long> listPetId = new List<long>();
            foreach (var d in dicPetExplore.Values)
            {
                listPetId.Add(d.petId);
            }
            return listPetId;
        }

        public void RequestUseItem(long itemId, int amount)
        {
            BackPackUseRequest request = new BackPackUseRequest();
            request.itemModelId = itemId;
            request.amount = amount;
            SingleInstance<TCPConnection>.Instance.Send(request.msgID, request);
        }

        public void RequestPetExploreReceivePrize(long exploreId)
        {
            PetExploreReceivePrizeRequest request = new PetExploreReceivePrizeRequest();
            request.exploreId = exploreId;
            SingleInstance<TCPConnection>.Instance.Send(MID.PetExploreReceivePrizeReq, request);
        }

        /// <summary>
        /// Returns the attrValue of the first ability entry with the given type. The result is 0 if
        /// the pet is unknown or has no such entry, so 0 does not tell these cases apart.
        /// </summary>
        public int GetPetAttrTypeValue(long petId, AttributeType attributeType)
        {
            PetInfo petInfo = GetPetById(petId);
            if (petInfo != null)
            {
                for (int i = 0; i < petInfo.ability.attr.Count; ++i)
                {
                    if (petInfo.ability.attr[i].basetype == attributeType)
                    {
                        return petInfo.ability.attr[i].attrValue;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as GetPetAttrTypeValue: first match by type, 0 if none.
        /// </summary>
        public int GetAptitudeValue(List<PetAptitude> petAptitudes, PetAptitudeType type)
        {
            int value = 0;
            foreach (var v in petAptitudes)
            {
                if (v.type == type)
                {
                    value = v.value;
                    break;
                }
            }
            return value;
        }

        public void RequestPetArtifactUpgrade(int modelId)
        {
            PetArtifactUpgradeRequest request = new PetArtifactUpgradeRequest();
            request.modelId = modelId;
            SingleInstance<TCPConnection>.Instance.Send(MID.PetArtifactUpgradeReq, request);
        }

        /// <summary>
        /// Last artifact response, stored as received. It is null until ReceivePetArtifact runs.
        /// </summary>
        public PetArtifactResponse _petArtifactResponse;
        public void ReceivePetArtifact(PetArtifactResponse response)
        {
            _petArtifactResponse = response;
        }

        public void RequestetSynthesis(int modelId)
        {
            PetSynthesisRequest request = new PetSynthesisRequest();
            request.modelId = modelId;
            SingleInstance<TCPConnection>.Instance.Send(MID.PetSynthesisReq, request);
        }

        /// <summary>
        /// Parses m_attribute as comma-separated "type_value" pairs. For example, "1_50,3_20" gives
        /// two BaseAttr entries, (1, 50) and (3, 20), in that order.
        /// </summary>
        public List<ProtoMessage.BaseAttr> GetPetArtifactAttrs(PetArtifactDef petArtifactDef)
        {
            List<ProtoMessage.BaseAttr> list = new List<BaseAttr>();
            string[] s = petArtifactDef.m_attribute.Split(',');
            for (int i = 0; i < s.Length; ++i)
            {
                string[] v = s[i].Split('_');
                int index = 0;
                int num = 0;
                // A part that fails to parse leaves 0, so bad text becomes attribute type 0 or
                // value 0 instead of an error.
                int.TryParse(v[0], out index);
                int.TryParse(v[1], out num);
                ProtoMessage.BaseAttr attr = new BaseAttr();
                attr.type = (AttributeType)index;
                attr.attrValue = num;
                list.Add(attr);
            }
            return list;
        }


        /// <summary>
        /// Builds the main pet-screen red points. Nothing is built unless the pet function is open
        /// at the player's level.
        /// </summary>
        public void CheckMainRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ChongWu, MainCharacterBase.instance.mInfo.Level, false))
                return;

            var red_points = new List<RedPointsDataManager.Red>();
            foreach (var pet in dicPets.Values)
            {
                // An unseen new pet gets its item red point immediately and skips the experience
                // check.
                if (newPetUnLook.Contains(pet.petId))
                {
                    red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Main, "Pet_Main_Item_" + pet.petId));
                    continue;
                }

                // Only pets whose level is below player level + 5 are checked. Example: at player
                // level 30, a level-34 pet is checked (34 - 5 = 29 < 30) and a level-35 pet is
                // not.
                if (pet.level - 5 < MainCharacterBase.instance.mInfo.Level)
                {
                    var global = SingleInstance<GlobalDefManager>.Instance.GetDataByID(68);
                    // The global entry fetched by id 68 holds a comma-separated list of item ids
                    // whose m_value is added as experience.
                    var g = global.m_value.Split(',');
                    var def = SingleInstance<PetDefManager>.Instance.GetDataByID(pet.modelId);
                    int pet_level_def = 0;
                    // The level-table id is the quality and the level joined as text. Example:
                    // quality 2 and level 15 give "215", which becomes 215. If parsing fails the
                    // id stays 0.
                    int.TryParse(def.m_quality + "" + pet.level, out pet_level_def);
                    var level_def = SingleInstance<Pet_levelDefManager>.Instance.GetDataByID(pet_level_def);
                    if (level_def == null) Debug.Log("找不到 " + pet_level_def + " 品质" + def.m_quality + " 等级" + pet.level);
                    if (level_def == null) Debug.Log("");
                    // A pet with no matching level row is logged and skipped.
                    if (level_def == null) continue;
                    long exp = pet.exp;

                    // Experience from the items adds up over the loop. The pet is marked as soon
                    // as the running total reaches the next-level requirement, even if no single
                    // item would be enough on its own.
                    foreach (var gg in g)
                    {
                        int gif;
                        int.TryParse(gg, out gif);
                        var gift = SingleInstance<GoodsDefManager>.Instance.GetDataByID(gif);
                        // Items the player's level cannot use yet contribute nothing.
                        if (gift.m_uselevel > MainCharacterBase.instance.mInfo.Level)
                            continue;
                        exp += gift.m_value * BaseManager<ItemBagPack>.Instance.GetItemNumber(gif, Bag_Type.Bag);
                        // m_next_id 0 marks a row with no next level, so a pet at that row never
                        // gets this red point.
                        if (exp >= level_def.m_next_exp && level_def.m_next_id != 0)
                        {
                            red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Main, "Pet_Main_Item_" + pet.petId));
                            // The extra level-up red point is added only for the pet currently
                            // picked in the UI.
                            if (selectPetInfo != null && selectPetInfo.petId == pet.petId)
                            {
                                red_points.Add(new RedPointsDataManager.Red(RedType.Pet_LevelUp, "Pet_LevelUp_Item_" + pet.petId));
                            }
                            // break limits each pet to at most one pair of red points.
                            break;
                        }
                    }
                }
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Pet_Main, red_points);
        }

        /// <summary>
        /// Adds a wash red point for each pet whose definition's m_wash_consume passes
        /// GameDefine.CheckCost.
        /// </summary>
        public void CheckWashRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ChongWu, MainCharacterBase.instance.mInfo.Level, false))
                return;
            var red_points = new List<RedPointsDataManager.Red>();
            foreach (var pet in dicPets.Values)
            {
                var def = SingleInstance<PetDefManager>.Instance.GetDataByID(pet.modelId);
                if (GameDefine.CheckCost(def.m_wash_consume))
                {
                    red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Wash, "Pet_Wash_Item_" + pet.petId));
                }
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Pet_Wash, red_points);
        }

        /// <summary>
        /// Checks every recruit cost in the global entry fetched by id 67 against the bag. Every
        /// entry the player can afford adds a red point, and all of them use the key "0".
        /// </summary>
        public void CheckRecruitRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ChongWu, MainCharacterBase.instance.mInfo.Level, false))
                return;
            var red_points = new List<RedPointsDataManager.Red>();
            var global = SingleInstance<GlobalDefManager>.Instance.GetDataByID(67);
            // Entries are ';'-separated. From each one, the text after the first '|', cut at '@'
            // and then at '_', must read "itemId,count". Example: "a|500,10_b@c" becomes item 500
            // and count 10.
            var gs = global.m_value.Split(';');
            foreach (var g in gs)
            {
                var cost = g.Split('|')[1].Split('@')[0];
                var ps = cost.Split('_');
                var t = ps[0].Split(',');
                int gridType;
                int.TryParse(t[0], out gridType);
                int number;
                int.TryParse(t[1], out number);
                var itemNumber = BaseManager<ItemBagPack>.Instance.GetItemNumber(gridType, Bag_Type.Bag);
                // A parse failure leaves 0, which makes the count 0, so that entry always counts
                // as affordable.
                if (itemNumber >= number)
                {
                    red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Recruit, "0"));
                }
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Pet_Recruit, red_points);
        }

        /// <summary>
        /// Builds explore red points. Nothing is built unless the explore function is open at the
        /// player's level.
        /// </summary>
        public void CheckExploreRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.TanSuo, MainCharacterBase.instance.mInfo.Level, false))
                return;
            var red_points = new List<RedPointsDataManager.Red>();
            foreach (var pet in dicPetExplore.Values)
            {
                // A status-1 slot gets a red point only while surplusNum is above 0. An empty slot
                // uses the Head key and an occupied slot uses the Item key.
                if (pet.status == 1 && surplusNum > 0)
                {
                    if (pet.petId == 0 && isCanExplore(pet, true))
                    {
                        red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Explore, "Pet_Explore_Head_" + pet.exploreId));
                    }
                    else if (pet.petId != 0 && isCanExplore(pet, false))
                    {
                        red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Explore, "Pet_Explore_Item_" + pet.exploreId));
                    }
                }
                else if (pet.status == 3)
                {
                    // A status-3 slot always gets an Item red point, whatever surplusNum is.
                    red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Explore, "Pet_Explore_Item_" + pet.exploreId));
                }
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Pet_Explore, red_points);
        }

        /// <summary>
        /// Reports whether any battle or reserve pet that is not in the exclusion list meets the
        /// quality required by the slot's star.
        /// </summary>
        private bool isCanExplore(PetExplore petExplore, bool isSearchHead)
        {
            List<long> SearchPetIds = new List<long>();
            // In head mode the exclusion list holds the pet ids of all slots, including 0 for
            // empty ones.
            if (isSearchHead)
            {
                SearchPetIds.AddRange(GetExplorePetId());
            }
            else
            {
                // Otherwise it holds only the pets in slots whose status is not 1.
                foreach (var pet in dicPetExplore.Values)
                {
                    if (pet.status != 1)
                    {
                        SearchPetIds.Add(pet.petId);
                    }
                }
            }
            // An empty exclusion list returns false right away. In non-head mode that happens when
            // every slot has status 1.
            if (SearchPetIds.Count == 0) return false;
            var petInfos = GetPetList();
            // The explore definition is looked up by the slot's star value, and its m_quality is
            // the minimum pet quality.
            var petexploreDef = SingleInstance<PetexploreDefManager>.Instance.GetDataByID(petExplore.star);
            foreach (var petInfo in petInfos)
            {
                if (!SearchPetIds.Contains(petInfo.petId))
                {
                    var petDef = SingleInstance<PetDefManager>.Instance.GetDataByID(petInfo.modelId);
                    // The first eligible pet with enough quality ends the search.
                    if (petDef.m_quality >= petexploreDef.m_quality)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sets one shared artifact red point, with key "0", when either the upgrade check or the
        /// fragment check passes. The upgrade path can add a separate "level" point as well.
        /// </summary>
        public void CheckArtifactRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ShenQi, MainCharacterBase.instance.mInfo.Level, false))
                return;

            bool hasRed = false;
            var red_points = new List<RedPointsDataManager.Red>();

            // Only the first tracked entry is read. Its valueI is the artifact model id and its
            // valueL is the progress compared with m_exp.
            var _list = BaseManager<RedPointsDataManager>.Instance.GetRedInfo(TrackPointType.Pet_Artifact);
            if (_list != null && _list.Count > 0)
            {
                var trackPointInfo = _list[0];
                int modelId = trackPointInfo.valueI;
                long lValue = trackPointInfo.valueL;

                var def = SingleInstance<PetArtifactDefManager>.Instance.GetDataByID(modelId);
                if (def != null && def.m_next_level != 0)
                {
                    // With m_exp 0 and a non-empty m_consume, the upgrade is judged by cost alone.
                    // With m_exp 0 and an empty m_consume, the else branch compares valueL >= 0
                    // instead.
                    if (def.m_exp == 0 && !string.IsNullOrEmpty(def.m_consume))
                    {
                        if (GameDefine.CheckCost(def.m_consume))
                        {
                            hasRed = true;
                        }
                    }
                    else
                    {
                        // This path alone adds the "level" red point as well as setting hasRed.
                        if (lValue >= def.m_exp)
                        {
                            hasRed = true;
                            red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Artifact, "level"));
                        }
                    }
                }
            }

            // Fragment check: bag fragments with subType 100 whose m_value is a pet definition id.
            var bag = BaseManager<ItemBagPack>.Instance.FindItemByType(ProtoMessage.Item_MainType.FRAGMENT);
            if (bag != null && bag.Count > 0)
            {
                // Only fragments whose m_value is a key in the pet definition table are kept, so
                // GetDataByID below finds a definition for each.
                var gs = bag.FindAll((item) => { return item.m_defInfo.m_subType == 100 && SingleInstance<PetDefManager>.Instance.data.ContainsKey(item.m_defInfo.m_value); });
                foreach (var g in gs)
                {
                    var petDef = SingleInstance<PetDefManager>.Instance.GetDataByID(g.m_defInfo.m_value);
                    // m_fragmentNum must read "itemId,count". An entry with fewer than two parts
                    // is skipped.
                    var petNum = petDef.m_fragmentNum.Split(',');
                    if (petNum.Length < 2) continue;

                    int index;
                    int.TryParse(petNum[0], out index);
                    int maxNum;
                    int.TryParse(petNum[1], out maxNum);
                    var itemNumber = BaseManager<ItemBagPack>.Instance.GetItemNumber(index, Bag_Type.Bag);
                    // The comparison is strict, so holding exactly the listed count does not set
                    // the red point.
                    if (itemNumber > maxNum)
                    {
                        hasRed = true;
                        break;
                    }
                }
            }
            // AddData is called even when the list is empty.
            if (hasRed)
            {
                red_points.Add(new RedPointsDataManager.Red(RedType.Pet_Artifact, "0"));
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.Pet_Artifact, red_points);
        }

        /// <summary>
        /// Quality 1 to 3 each have their own name. Quality 4 and every other value share the last
        /// name.
        /// </summary>
        public string GetImageQualityText(int quality)
        {
            string text;
            switch (quality)
            {
                case 1:
                    text = "text_putong";
                    break;
                case 2:
                    text = "text_jingying";
                    break;
                case 3:
                    text = "text_xiyou";
                    break;
                case 4:
                    text = "text_shenshou";
                    break;
                default:
                    text = "text_shenshou";
                    break;
            }
            return text;
        }

        /// <summary>
        /// Same mapping as GetImageQualityText, but returns display text. Quality 4 and every other
        /// value share the last entry.
        /// </summary>
        public string GetQualityText(int quality)
        {
            string text;
            switch (quality)
            {
                case 1:
                    text = "普通";
                    break;
                case 2:
                    text = "精英";
                    break;
                case 3:
                    text = "稀有";
                    break;
                case 4:
                    text = "神兽";
                    break;
                default:
                    text = "神兽";
                    break;
            }
            return text;
        }

        /// <summary>
        /// Scans pet definitions in table enumeration order and returns m_followSelfModeName from
        /// the first one whose m_modeName matches. It returns an empty string when none matches.
        /// </summary>
        public string GetFollowEffect(string modeName)
        {
            var dic = SingleInstance<PetDefManager>.Instance.data;
            foreach (var kvp in dic)
            {
                if (kvp.Value.m_modeName == modeName)
                {
                    return kvp.Value.m_followSelfModeName;
                }
            }
            return string.Empty;
        }
    }
}
