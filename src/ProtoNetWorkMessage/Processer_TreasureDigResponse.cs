/*
 * Raises the treasure dig event with the whole dig response as its argument. The handler reads no
 * field and changes no state.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// TreasureDigResponse 挖掘中
/// </summary>
namespace ProtoNetWorkMessage
{
    public class Processer_TreasureDigResponse : ProcesserBase<TreasureDigResponse, Processer_TreasureDigResponse>
    {
        public const int ID = 211102;

        public Processer_TreasureDigResponse() { }

		public override void process()
		{
            GameEventManager.Instance.OnEvent(GameEventEnum.Treasure_Dig, m_ProtoObj);  
        }
    }
}
