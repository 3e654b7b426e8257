/*
 * Raises Boundary_CrossCondition with the whole BoundaryCrossConditionResponse; unlike the other
 * boundary replies, nothing goes into PlayerManager, so the data reaches code only through the
 * event.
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
    public class Processer_BoundaryCrossConditionRes : ProcesserBase<BoundaryCrossConditionResponse, Processer_BoundaryCrossConditionRes>
    {
        public const int ID = 234106;

        public Processer_BoundaryCrossConditionRes()
        {

        }
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Boundary_CrossCondition, m_ProtoObj);
        }
    }
}
