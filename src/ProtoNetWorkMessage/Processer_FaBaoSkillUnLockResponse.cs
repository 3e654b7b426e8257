/*
 * Passes the skill unlock response to FaBaoManager.ReSetFaBaoSkillLock, then raises
 * FaBaoSkillUnLock with the whole message; the manager is reached through the lowercase instance
 * accessor here.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝技能开启结果
    /// </summary>
    public class Processer_FaBaoSkillUnLockResponse : ProcesserBase<FaBaoSkillUnLockResponse, Processer_FaBaoSkillUnLockResponse>
    {
        public new const int ID = 239111;
        public override void process()
        {
            FaBaoManager.instance.ReSetFaBaoSkillLock(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoSkillUnLock, m_ProtoObj);
        }
    }
}
