using System;
using System.Linq;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Jobs 49-54 (events): faults the activity jobs rest on.</summary>
    public class EventsTests
    {
        public EventsTests()
        {
            Launch.Prepare();
        }

        // Job 49: a changed activity reaches its calendar row (the row redraws on ActivityItem_Update).
        [Fact]
        public void ChangedActivityReachesItsRow()
        {
            using var peer = new WirePeer();
            ActivityResponse heard = null;
            Action<ActivityResponse> onItem = r => heard = r;
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.ActivityItem_Update, onItem);
            try
            {
                peer.Reply(MID.ActivityRes, new ActivityResponse { type = 1, Activity = new ActivityItem { itemModelId = 4242, additional_status = 2 } });
                WirePeer.Pump(() => heard != null);
            }
            finally { SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.ActivityItem_Update, onItem); }
            Assert.Equal((4242, 2), (heard.Activity.itemModelId, heard.Activity.additional_status));
        }

        // Job 51: the retrieval state reaches AwardBackManager (the list leads with the retrieve-all entry) and the page redraws.
        [Fact]
        public void RetrievalStateReachesTheRetrievalPage()
        {
            using var peer = new WirePeer();
            bool redraw = false;
            Action onBack = () => redraw = true;
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.AwardBack, onBack);
            try
            {
                var res = new OffLineRetrieveResponse { offLineExp = 30 };
                res.offLineRetrieve.Add(new OffLineRetrieve { id = 7, modelId = 7 });
                peer.Reply(MID.OffLineRetrieveRes, res);
                WirePeer.Pump(() => redraw);
            }
            finally { SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.AwardBack, onBack); }
            var back = BaseManager<AwardBackManager>.Instance;
            Assert.Equal((30L, "-1,7"), (back.OffLineExp, string.Join(",", back.GetShowList().Select(r => r.modelId))));
        }
    }
}
