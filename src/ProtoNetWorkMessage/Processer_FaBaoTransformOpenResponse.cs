/*
 * Records an activated transform by its itemModelId in FaBaoManager, raises FaBaoTransformActive
 * with the whole message, then asks RedPointsDataManager to recheck C_FaBaoTransform.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝幻化激活
    /// </summary>
    public class Processer_FaBaoTransformOpenResponse : ProcesserBase<FaBaoTransformOpenResponse, Processer_FaBaoTransformOpenResponse>
    {
        public new const int ID = 239108;
        public override void process()
        {
            FaBaoManager.Instance.ReceiveTransformActivity(m_ProtoObj.itemModelId);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoTransformActive, m_ProtoObj);
            // The red-point check is dispatched last, after the manager already holds the
            // activation.
            RedPointsDataManager.Instance.DispatchUpdateRedCheck(TrackPointType.C_FaBaoTransform);
        }
    }
}
