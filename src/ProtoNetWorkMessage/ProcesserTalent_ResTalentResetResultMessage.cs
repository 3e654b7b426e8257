/*
 * Reports a talent reset. The result code is raised on its event first, and then a move tip shows
 * one of two language texts chosen by that code.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Game;
using Util;
using Util.SingleInstance;

/// <summary>
/// 天赋重置结果
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserTalent_ResTalentResetResultMessage : ProcesserBase<ResTalentResetResultMessage, ProcesserTalent_ResTalentResetResultMessage>
    {
        public const int ID = 223202;

        public ProcesserTalent_ResTalentResetResultMessage() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<int>(GameEventEnum.Talent_Reset_Result, m_ProtoObj.result);

            // Only result 1 selects the first text; 0, 2 or any other code shows the second one.
            if (m_ProtoObj.result == 1)
            {
                GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010552));
            }
            else
            {
                GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010553));
            }
        }
    }
}
