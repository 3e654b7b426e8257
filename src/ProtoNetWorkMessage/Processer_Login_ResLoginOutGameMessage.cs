/*
 * When the server answers the leave-game request, LoginSystem's ReqBackPerson is called. The
 * reply's fields are not read at all.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 退出游戏逻辑界面-返回
    /// </summary>
    public class Processer_Login_ResLoginOutGameMessage : ProcesserBase<Login_ResLoginOutGameMessage, Processer_Login_ResLoginOutGameMessage>
    {
        public const int ID = 301006;

        public override void process()
        {
            LoginSystem.instance.ReqBackPerson();
        }
    }
}
