/*
 * Passes modelId and stars to FashionInfoManager.ReceiveFashionUpStars, then raises FashionUpStars
 * with no argument once the manager has been updated.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class Processer_FashionUpStarsResponse : ProcesserBase<FashionUpStarsResponse, Processer_FashionUpStarsResponse>
    {
        public new const int ID = 212117;
        public override void process()
        {
            FashionInfoManager.instance.ReceiveFashionUpStars(m_ProtoObj.modelId, m_ProtoObj.stars);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FashionUpStars);
        }

    }
}
