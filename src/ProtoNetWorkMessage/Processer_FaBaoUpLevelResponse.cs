/*
 * Passes the level-up response to FaBaoManager.ReceiveFaBaoUpLevel, then raises
 * FaBaoUpdate_LevelUp with no argument; the up-star handler uses the same method name and event.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝强化结果推送
    /// </summary>
    public class Processer_FaBaoUpLevelResponse : ProcesserBase<FaBaoUpLevelResponse, Processer_FaBaoUpLevelResponse>
    {
        public new const int ID = 239104;
        public override void process()
        {
            FaBaoManager.Instance.ReceiveFaBaoUpLevel(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoUpdate_LevelUp);
        }
    }
}
