using System;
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
    }
}
