/*
 * Raises the talent level-up result event with the server's int result code as its argument. The
 * handler does not read the code itself and changes no other state.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Game;

/// <summary>
/// 天赋升级结果
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserTalent_ResTalentNodeLevelupResultMessage : ProcesserBase<ResTalentNodeLevelupResultMessage, ProcesserTalent_ResTalentNodeLevelupResultMessage>
    {
        public const int ID = 223005;

        public ProcesserTalent_ResTalentNodeLevelupResultMessage() { }

        public override void process()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<int>(GameEventEnum.Talent_Levelup_Result, m_ProtoObj.result);
        }
    }
}
