/*
 * Tells PetEmbattleData that the add to the pet list succeeded. The reply's fields are not read,
 * so only the arrival of this message matters.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class Processer_PetBattleInstanceAddResponse :
        ProcesserBase<PetBattleInstanceAddResponse, Processer_PetBattleInstanceAddResponse>
    {
        public const int ID = 235122;

        public override void process()
        {
            BaseManager<PetEmbattleData>.Instance.PetListAddSuccess();
        }
    }
}
