/*
 * Stores the latest TheVoidBattleResponse in SkyBattleManager.SkyData, replacing any earlier one,
 * and raises no event, so readers must pull it from there.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage 
{
    public class Processer_TheVoidBattleResponse : ProcesserBase<TheVoidBattleResponse, Processer_TheVoidBattleResponse>
    {
        public const int ID = 232073;

        public Processer_TheVoidBattleResponse()
        {

        }
        public override void process()
        {
            BaseManager<SkyBattleManager>.Instance.SkyData = m_ProtoObj;
        }
    }
}
