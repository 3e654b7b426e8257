/*
 * On a ResKickoutPlayerMessage, logs the current account out through LoginSystem. It calls
 * ReturnLoginOut first and ReturnClear second, and no field of the message is read.
 */
namespace ProtoNetWorkMessage
{
    using ProtoMessage;
    using Game;
    using UIFrameWork;
    using UI;
    using Util;
    using Util.Network.NetWorkMessage;

    /// <summary>
    /// [服务器-> 客户端] 返回踢人消息829
    /// 被踢广播
    /// </summary>
    public class ProcesserRelation_ResKickoutPlayerMessage : ProcesserBase<ResKickoutPlayerMessage, ProcesserRelation_ResKickoutPlayerMessage>
    {
        public const int ID = 213108;
        public override void process()
        {
            //当前账号被挤下线的情况
            LoginSystem.instance.ReturnLoginOut();
            LoginSystem.instance.ReturnClear();
        }
    }
}
