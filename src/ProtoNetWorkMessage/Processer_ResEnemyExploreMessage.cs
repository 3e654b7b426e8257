/*
 * Turns the player detail response into a Friend_EnemyExplore event carrying the whole message,
 * without storing anything in a manager.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 玩家详情返回
    /// </summary>
    public class Processer_ResEnemyExploreMessage : ProcesserBase<ResEnemyExploreMessage, Processer_ResEnemyExploreMessage>
    {
        public new const int ID = 2500021;
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_EnemyExplore, m_ProtoObj);//通知
        }
    }
}
