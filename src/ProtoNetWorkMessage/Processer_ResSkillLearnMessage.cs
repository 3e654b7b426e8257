/*
 * Handles the pet skill learn reply. Only type 1 updates PetManager and raises the skill and pet
 * list events. Any other type just shows a different tip from the language table.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class Processer_ResSkillLearnMessage : ProcesserBase<ResSkillLearnMessage, Processer_ResSkillLearnMessage>
    {
        public const int ID = 235114;

        public override void process()
        {
            // Pet_Skill_Learn carries petId so listeners can tell which pet learned the skill.
            // Pet_List_Change follows with no data, and then the success tip is shown.
            if (m_ProtoObj.type == 1)
            {
                BaseManager<PetManager>.instance.ReceiveSkillLearn(m_ProtoObj);
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Skill_Learn, m_ProtoObj.petId);
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010546));
            }
            else
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010547));
            }
        }
    }
}
