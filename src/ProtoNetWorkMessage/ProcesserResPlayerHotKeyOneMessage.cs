/*
 * Handles a single hotkey slot notice. The message is passed to the skill manager's hotkey setter,
 * and then the hotkey update event is raised, in that order, so listeners run after the slot is
 * set.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util;
using Util.DebugTools;
using Game;

/// <summary>
/// 单个快捷技能栏信息通知
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResPlayerHotKeyOneMessage : ProcesserBase<ResPlayerHotkeyOneMessage, ProcesserResPlayerHotKeyOneMessage>
    {
        public const int ID = 215105;

        public ProcesserResPlayerHotKeyOneMessage() { }

        //必须重写
        public override void process()
        {
            MainCharacterSkillManager.Instance.SetHotKeySkills(m_ProtoObj);
            GameEventManager.instance.OnEvent(GameEventEnum.Skill_Hotkey_update);
        }
    }
}
