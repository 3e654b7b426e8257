/*
 * Passes the whole peer-to-peer trade bundle message to listeners through the bundle update event,
 * typed as ResTradeP2PBundle, without reading or storing any field.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Game;

//交易数据
namespace ProtoNetWorkMessage
{
    public class Processer_ResTradeP2PBundle : ProcesserBase<ResTradeP2PBundle, Processer_ResTradeP2PBundle>
    {
        public const int ID = 233006;

        public Processer_ResTradeP2PBundle()
        { 
        }

		public override void process()
		{
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<ResTradeP2PBundle>(GameEventEnum.ResTradeP2PBundle_Update, m_ProtoObj);
        }
    }
}
