/*
 * Keeps the client's record of item drops in the current scene and turns server drop messages into
 * spawned, picked or removed drop objects. Drop list responses add new entries to dicDropItem,
 * keyed by item id, and spawn them through DropItemPlayer. Owner-change responses unlock entries,
 * and remove responses delete them. PickUpCheck compares those entries with the main character's
 * position and sends one batched pick request to the server. Roll-number messages are passed on as
 * game events, and the player's choices are held in dropShakeNumberReq until they are sent. The
 * IsRewardingForFB counter runs the map instance's end callback when it is set to zero.
 */
using Util;
using System;
using System.Collections.Generic;
using DG.Tweening;
using Util.Network;
using ProtoMessage;
using Game;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.AI;

namespace Game
{
    public class DropItemManager : BaseManager<DropItemManager>
    {
        const float LOCAL_PICK_DELAY_MAX = 3f;

        /// <summary>
        /// Pick radius that PickUpCheck uses for Boss drops in place of GameDefine.PICK_UP_RANGE.
        /// </summary>
        const float LOCAL_PICK_RANGE_MAX = 3f;

        LongTimeCounter timer;

        /// <summary>
        /// An entry is added only for an id not already present, and ReceiveDropItemRemove takes it
        /// out again; sending a pick request leaves the entry in place.
        /// </summary>
        public Dictionary<long, DropItemLocal> dicDropItem = new Dictionary<long, DropItemLocal>(); //当前场景中所有的掉落物

        /// <summary>
        /// Scratch list that each PickUpCheck clears and refills; SendPickup copies the ids out of
        /// it into a new request object.
        /// </summary>
        List<DropItemLocal> pickUpList = new List<DropItemLocal>();

        /// <summary>
        /// The same list instance is returned by every FindPickenableList call, so a list a caller
        /// keeps is cleared and refilled by the next call.
        /// </summary>
        List<DropItemLocal> pickableList = new List<DropItemLocal>();

        /// <summary>
        /// Roll choices waiting to be sent; AddDropItemOperation sends them once enough have
        /// arrived, and AddGiveup sends whatever is left.
        /// </summary>
        List<ProtoMessage.DropShakeNumber> dropShakeNumberReq=new List<DropShakeNumber>();

        /// <summary>
        /// Backing field for IsRewardingForFB; write through the property, because the zero check
        /// that fires the map-over callback lives only in its setter.
        /// </summary>
        private int isRewardingForFB;
        public DropItemManager()
        {
            
        }

        /// <summary>
        /// With onlyCurrency set, an item is skipped if its goods definition is missing or its main
        /// type is not Currency.
        /// </summary>
        public void PickUpCheck(bool onlyCurrency=false)
        {
            bool findCoin = false;
            Vector3 pos = MainCharacterBase.Instance.transform.position;
            pickUpList.Clear();
            foreach (var item in dicDropItem.Values)
            {
                if (onlyCurrency)
                {
                    GoodsDef goodsDefTmp = GoodsDefManager.Instance.GetDataByID(item.item.defineId);
                    if (goodsDefTmp == null || goodsDefTmp.m_type != (int)Item_MainType.Currency)
                    {
                        continue;
                    }
                }
                // Only unlocked drops whose pick type is neither Click nor Collect are picked
                // automatically here.
                if (item.unlocked && (item.pickType != DropPickType.Click && item.pickType != DropPickType.Collect))
                {
                    // Boss drops use the 3-unit LOCAL_PICK_RANGE_MAX. For example, a Boss drop 2.5
                    // units away is added, and one 3.5 units away is not.
                    if(item.pickType == DropPickType.Boss)
                    {
                        GoodsDef goodsDefTmp = GoodsDefManager.Instance.GetDataByID(item.item.defineId);

                        // Distance is measured to realPosition, the point snapped to the NavMesh,
                        // and not to the position the server sent.
                        float distance = Vector3.Distance(item.realPosition, pos);
                        if (distance <= LOCAL_PICK_RANGE_MAX)
                            pickUpList.Add(item);
                    }
                    else
                    {
                        if (Vector3.Distance(item.realPosition, pos) <= GameDefine.PICK_UP_RANGE)
                            pickUpList.Add(item);
                    } 
                }
                
                //找金币
                if (!item.unlocked)
                {
                    if (Vector3.Distance(item.realPosition, pos) <= GameDefine.PICK_UP_RANGE)
                    {
                        findCoin = true;
                    }
                }
            }
            if (findCoin)
            {
            }
            // A scan that finds nothing sends nothing; otherwise every item it found goes out in
            // one request.
            if (pickUpList != null && pickUpList.Count > 0)
                SendPickup(pickUpList);
        }


