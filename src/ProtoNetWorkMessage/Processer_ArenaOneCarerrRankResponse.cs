/*
 * Copies every awardInfo entry into ArenaManager through SetRewardInfo(configId, status), then
 * raises Update_ArenaOneCarerrRank with no payload.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_ArenaOneCarerrRankResponse : ProcesserBase<ArenaOneCarerrRankResponse, Processer_ArenaOneCarerrRankResponse>
    {
        public const int ID = 232088;

        public Processer_ArenaOneCarerrRankResponse()
        {

        }
        public override void process()
        {
            foreach (var item in m_ProtoObj.awardInfo)
            {
                BaseManager<ArenaManager>.Instance.SetRewardInfo(item.configId, item.status);
            }
            // Raised once after the loop, even when awardInfo is empty, so listeners must read
            // reward states from ArenaManager.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_ArenaOneCarerrRank);
        }
    }
}
