/*
 * Hands the whole fashion culture info response to FashionCultureManager.UpdateFashionCultureInfo,
 * then raises FashionCultureInfo with no argument.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class Processer_FashionCultureInfoResponse : ProcesserBase<FashionCultureInfoResponse, Processer_FashionCultureInfoResponse>
    {
        public new const int ID = 212110;
        public override void process()
        {
            FashionCultureManager.instance.UpdateFashionCultureInfo(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FashionCultureInfo);
        }
    }
}