        /// <summary>
        /// Collects unlocked drops within 10 units of the main character whose hasAutoPicked flag
        /// is not set.
        /// </summary>
        public List<DropItemLocal> FindPickenableList()
        {
            pickableList.Clear();
            foreach (var item in dicDropItem.Values)
            {
                if (item.unlocked && item.DistToMainCharacter < 10f&&!item.hasAutoPicked)
                {
                    pickableList.Add(item);
                }
            }
            return pickableList;
        }
        /// <summary>
        /// 发送批量拾取请求
        /// </summary>
        /// <param name="itemList"></param>
        void SendPickup(List<DropItemLocal> itemList)
        {
            // A new request for every batch: the one sent before may still wait for the send thread,
            // which would read its list while it is refilled.
            DropItemPickRequest reqPickup = new DropItemPickRequest();
            foreach (var item in itemList)
            {
                ProtoMessage.ItemPick itemPick = new ItemPick();
                // Each pick carries both the item id and its dropId.
                itemPick.itemId = item.item.id;
                itemPick.dropId = item.dropId; ;
                reqPickup.itemPick.Add(itemPick);
            }
            // Entries are not removed here, so a later PickUpCheck that runs before
            // ReceiveDropItemRemove arrives can include the same items again.
            TCPConnection.Instance.Send(MID.DropItemPickReq, reqPickup);
        }
        /// <summary>
        /// 接收从body掉落信息
        /// </summary>
        /// <param name="msg"></param>
        public void ReceiveDropItemLocalList(DropOnBodyItemListResponse msg)
        {
            // If the monster is not found, no item in the message is spawned.
            Monster monster = BaseManager<CharacterManager>.instance.GetMonster(msg.monsterId);
            Transform mTrans = MainCharacterBase.Instance.transform;
            foreach (var item in msg.item)
            {
                GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(item.defineId);
                if (monster != null)
                {
                    // All three values are drawn from [0, 3). The x and z offsets only add, so a
                    // monster at (10, 0, 5) with offsets 1.2 and 2.0 drops the item at (11.2, 0,
                    // 7).
                    float angle = UnityEngine.Random.Range(0f, 3f);
                    float posx = UnityEngine.Random.Range(0f, 3f);
                    float posz = UnityEngine.Random.Range(0f, 3f);
                    Vector3 pos = monster.transform.position;
                    pos.x += posx;
                    pos.z += posz;
                    NavMeshHit hit;
                    // Snaps the point to the nearest NavMesh position within 5 units; if none is
                    // found, the raw offset point is used.
                    if (NavMesh.SamplePosition(pos, out hit, 5f, NavMesh.AllAreas))
                    {
                        DropItemPlayer.Instance.DoDropLocal(goodsDef, hit.position, mTrans, angle);
                    }
                    else
                    {
                        DropItemPlayer.Instance.DoDropLocal(goodsDef, pos, mTrans, angle);
                    }
                }
            }
        }
        /// <summary>
        /// 接收掉落列表
        /// </summary>
        /// <param name="msg"></param>
        public void ReceiveDropItemList(DropItemListResponse msg)
        {
            // Ownership is decided once for the whole message. Items are unlocked when there is no
            // owner list or when the main character's id is one of the owners.
            bool unlocked = false;
            long myid =  MainCharacterBase.Instance.mInfo.id;
            Vector3 mPos = MainCharacterBase.Instance.transform.position;
            // Spawn animations start at the monster if it is found, and otherwise at the main
            // character.
            MessageCharacter monster = BaseManager<CharacterManager>.instance.GetCharacter(msg.monsterId);
            if (monster != null)
            { 
                mPos = monster.transform.position;
            }
            if (msg.ownerList == null)
            {
                unlocked = true;
            }
            else
            {
                foreach (var owner in msg.ownerList.dropOwner)
                {
                    if (myid == owner.ownerId)
                    {
                        unlocked = true;
                        break;
                    }
                }
            }
            
            for (int i = 0; i < msg.itemList.Count; i++)
            {
                DropItem item = msg.itemList[i];
                DropItemLocal dil = null;

                // An id that is already stored is skipped completely: it is not spawned again and
                // its fields are not updated, so a repeated list does nothing.
                if (!dicDropItem.ContainsKey(item.id))
                {
                    dil = new DropItemLocal();

                    dil.dropConfigID = msg.configId;
                    dil.dropId = msg.dropId;
                    dil.item = msg.itemList[i];
                    dil.unlocked = unlocked;
                    dil.monsterID = msg.monsterId;
                    dil.ownerList = msg.ownerList;
                    dil.pickType = (DropPickType)item.pickType;
                    // Every new drop with defineId 3200002 adds one to IsRewardingForFB through
                    // the property setter.
                    if (dil.item.defineId == 3200002)
                    {
                        IsRewardingForFB += 1;
                    }
                    
                    NavMeshHit hit;
                    Vector3 pos = item.pos.NetV3ToV3();
                    // The server position is snapped to the NavMesh within 50 units, and the raw
                    // position is kept if no point is found.
                    if (NavMesh.SamplePosition(pos, out hit, 50f, NavMesh.AllAreas))
                    {
                        dil.realPosition = hit.position;
                    }
                    else
                    {
                        dil.realPosition = pos;
                    }
                    
                    dicDropItem.Add(item.id, dil);
                }
                else
                {
                    continue;
                } 

                GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(item.defineId);
                if(goodsDef == null)
                {
                    Debug.Log(string.Format("掉落物配置表ID{0}不存在!!", item.defineId));
                    // The item has already been added to dicDropItem at this point, but it is not
                    // spawned, and returning here means the items after it in the message are
                    // neither stored nor spawned.
                    return;
                }
                // Collect drops take their mesh from the collection definition matched by
                // dropConfigID; every other type uses the goods definition's drop mesh.
                if (item.pickType == (int)DropPickType.Collect)
                {
                    DropItemPlayer.Instance.DoDrop(item.id, mPos, dil, CollectionManager.GetInstance().GetCollectDefByDropConfigID(dil.dropConfigID).m_meshName, goodsDef);
                }
                else
                {
                    DropItemPlayer.Instance.DoDrop(item.id, mPos, dil, goodsDef.m_drop_meshname, goodsDef);
                }
            }
        }
        /// <summary>
        /// 接受物品改变归属
        /// </summary>
        /// <param name="msg"></param>
        public void ReceiveOwnerChangeResponse(DropItemOwnerChangeResponse msg)
        {
            // Every stored item in the drop group is unlocked, and UnlockDropItem is called once
            // for each of them, each time with the same dropId.
            foreach (var item in dicDropItem.Values)
            {
                if (item.dropId == msg.dropId)
                {
                    item.unlocked = true;
                    DropItemPlayer.instance.UnlockDropItem(item.dropId);
                }
            }
        }
        /// <summary>
        /// 接收物品拾取返回
        /// </summary>
        /// <param name="msg"></param>
        public void ReceiveDropItemRemove(DropItemRemoveResponse msg)
        {
            // Looks for the picker's transform, trying the main character first and then other
            // characters.
            Transform playerTranfrom=null;
            if (msg.playerId == MainCharacterBase.Instance.mInfo.id)
            {
                playerTranfrom = MainCharacterBase.Instance.transform;
            }
            if (playerTranfrom == null)
            {
                MessageCharacter player = BaseManager<CharacterManager>.instance.GetCharacter(msg.playerId);
                if (player != null)
                {
                    playerTranfrom = player.transform;
                }
            }
            //找不到拾取者，或者拾取类型是批量,或者是采集类型的可以直接删除掉落物
            if(playerTranfrom == null ||msg.pickType == (int)DropPickType.BatchPick || msg.pickType == (int)DropPickType.Collect)
            {
                // Ids are passed to DropItemPlayer even when they are not in dicDropItem; only the
                // removal from the dictionary checks first.
                foreach (var itemId in msg.itemId)
                {
                    DropItemPlayer.Instance.DoRemove(itemId);
                    if (dicDropItem.ContainsKey(itemId))
                    {
                        dicDropItem.Remove(itemId);
                    }
                }
            }
            else
            {
                // Otherwise each item gets the pick animation toward the picker's transform before
                // its entry is removed.
                foreach (var itemId in msg.itemId)
                {
                    DropItemPlayer.Instance.DoPick(itemId, playerTranfrom);
                    if (dicDropItem.ContainsKey(itemId))
                    {
                        dicDropItem.Remove(itemId);
                    }
                }
            }
        }

