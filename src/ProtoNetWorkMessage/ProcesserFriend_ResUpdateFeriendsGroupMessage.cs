/*
 * Handles the rename-friend-group response with an empty process, so receiving it changes no
 * client state and raises no event here.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求修改分组名
    /// </summary>
    public class ProcesserFriend_ResUpdateFeriendsGroupMessage : ProcesserBase<ResUpdateFeriendsGroupMessage, ProcesserFriend_ResUpdateFeriendsGroupMessage>
    {
        public new const int ID = 2500014;
        public override void process()
        {

        }
    }
}
