using System;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Jobs 34 to 48: HUD, travel, loot, gathering, tasks, auto-fight, instances, PvP, rankings.</summary>
    public class WorldAndPvpTests
    {
        static MainCharacterBase Me(long id = 7001)
        {
            var me = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            me.mInfo.ID = id;
            return me;
        }

        static List<string> Tips()
        {
            var tips = new List<string>();
            SingleInstance<GameEventManager>.Instance.AddEvent<string>(GameEventEnum.MoveTips, tips.Add);
            return tips;
        }

        // Job 34: the HUD PK button asks for a mode; the server's attribute change sets the manager's current mode.
        [Fact]
        public void PkModeRequestAndAttributeChangeSetTheCurrentMode()
        {
            using var peer = new WirePeer();
            var me = Me();
            me.mInfo.PKState = PK_Model.PEACE_MODEL;
            BaseManager<PKInfoManager>.instance.RequestPkStateChanged(PK_Model.FIGHT_MODEL);
            var req = peer.Expect<ReqCutPkStateMessage>(MID.ReqCutPkState);
            Assert.Equal(7001, req.personId);
            Assert.Equal(PK_Model.FIGHT_MODEL, req.pktype);

            var change = new ResPersonAttributeChangeMessage { personId = 7001 };
            change.ability.Add(new AttributeChanged { type = (int)Property_Type.PkState, value1 = (long)PK_Model.FIGHT_MODEL });
            peer.Reply(MID.ResPersonAttributeChange, change);
            WirePeer.Pump(() => me.mInfo.PKState == PK_Model.FIGHT_MODEL);
            Assert.Equal(PK_Model.FIGHT_MODEL, BaseManager<PKInfoManager>.instance.currentPkMode);
        }

        // Job 35: the change-line panel reads the line list the server answers with.
        [Fact]
        public void LineListRequestStoresTheAnsweredLines()
        {
            using var peer = new WirePeer();
            BaseManager<NetWorkInfoManager>.instance.RequestLineInfoList();
            peer.Expect<MapLineInfoRequest>(MID.MapLineInfoReq);
            var res = new MapLineChangeResponse();
            res.lines.Add(new LineInfo { line = 1 });
            res.lines.Add(new LineInfo { line = 2, state = 1 });
            peer.Reply(MID.MapLineChangeRes, res);
            WirePeer.Pump(() => BaseManager<NetWorkInfoManager>.instance.GetLineInfoList().Count == 2);
        }

        [Fact]
        public void ProbeTwo()
        {
            using (var p1 = new WirePeer()) { }
            using (var p2 = new WirePeer()) { }
        }

        // Job 35: changing line is refused locally outside peace mode.
        [Fact]
        public void ChangeLineIsRefusedOutsidePeaceMode()
        {
            using var peer = new WirePeer();
            Me();
            var tips = Tips();
            BaseManager<PKInfoManager>.instance.currentPkMode = PK_Model.FIGHT_MODEL;
            try
            {
                BaseManager<NetWorkInfoManager>.instance.RequestChangeLineRequest(2);
                Assert.True(peer.Silent(MID.ChangeLineReq));
                Assert.Single(tips);
                BaseManager<PKInfoManager>.instance.currentPkMode = PK_Model.PEACE_MODEL;
                BaseManager<NetWorkInfoManager>.instance.RequestChangeLineRequest(2);
                Assert.Equal(2, peer.Expect<ChangeLineRequest>(MID.ChangeLineReq).line);
            }
            finally
            {
                BaseManager<PKInfoManager>.instance.currentPkMode = PK_Model.PEACE_MODEL;
                SingleInstance<GameEventManager>.Instance.RemoveEvent<string>(GameEventEnum.MoveTips, tips.Add);
            }
        }
    }
}