        #region 副本奖励

        public int IsRewardingForFB
        {
            get { return isRewardingForFB; }
            // After storing the value, reaching zero runs OnMapOverEvent once and then clears it,
            // so a handler fires only once until it is set again. Nonzero values, including each
            // += increment, trigger nothing.
            set
            {
                isRewardingForFB = value;
                if (value == 0 && BaseManager<MapInstanceData>.Instance.OnMapOverEvent != null)
                {
                    BaseManager<MapInstanceData>.Instance.OnMapOverEvent(); 
                    BaseManager<MapInstanceData>.Instance.OnMapOverEvent = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// No local state changes; the response is only passed on as a game event.
        /// </summary>
        public void ReceiveDropItemDemandList(DropShakeNumberListResponse msg)
        {
			GameEventManager.Instance.OnEvent<DropShakeNumberListResponse>(GameEventEnum.DropShakeNumberListRes,msg);
        }

		
        /// <summary>
        /// The send happens only when the pending count equals totalCount exactly. For example,
        /// with totalCount 3 the third call sends three entries under this call's id and clears the
        /// list.
        /// </summary>
        public void AddDropItemOperation(long id,int totalCount,ProtoMessage.DropShakeNumber info)
        {
            dropShakeNumberReq.Add(info);
            if(dropShakeNumberReq.Count== totalCount)
            {
                DropShakeNumberRequest request = new DropShakeNumberRequest();
                request.id = id;
                foreach (var item in dropShakeNumberReq)
                {
                    request.number.Add(item);
                }
                Util.Network.TCPConnection.instance.Send(MID.DropShakeNumberReq, request);
                dropShakeNumberReq.Clear();
                Debug.Log("没有关闭的时候发送的操作数量:" + dropShakeNumberReq.Count);
            }

        }
        /// <summary>
        /// Sends the given list first, then the pending entries, and clears the pending list. The
        /// request is sent even if both are empty.
        /// </summary>
        public void AddGiveup(long id, List<DropShakeNumber> list)
        {
            DropShakeNumberRequest request = new DropShakeNumberRequest();
            request.id = id;
            foreach (var item in list)
            {
                request.number.Add(item);
            }
            foreach (var item in dropShakeNumberReq)
            {
                request.number.Add(item);
            }
            Debug.Log("关闭放弃发送数量:"+list.Count);
            Debug.Log("关闭操作发送数量:" + dropShakeNumberReq.Count);
            Util.Network.TCPConnection.instance.Send(MID.DropShakeNumberReq, request);
            dropShakeNumberReq.Clear();
        }
        public void ReceiveDropItemDemandResultList(DropShakeNumberResultListResponse msg)
        {
            GameEventManager.Instance.OnEvent<DropShakeNumberResultListResponse>(GameEventEnum.DropShakeNumberListResult, msg);
        }
        public override void Dispose()
        {
          
        }

        public override void Free()
        {
            // Free only passes the call on to DropItemPlayer.
            DropItemPlayer.instance.Free();
        }

        public override void Init()
        {
        }
    }
}
