using System.Linq;
using System.Reflection;
using Game;
using ProtoMessage;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>LianXianLu's difficulties (job 41).</summary>
    public class DensTests
    {
        public DensTests()
        {
            Launch.Prepare();
        }

        // Job 41: a LianXianLu row's Go walks to the row's NPC, and his tip's button enters the row's own instance (the
        // second difficulty's row named Elder Wen, whose one button entered the first difficulty's den).
        [Fact]
        public void EachLianXianLuRowsNpcEntersTheRowsInstance()
        {
            using var peer = new WirePeer();
            var rows = SingleInstance<LianxianluDefManager>.instance;
            var npcs = SingleInstance<NpcDefManager>.instance;
            var instances = SingleInstance<MapinstanceDefManager>.instance;
            WirePeer.Tables((rows, 120002), (npcs, 70001), (instances, 120002));
            foreach (LianxianluDef row in rows.data.Values.Where(r => r.m_map_id == 1001))
            {
                var npc = new UnityEngine.GameObject("npc").AddComponent<NPC>();
                var info = (Game.NpcInfo)typeof(NPC).GetField("m_info", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(npc);
                info.SetInfoByConfig(row.m_npcid);
                foreach (NPCFunction f in npc.GetFunction()) f.m_action();
                Assert.Equal(row.m_instance_id, peer.Expect<EnterMapInstanceRequest>(MID.EnterMapInstanceReq).modelID);
                Assert.True(peer.Silent(MID.EnterMapInstanceReq));
            }
        }
    }
}
