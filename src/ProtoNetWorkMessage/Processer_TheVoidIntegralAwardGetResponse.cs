/*
 * Gives a TheVoidIntegralAwardGetResponse to SkyBattleManager.UpdateRewardStatus and raises no
 * event here, so other code learns of the reward change only through that manager.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage 
{
    public class Processer_TheVoidIntegralAwardGetResponse : ProcesserBase<TheVoidIntegralAwardGetResponse, Processer_TheVoidIntegralAwardGetResponse>
    {
        public const int ID = 232083;

        public Processer_TheVoidIntegralAwardGetResponse()
        {

        }
        public override void process()
        {
            BaseManager<SkyBattleManager>.Instance.UpdateRewardStatus(m_ProtoObj);
        }
    }
}
