/*
 * Raises the treasure remove event with the whole remove response as its argument. No field is
 * read here and no other state changes.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// TreasureRemoveResponse 移除宝藏
/// </summary>
namespace ProtoNetWorkMessage
{
    public class Processer_TreasureRemoveResponse : ProcesserBase<TreasureRemoveResponse, Processer_TreasureRemoveResponse>
    {
        public const int ID = 211103;

        public Processer_TreasureRemoveResponse() { }

		public override void process()
		{
             GameEventManager.Instance.OnEvent(GameEventEnum.Treasure_Remove, m_ProtoObj);
        }
    }
}
