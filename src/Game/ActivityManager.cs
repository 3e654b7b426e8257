/*
 * Keeps client-side copies of activity items, chest entries and the latest eight-diagrams
 * response. The Receive methods fill them, and UI code reads them back through the Get methods.
 * The Request methods build protocol messages and send them through TCPConnection without touching
 * local state, so results arrive only through the matching Receive call. Buying a chest first
 * checks ingots locally and goes through a confirmation tip before sending.
 * CheckEightDiagramsRedData builds a red-point entry from the stored response and the player's
 * level.
 */
using System.Collections.Generic;
using ProtoMessage;
using Util;
using Util.Network;
using Util.SingleInstance;

namespace Game
{
    public class ActivityManager : BaseManager<ActivityManager>
    {
        /// <summary>
        /// Init recreates this map and so discards stored activities. dicChest, by contrast, is
        /// created once with the object and is not reset by Init.
        /// </summary>
        private Dictionary<int,ActivityItem> dicActivityItem;
        private Dictionary<int, TheChestItem> dicChest = new Dictionary<int, TheChestItem>();
        private const int CHEST_PRICE = 30;
        public override void Dispose()
        {
        }

        public override void Free()
        {
        }
        public override void Init()
        {
            dicActivityItem = new Dictionary<int, ActivityItem>();
        }

        public int teamNpcid = 0;

        public void RequestActivityList()
        {
            ActivityListRequest request = new ActivityListRequest();
            TCPConnection.Instance.Send(MID.ActivityListReq, request);
        }

        public void RequestChestList()
        {
            ActivityTheChestListRequest request = new ActivityTheChestListRequest();
            TCPConnection.Instance.Send(MID.ActivityTheChestListReq, request);
        }

        public void RequestOpenChest(int sort)
        {
            OpenTheChestRequest request = new OpenTheChestRequest();
            request.sort = sort;
            TCPConnection.Instance.Send(MID.OpenTheChestReq, request);
        }

        public void RequestActivityItemChest(long id)
        {
            ActivityAdditionalRequest request = new ActivityAdditionalRequest();
            // The message field is an int, so the long id is narrowed by this cast.
            request.activityId = (int)id;
            TCPConnection.Instance.Send(MID.ActivityAdditionalReq, request);
        }

        public void RequestPurchaseChest(int sort)
        {
            // This check runs locally before any dialog. With fewer than CHEST_PRICE (30) ingots,
            // a move tip is raised and nothing is sent.
            if (SingleInstance<CurrencyManager>.Instance.GetCurrencyByType(Currency_Type.Ingot) < CHEST_PRICE)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010149));
                return;
            }

            // The request is built inside the callback handed to DoSimple, so nothing is sent
            // until that callback runs. The price is formatted into the localized prompt.
            UI.UITipsPanel.DoSimple(string.Format(Helper.GetLanguage(50010556), CHEST_PRICE.ToString()), true, state=>
            {
                PurchaseTheChestRequest request = new PurchaseTheChestRequest();
                request.sort = sort;
                TCPConnection.Instance.Send(MID.PurchaseTheChestReq, request);
            });
        }

        public void ReceiveActivityList(List<ActivityItem> itemList)
        {
            // Entries are upserted by itemModelId: a later item with the same id replaces the
            // earlier one, and items absent from this list stay stored.
            foreach (ActivityItem item in itemList)
            {
                if (!dicActivityItem.ContainsKey(item.itemModelId))
                {
                    dicActivityItem.Add(item.itemModelId, item);
                }
                else
                {
                    dicActivityItem[item.itemModelId] = item;
                }
            }
        }

        public void ReceiveActivity(ActivityItem item)
        {
            if (!dicActivityItem.ContainsKey(item.itemModelId))
            {
                dicActivityItem.Add(item.itemModelId, item);
            }
            else
            {
                dicActivityItem[item.itemModelId] = item;
            }
        }

        public void ReceiveChestList(List<TheChestItem> chestList)
        {
            foreach (TheChestItem chest in chestList)
            {
                // The same upsert rule applies, keyed on sort, so chests missing from this list
                // keep their earlier entry.
                if (dicChest.ContainsKey(chest.sort))
                {
                    dicChest[chest.sort] = chest;
                }
                else
                {
                    dicChest.Add(chest.sort, chest);
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers that modify it change the manager's
        /// state.
        /// </summary>
        public Dictionary<int,ActivityItem> GetActivityList()
        {
            return dicActivityItem;
        }

        public ActivityItem GetActivityById(int id)
        {
            if (dicActivityItem.ContainsKey(id))
            {
                return dicActivityItem[id];
            }

            // Unknown ids return null, so callers must check the result before use.
            return null;
        }

        public Dictionary<int, TheChestItem> GetChestDic()
        {
            return dicChest;
        }


        public void RequestEightDiagrams()
        {
            EightDiagramsRequest request = new EightDiagramsRequest();
            TCPConnection.Instance.Send(MID.EightDiagramsReq, request);
        }
        public void RequestEightDiagramsLuckDraw()
        {
            EightDiagramsLuckDrawRequest request = new EightDiagramsLuckDrawRequest();
            TCPConnection.Instance.Send(MID.EightDiagramsLuckDrawReq, request);
        }
        public void RequestEightDiagramsRefresh()
        {
            EightDiagramsRefreshRequest request = new EightDiagramsRefreshRequest();
            TCPConnection.Instance.Send(MID.EightDiagramsRefreshReq, request);
        }

        EightDiagramsResponse _eightDiagramsResponse;
        public void ReceiveEightDiagrams(EightDiagramsResponse response)
        {
            // Only the most recent response is kept, and the field stays null until the first
            // response arrives.
            _eightDiagramsResponse = response;
        }

        public EightDiagramsResponse GetEightDiagramsResponse()
        {
            return _eightDiagramsResponse;
        }

        public void CheckEightDiagramsRedData()
        {
            // When the function is not open at the player's level, the method returns without
            // calling AddData at all.
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.BaZhenTu, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level))
                return;
            
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            // A null response or zero remaining draws gives an empty list, and that empty list is
            // still passed to AddData.
            if (_eightDiagramsResponse != null&& _eightDiagramsResponse.surplusNum > 0)
            {
                reds.Add(new RedPointsDataManager.Red(RedType.EightDiagrams));
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(ProtoMessage.TrackPointType.C_EightDiagrams, reds);
        }

        public void ReqQualificationEnquiry()
        {
            QualificationEnquiryRequest request = new QualificationEnquiryRequest();
            TCPConnection.Instance.Send(MID.QualificationEnquiryReq, request);
        }

        public void ReqPublicSurveyReward()
        {
            PublicSurveyRewardRequest request = new PublicSurveyRewardRequest();
            TCPConnection.Instance.Send(MID.PublicSurveyRewardReq, request);
        }
    }
}
