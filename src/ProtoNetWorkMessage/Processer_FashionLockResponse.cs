/*
 * Passes the response's modelId to FashionInfoManager.ReceiveFashionLock and raises no event
 * afterwards.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 时装保底信息返回
    /// </summary>
    public class Processer_FashionLockResponse : ProcesserBase<FashionLockResponse, Processer_FashionLockResponse>
    {
        public new const int ID = 212108;
        public override void process()
        {
            FashionInfoManager.instance.ReceiveFashionLock(m_ProtoObj.modelId);
        }
    }
}
