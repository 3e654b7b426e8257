/*
 * Handles the learn or upgrade skill result. The whole message goes to the skill manager first,
 * and then the learn update event is raised, so listeners run after the manager call.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util;
using Util.DebugTools;
using Game;

/// <summary>
/// 学习技能、升级技能
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResLearnSkillMessage : ProcesserBase<ResLearnSkillMessage, ProcesserResLearnSkillMessage>
    {
        public const int ID = 215100;

        public ProcesserResLearnSkillMessage() { }

        //必须重写
        public override void process()
        {
            MainCharacterSkillManager.Instance.CreateBySkillLearn(m_ProtoObj);
            GameEventManager.Instance.OnEvent(GameEventEnum.SkillLearnUpdate);
        }
    }
}
