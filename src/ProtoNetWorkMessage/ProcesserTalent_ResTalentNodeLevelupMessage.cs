/*
 * Applies one talent node level-up. The talent manager receives the node and its equal order
 * string. Three events then follow in order: the list update, the node's position as an int, and a
 * move tip with a language text looked up by id.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Game;
using Util;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class ProcesserTalent_ResTalentNodeLevelupMessage : ProcesserBase<ResTalentNodeLevelupMessage, ProcesserTalent_ResTalentNodeLevelupMessage>
    {
        public const int ID = 223004;

        public ProcesserTalent_ResTalentNodeLevelupMessage() { }

        public override void process()
        {
            BaseManager<SkillTalentInfoManager>.instance.ReceiveTalentNodeLevelup(m_ProtoObj.node, m_ProtoObj.equalOrderStr);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Talent_List_Update);
            SingleInstance<GameEventManager>.instance.OnEvent<int>(GameEventEnum.Talent_Levelup_Pos, m_ProtoObj.node.position);
            GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010551));
        }
    }
}
