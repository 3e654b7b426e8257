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

        // Job 52: a closed operate panel leaves the list event (a share's answer raises it) to the panels shown; it threw
        // rebuilding its hidden tabs, and the answer failed every frame.
        [Fact]
        public void ClosedOperatePanelLetsTheListEventPass()
        {
            var list = new OperateActivityResponse();
            list.activityList.Add(new OperateActivity { smallType = 41, mainType = 2 });
            list.activityList[0].activityList.Add(new OperateActivityDetail { modelID = 1, uiType = 1, name = "Log in today", banner_info = "", reward = "" });
            VipManager.Instance.ReceiveOperateActivityList(list);
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_operate_activity_panel");
            ui.HideUI("ui_operate_activity_panel");
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.OperateActivity_List);
        }

        // Job 53: the launch privilege button, destroyed with a hidden main panel at a map change, leaves the privilege
        // update event (it stayed there, reaching a destroyed object, and each new main panel's button added one more).
        [Fact]
        public void DestroyedPrivilegeButtonLeavesTheUpdateEvent()
        {
            var button = new UnityEngine.GameObject("buttonOpenServicePrivilege", typeof(UnityEngine.UI.Button)).AddComponent<OpenServicePrivilegeButton>();
            UnityEngine.Object.Destroy(button.gameObject);
            UnityEngine.EngineLoop.Tick();
            var events = (System.Collections.IDictionary)typeof(Util.EventSystem.EventControler<GameEventEnum>).GetField("m_events",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GameEventManager.instance);
            Assert.DoesNotContain((System.Collections.Generic.List<Delegate>)events[GameEventEnum.OpenServicePrivilegeUpdate], d => d.Target == (object)button);
        }

        // Job 52: closed chest tips leave a draw's update (it makes the chest claimable) to the panels shown; they threw
        // looking for the hidden button's text, and the draw's answer failed every frame.
        [Fact]
        public void ClosedChestTipsLetTheDrawUpdatePass()
        {
            WirePeer.Tables((SingleInstance<GoodsDefManager>.instance, 80001));
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_operate_activity_panel_tips", new OperateActivityDetail { modelID = 90101, status = 1, other = "0,1", reward = "0,80001,2" }, 91);
            ui.HideUI("ui_operate_activity_panel_tips");
            var update = new OperateActivity { smallType = 91 };
            update.activityList.Add(new OperateActivityDetail { modelID = 90101, status = 2, other = "0,1", reward = "0,80001,2" });
            try { SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.OperateActivity_List_UpdateOne, update); }
            finally { WirePeer.Unload("ui_operate_activity_panel_tips"); }
        }
    }
}
