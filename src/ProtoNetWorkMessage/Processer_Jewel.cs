/*
 * Handles jewel responses. The full jewel list is handed to JewelManager, while inlay and level-up
 * results are only broadcast as GameEventManager events carrying the message.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class Processer_JewelResponse :ProcesserBase<JewelListResponse,Processer_JewelResponse>
    {
        public const int ID = 210101;
        public Processer_JewelResponse() { }
        public override void process()
        {
            // Unlike the two handlers below, this one raises no event; JewelManager receives the
            // list directly.
            BaseManager<JewelManager>.Instance.RecieveJewel(m_ProtoObj);
        }
    }

    public class Processer_JewelInlayResponse : ProcesserBase<JewelInLayResponse, Processer_JewelInlayResponse>
    {
        public const int ID = 210102;
        public Processer_JewelInlayResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Jewel_Inlay,m_ProtoObj);
        }
    }

    public class Processer_JewelUpResponse : ProcesserBase<JewelUpResponse, Processer_JewelUpResponse>
    {
        public const int ID = 210103;

        public Processer_JewelUpResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Jewel_LevelUp,m_ProtoObj);
        }
    }
}
