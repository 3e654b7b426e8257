/*
 * Keeps a client-side cache of five-element spirit data: spirits on the map, spirits in the
 * player's pack, realm holes for each element, and spirit model ids for each quality. Each Request
 * method builds a message and sends it over the shared TCP connection. The matching Receive
 * method, called with the server's reply, overwrites or edits the cache and, for pack changes,
 * raises game events so views can refresh. Init must run before any Receive or get method, because
 * the collections are created there rather than in the constructor. Hole lists are keyed by the
 * element type cast to int, and server positions are 1-based, so pos 1 maps to list index 0.
 */
using System.Collections.Generic;
using ProtoMessage;
using Util;
using Util.Network;
using Util.SingleInstance;

namespace Game
{

    public class FiveElementManager : BaseManager<FiveElementManager>
    {
        /// <summary>
        /// Spirits from the list reply; a pick removes one here, and the count reply appends to it.
        /// </summary>
        List<FiveSpirit> m_fiveSpirits;

        /// <summary>
        /// Spirits held in the pack; the pack list reply replaces it, and the add and remove
        /// replies edit it in place.
        /// </summary>
        List<FiveSpirit> m_FiveSpiritsPack;

        //缓存所有孔
        Dictionary<int, List<RealmPos >> m_dicAllHole;
        //缓存所有品质精灵；
        Dictionary<Item_Quality, List<int>> m_dicAllQuality;
        public FiveElementManager()
        {

        }

        /// <summary>
        /// Creates every cache, so calling it again drops all cached data.
        /// </summary>
        public override void Init()
        {
            m_fiveSpirits = new List<FiveSpirit>();
            m_FiveSpiritsPack = new List<FiveSpirit>();
            m_dicAllHole = new Dictionary<int, List<RealmPos>>();
            m_dicAllQuality = new Dictionary<Item_Quality, List<int>>();
        }

        #region 灵境孔位

        /// <summary>
        /// The int is cast to Elements_Type with no range check before sending.
        /// </summary>
        public void RequestRealmSelect(int m_elementType, int m_type) {
            RealmSelectRequest request = new RealmSelectRequest();
            request.elementType = (Elements_Type)m_elementType;//0木 1火 2土 3金 4水
            request.type = m_type;//1培养孔位  2进阶孔位
            TCPConnection.Instance.Send(MID.RealmSelectReq, request);
        }

        /// <summary>
        /// Stores the reply's hole list under the element's int value and replaces any list cached
        /// earlier for that element, so the latest reply wins.
        /// </summary>
        public void ReceiveRealmSelect(RealmSelectResponse realmSelectResponse) {
            int index = (int)realmSelectResponse.elementType;
            if (m_dicAllHole.ContainsKey(index))
            {
                m_dicAllHole[index] = realmSelectResponse.pos;
            }
            else
            {
                m_dicAllHole.Add(index, realmSelectResponse.pos);
            }
        }

        /// <summary>
        /// On a miss, TryGetValue sets the out value to null, so the new list is discarded and
        /// callers get null until a select reply has arrived for that element.
        /// </summary>
        public List<RealmPos> getHolesByElementsType(int elementsType) {
            List<RealmPos> list = new List<RealmPos>();
            m_dicAllHole.TryGetValue(elementsType, out list);
            return list;
        }
        #endregion

        #region 精灵

        /// <summary>
        /// 精灵列表
        /// </summary>
        public void RequestFiveSpiritList() {
            FiveSpiritListRequest request = new FiveSpiritListRequest();
            TCPConnection.Instance.Send(MID.FiveSpiritListReq, request);

        }

        /// <summary>
        /// Keeps the reply's list object itself, so later edits here act on that same list.
        /// </summary>
        public void ReceiveFiveSpiritList(FiveSpiritListResponse listResponse) {
            m_fiveSpirits = listResponse.spirit;
        }

        public List<FiveSpirit> GetFiveSpiritList() {
            return m_fiveSpirits;
        }

        /// <summary>
        /// 采集精灵
        /// </summary>
        /// <param name="fiveSpiritId"></param>
        public void RequestFiveSpiritPick(long fiveSpiritId) {
            FiveSpiritPickRequest request = new FiveSpiritPickRequest();
            request.id = fiveSpiritId;
            TCPConnection.Instance.Send(MID.FiveSpiritPickReq, request);
        }

