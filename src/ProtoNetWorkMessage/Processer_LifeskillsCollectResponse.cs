/*
 * Replaces SecondaryManager.msgList with the life-skill list from the collect response, then
 * raises SecondaryExp, so listeners read the new list.
 */
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_LifeskillsCollectResponse : ProcesserBase<LifeskillsCollectResponse, Processer_LifeskillsCollectResponse>
    {
        public const int ID = 900002;

        public Processer_LifeskillsCollectResponse() { }
        public override void process()
        {
            BaseManager<SecondaryManager>.instance.msgList = m_ProtoObj.lifeskillsList;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.SecondaryExp, m_ProtoObj);
        }
    }
}
