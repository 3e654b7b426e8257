/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 14:34:25
/// Description:修改名称返回
/// ---------------------------------------------

using ProtoMessage;
using Game;
using Util.Network;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// GoodsNameChangeResponse
    /// 修改名称返回
    /// </summary>
    public class Processer_GoodsNameChangeResponse : Util.Network.NetWorkMessage.ProcesserBase<GoodsNameChangeResponse, Processer_GoodsNameChangeResponse>
    {
        /// <summary>
        /// Message number for the name change response, which covers player, guild and pet names.
        /// </summary>
        public const int ID = 229102;

        public Processer_GoodsNameChangeResponse()
        {

        }

        public override void process()
        {
            if (this.m_ProtoObj.status == 1)
            {
                // Player name: the local character's Name is overwritten and a language-table tip
                // is shown.
                if (this.m_ProtoObj.type == NameChange_Type.PLAYER_NAME)
                {
                    MainCharacterBase.instance.mInfo.Name = this.m_ProtoObj.name;
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010540));
                }
                else if (this.m_ProtoObj.type == NameChange_Type.GUILD_NAME)
                {
                    // Guild name: the new name is written to the character's GuildName field, and
                    // a different tip text is shown.
                    MainCharacterBase.instance.mInfo.GuildName = this.m_ProtoObj.name;
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(1350179));
                }
                else if (this.m_ProtoObj.type == NameChange_Type.PET_NAME)
                {
                    // The pet is looked up by petId. If no pet matches, the rename is skipped but
                    // the success tip still shows.
                    PetInfo pet = PetManager.Instance.GetPetById(this.m_ProtoObj.petId);
                    if (pet != null)
                    {
                        pet.name = this.m_ProtoObj.name;
                    }
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010541));
                }
            }

            // Raised for every response, whatever the status, including a type that matches no
            // branch. Listeners receive the whole message.
            GameEventManager.instance.OnEvent(GameEventEnum.Goods_NameChange, this.m_ProtoObj);
        }
    }
}