        /// <summary>
        /// 添加精灵包
        /// </summary>
        /// <param name="response"></param>
        public void ReceiveFiveSpiritPackAdd(FiveSpiritPackAddResponse response) {
            // Appends the new spirits to the pack first and then handles the channel. For a pick,
            // only the first added spirit's id is looked for in the map list.
            List<FiveSpirit> spirits = response.spirit;
            if (spirits.Count > 0) {
                m_FiveSpiritsPack.AddRange(spirits);
            }
            switch (response.channel)
            {
                case FiveSpiritChannel.Pick:
                    // Scans the map list for the picked spirit; break stops after the first match
                    // is removed, which also keeps the loop index valid.
                    for (int i = 0; i < m_fiveSpirits.Count; i++)
                    {
                        FiveSpirit fiveSpirit = m_fiveSpirits[i];
                        if (spirits.Count > 0 && fiveSpirit.id == spirits[0].id)
                        {
                            m_fiveSpirits.RemoveAt(i);
                            break;
                        }
                    }
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_FiveSpirit_Pick);
                    break;
                case FiveSpiritChannel.Exchange:
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_Exchange);
                    break;
                case FiveSpiritChannel.EquipChange:
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_PackUpdate);
                    break;
                // Resolve and Swallow both refresh the pack view and the SR display, while
                // Exchange raises only its own event.
                case FiveSpiritChannel.Resolve:
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_PackUpdate);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_SR_Update);
                    break;
                case FiveSpiritChannel.Swallow:
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_PackUpdate);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_SR_Update);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 移除精灵包
        /// </summary>
        /// <param name="response"></param>
        public void ReceiveFiveSpiritPacRemove(FiveSpiritPackRemoveResponse response) {
            // Ids listed in the reply are dropped from the pack. Pick and Exchange raise nothing
            // here; the other channels raise the same events as the add handler.
            List<long> ids = response.id;
            if (ids.Count > 0)
            {
                // Walks backwards so that removing an entry does not shift any index still to be
                // visited.
                for (int i = m_FiveSpiritsPack.Count - 1; i >= 0; i--)
                {
                    if (ids.Contains(m_FiveSpiritsPack[i].id))
                    {
                        m_FiveSpiritsPack.Remove(m_FiveSpiritsPack[i]);
                    }
                }
            }
            switch (response.channel)
            {
                case FiveSpiritChannel.Pick:
                    break;
                case FiveSpiritChannel.Exchange:
                    break;
                case FiveSpiritChannel.EquipChange:
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_PackUpdate);
                    break;
                case FiveSpiritChannel.Resolve:
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_PackUpdate);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_SR_Update);
                    break;
                case FiveSpiritChannel.Swallow:
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_PackUpdate);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_SpiritArray_SR_Update);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 精灵数量请求
        /// </summary>
        public void RequestFiveSpiritGet(int type) {
            FiveSpiritGetRequest request = new FiveSpiritGetRequest();
            request.req_type = type;//0全部1精灵2精灵包 非必填
            TCPConnection.Instance.Send(MID.FiveSpiritGetReq, request);
        }

        /// <summary>
        /// 精灵数量返回
        /// </summary>
        /// <param name="fiveSpiritGetResponse"></param>
        public void ReceiveFiveSpiritGet(FiveSpiritGetResponse fiveSpiritGetResponse) {
            // The reply's spirits are appended rather than swapped in, so a call made after a list
            // reply adds to what is cached; a null or empty list leaves the cache unchanged.
            if (fiveSpiritGetResponse.spirit != null && fiveSpiritGetResponse.spirit.Count > 0)
            {
                m_fiveSpirits.AddRange(fiveSpiritGetResponse.spirit);
            }
            if (fiveSpiritGetResponse.req_type == 1)//精灵数量
            {
            }
        }

        /// <summary>
        /// 精灵兑换
        /// </summary>
        ///1 金灵转木灵
        ///2 土灵转金灵
        ///3 火灵转土灵
        ///4 木灵转火灵
        ///5 水灵转木灵
        ///6 火灵转水灵
        ///7 金灵转水灵
        ///8  木灵转金灵
        ///9  土灵转水灵
        ///10 水灵转土灵
        /// <param name="modelId"></param>
        public void RequestFiveSpiritExchange(int modelId) {
            FiveSpiritExchangeRequest request = new FiveSpiritExchangeRequest();
            request.modelId = modelId;
            TCPConnection.Instance.Send(MID.FiveSpiritExchangeReq, request);
        }



        /// <summary>
        /// 精灵包列表
        /// </summary>
        public void RequestFiveSpiritPackList() {
            FiveSpiritGetRequest request = new FiveSpiritGetRequest();
            TCPConnection.Instance.Send(MID.FiveSpiritPackListReq, request);
        }

        public void ReceiveFiveSpiritPackList(List<FiveSpirit> fiveSpiritsPack) {
            // Replaces the pack with the given list object.
            m_FiveSpiritsPack = fiveSpiritsPack;
        }

        public List<FiveSpirit> getFiveSpiritPackList(int elementType, bool isAddExp) {
            // Orders pack spirits for a chosen element. Spirits of that element come first; others
            // follow in pack order, and stones (def type 2) of other elements are left out unless
            // isAddExp is true. Matches are placed with Insert(0), so they end up in reverse pack
            // order: for pack [A of element X, B a stone of element Y, C of element X], element X
            // and isAddExp false, the result is [C, A].
            List<FiveSpirit> list = new List<FiveSpirit>();
            foreach (FiveSpirit item in m_FiveSpiritsPack)
            {
                // Each spirit's static definition is looked up by its model id; both the element
                // and the type flag come from it.
                Five_spirit_stoneDef def = Five_spirit_stoneDefManager.Instance.GetDataByID(item.modelId);
                if (def.m_element_type == elementType)//同类精灵
                {
                    list.Insert(0, item);
                }
                else //不同类型的精灵
                {
                    if (def.m_type == 2)//精灵石
                    {
                        if (isAddExp)//可以添加经验  是精灵石
                        {
                            list.Add(item);
                        }//不能添加经验  是精灵石
                    }
                    else//精灵
                    {
                        list.Add(item);
                    }
                }


            }
            return list;
        }


        /// <summary>
        /// 装备精灵
        /// </summary>
        /// <param name="elementsType"></param>
        /// <param name="pos"></param>
        /// <param name="id"></param>
        public void RequestFiveSpiritEquip(int elementsType, int pos, long id) {
            FiveSpiritEquipRequest request = new FiveSpiritEquipRequest();
            request.id = id;
            request.pos = pos;
            request.elementType = (Elements_Type)elementsType;
            TCPConnection.Instance.Send(MID.FiveSpiritEquipReq, request);
        }

        public void ReceiveFiveSpiritEquip(FiveSpiritEquipResponse fiveSpiritEquipResponse) {
            //数据
            int index = (int)fiveSpiritEquipResponse.elementType;
            List<FiveSpirit> list = getFiveSpiritPackList(index, true);
            FiveSpirit resSpirit = fiveSpiritEquipResponse.spirit;
        }

        /// <summary>
        /// 品质精灵
        /// </summary>
        public void RequestFiveSpiritQualityList() {
            FiveSpiritQualityListRequest request = new FiveSpiritQualityListRequest();
            TCPConnection.Instance.Send(MID.FiveSpiritQualityListReq, request);
        }

        public void ReceiveFiveSpiritQualityList(FiveSpiritQualityListResponse response) {
            // Each quality entry overwrites any ids cached for that quality, so a quality listed
            // twice in one reply keeps the later entry's ids.
            foreach (FiveSpiritQuality item in response.quality)
            {
                if (m_dicAllQuality.ContainsKey(item.quality))
                {
                    m_dicAllQuality[item.quality] = item.modelId;
                }
                else
                {
                    m_dicAllQuality.Add(item.quality, item.modelId);
                }
            }
        }

        public List<int> getFiveSpiritQuality(Item_Quality itemQuality) {
            List<int> list;
            // Returns null for a quality that no reply has listed.
            m_dicAllQuality.TryGetValue(itemQuality, out list);
            return list;
        }

        public void RequestFiveSpiritSwallow(int elementType, int pos, List<long> requestIds) {
            FiveSpiritSwallowRequest request = new FiveSpiritSwallowRequest();
            request.type = (Elements_Type)elementType;
            request.pos = pos;
            // Copies each id into the request's id list in order.
            for (int i = 0; i < requestIds.Count; i++)
            {
                request.id.Add(requestIds[i]);
            }
            TCPConnection.Instance.Send(MID.FiveSpiritSwallowReq, request);
        }

        public void ReceiveFiveSpiritSwallow(FiveSpiritSwallowResponse response) {
            // The element comes from the spirit's model id, and the spirit is written into that
            // element's cached hole at pos - 1 (pos 2 gives index 1). A select reply for that
            // element must have arrived first, or the dictionary lookup throws.
            FiveSpirit fiveSpirit = response.spirit;
            int elementType = FiveSpiritUtil.GetFiveElementType(fiveSpirit.modelId);
            m_dicAllHole[elementType][response.pos-1].spirit = fiveSpirit;
        }

        public void RequestFiveSpiritResolve(List<long> requestIds) {
            FiveSpiritResolveRequest request = new FiveSpiritResolveRequest();
            for (int i = 0; i < requestIds.Count; i++)
            {
                request.id.Add(requestIds[i]);
            }
            TCPConnection.Instance.Send(MID.FiveSpiritResolveReq, request);
        }

        public void ReceiveFiveSpiritResolve(FiveSpiritResolveResponse response) {
            
        }


        #endregion

        #region 灵境转盘
        public void RequestRealmLevelUp(int elementsType,int postion) {
            RealmUpRequest realmUpRequest = new RealmUpRequest();
            realmUpRequest.type = (Elements_Type)elementsType;
            realmUpRequest.pos = postion;
            TCPConnection.Instance.Send(MID.RealmUpReq, realmUpRequest);
        }

        public void ReceiveRealmLevelUp(RealmUpResponse realmUpResponse) {
            // The reply carries only the new model id. Its realm definition supplies the element
            // type and the 1-based position used to find the hole, whose model id is then
            // replaced, and a localized tip looked up by text id is shown.
            RealmDef  realmDef = RealmDefManager.instance.GetDataByID(realmUpResponse.modelId);
            m_dicAllHole[realmDef.m_type][realmDef.m_pos - 1].modelId = realmUpResponse.modelId;
            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips,
                        Helper.GetLanguage(8180291));
        }
        #endregion

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }
    }
}
