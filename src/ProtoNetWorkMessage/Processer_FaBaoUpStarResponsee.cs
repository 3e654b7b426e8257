/*
 * Passes the up-star response to FaBaoManager.ReceiveFaBaoUpLevel, the method name the level-up
 * handler also calls, and raises the same FaBaoUpdate_LevelUp event with no argument.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝升阶结果推送
    /// </summary>
    public class Processer_FaBaoUpStarResponsee : ProcesserBase<FaBaoUpStarResponse, Processer_FaBaoUpStarResponsee>
    {
        public new const int ID = 239105;
        public override void process()
        {
            FaBaoManager.Instance.ReceiveFaBaoUpLevel(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoUpdate_LevelUp);
        }
    }
}
