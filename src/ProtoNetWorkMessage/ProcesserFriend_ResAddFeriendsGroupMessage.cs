/*
 * Handles the add-friend-group response with an empty process, so receiving it updates no client
 * state and raises no event here.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求添加分组
    /// </summary>
    public class ProcesserFriend_ResAddFeriendsGroupMessage : ProcesserBase<ResAddFeriendsGroupMessage, ProcesserFriend_ResAddFeriendsGroupMessage>
    {
        public new const int ID = 2500012;
        public override void process()
        {

        }
    }
}
