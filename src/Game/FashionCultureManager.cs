/*
 * Caches fashion culture state per type and sends the related TCP requests. Init must run before
 * any lookup, because it creates the per-type dictionary. UpdateFashionCultureInfo stores each
 * server response under its type, replacing any older one, and GetItemUseInfo reads item use
 * counts from the stored response. GetFashionItemConsume gathers consume definitions from a run of
 * numbered keys.
 */
using ProtoBuf;
using ProtoMessage;
using System;
using System.Collections.Generic;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;
using System.Linq;


namespace Game
{
    public class FashionCultureManager : BaseManager<FashionCultureManager>
    {
        Dictionary<int, FashionCultureInfoResponse> dicInfo;

        FashionCultureInfoResponse infoResponse;

        /// <summary>
        /// Returns null when no response has been stored for this type; throws if Init has not run.
        /// </summary>
        public FashionCultureInfoResponse GetFashionCultureInfo(int type)
        {
            if (dicInfo.ContainsKey(type))
                return dicInfo[type];
            return null;
        }


        /// <summary>
        /// Keeps only the latest response for each type.
        /// </summary>
        public void UpdateFashionCultureInfo(FashionCultureInfoResponse response)
        {
            if (dicInfo.ContainsKey(response.type))
            {
                dicInfo[response.type] = response;
            }
            else
            {
                dicInfo.Add(response.type, response);
            }
        }

        /// <summary>
        /// Returns the num of the first item use entry with this modelId, or 0 when there is no
        /// info or no match.
        /// </summary>
        public int GetItemUseInfo(int type, int modelId)
        {
            FashionCultureInfoResponse fashion = GetFashionCultureInfo(type);
            if (fashion != null)
            {
                foreach (ItemUseInfo itemInfo in fashion.itemUseInfoList)
                {
                    if (itemInfo.modelId == modelId)
                    {
                        return itemInfo.num;
                    }
                }
            }

            return 0;
        }
        #region RequestTCP

        /// <summary>
        /// 请求培养信息
        /// </summary>
        /// <param name="type"></param>
        public void RequestFashionCultureInfo(int type)
        {
            FashionCultureInfoRequest request = new FashionCultureInfoRequest();
            request.type = type;
            // Each request object supplies its own message id through msgID.
            TCPConnection.Instance.Send(request.msgID, request);
        }

        /// <summary>
        /// 请求激活
        /// </summary>
        /// <param name="type"></param>
        public void RequestFashionActivation(int type)
        {
            FashionActivationRequest request = new FashionActivationRequest();
            request.type = type;
            TCPConnection.Instance.Send(request.msgID, request);
        }


        /// <summary>
        /// 请求培养更新
        /// </summary>
        /// <param name="type"></param>
        public void RequestFashionCultureUpLevel(int type, int itemModelId, int cultureType)
        {
            FashionCultureUpLevelRequest request = new FashionCultureUpLevelRequest();
            request.type = type;
            request.itemModelId = itemModelId;
            request.cultureType = cultureType;
            TCPConnection.Instance.Send(request.msgID, request);
        }

        public void RequestFashionCultureSoulBeadUse(int itemModelId)
        {
            FashionCultureSoulBeadUseRequest request = new FashionCultureSoulBeadUseRequest();
            request.itemModelId = itemModelId;
            TCPConnection.Instance.Send(request.msgID, request);
        }

        /// <summary>
        /// 请求升阶
        /// </summary>
        /// <param name="type"></param>
        public void RequestFashionCultureAdvanced(int type)
        {
            FashionCultureAdvancedRequest request = new FashionCultureAdvancedRequest();
            request.type = type;
            TCPConnection.Instance.Send(request.msgID, request);
        }

        /// <summary>
        /// 进阶
        /// </summary>
        /// <param name="modelId"></param>
        public void RequestFashionUpStars(int modelId)
        {
            FashionUpStarsRequest request = new FashionUpStarsRequest();
            request.modelId = modelId;
            TCPConnection.Instance.Send(request.msgID, request);
        }
        #endregion


        public List<FashionItemConsumeDef> GetFashionItemConsume(int type, int subType)
        {
            List<FashionItemConsumeDef> list = new List<FashionItemConsumeDef>();
            // Keys start at type*1000 + subType*10 + 1 and stop at the first gap. For example,
            // type 2 and subType 3 read 2031, 2032 and so on up to the first missing key. If key
            // 2031 is missing, the list is empty.
            for (int i = type * 1000 + subType * 10 + 1; SingleInstance<FashionItemConsumeDefManager>.instance.data.Keys.Contains(i); i++)
            {
                list.Add(SingleInstance<FashionItemConsumeDefManager>.instance.data[i]);
            }
            return list;
        }

        public override void Init()
        {
            // Creates the dictionary that all lookups and updates depend on.
            dicInfo = new Dictionary<int, FashionCultureInfoResponse>();
        }

        public override void Dispose()
        {

        }

        public override void Free()
        {

        }
    }
}
