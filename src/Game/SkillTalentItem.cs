/*
 * Holds one talent received from the server: its config id and the SkilltalentDef looked up for
 * that id.
 */
using ProtoMessage;

namespace Game
{
    public class SkillTalentItem
    {
        public int talentId;
        

        public SkilltalentDef def;
        public void ConvertByNode(TalentNode node)
        {
            talentId = node.configId;
            

            def = SkilltalentDefManager.instance.GetDataByID(talentId);
        }
    }
}
