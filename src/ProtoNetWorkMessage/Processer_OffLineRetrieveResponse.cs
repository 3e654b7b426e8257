using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// The reward-retrieval state (offline experience, missed activities): AwardBackManager keeps it, and the AwardBack
    /// event redraws the retrieval page, closes its tip panel and checks the red point.
    /// </summary>
    public class Processer_OffLineRetrieveResponse : ProcesserBase<OffLineRetrieveResponse, Processer_OffLineRetrieveResponse>
    {
        public const int ID = 200001;

        public override void process()
        {
            BaseManager<AwardBackManager>.Instance.ReceiveOffLineRetrieveResponse(m_ProtoObj);
            GameEventManager.Instance.OnEvent(GameEventEnum.AwardBack);
        }
    }
}
