/*
 * Handles the life-skill shop, gather-finish and single life-skill responses. The first two only
 * raise events; the third patches SecondaryManager.msgList, the list filled by the collect
 * response handler.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;
namespace ProtoNetWorkMessage
{
    public class Processer_LifeskillsShopResponse : ProcesserBase<LifeskillsShopResponse, Processer_LifeskillsShopResponse>
    {
        public const int ID = 900007;
        public Processer_LifeskillsShopResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.DealShopList, m_ProtoObj);
        }
    }

    public class Processer_GatherFinshResponse : ProcesserBase<GatherFinshResponse, Processer_GatherFinshResponse>
    {
        public const int ID = 203101;
        public Processer_GatherFinshResponse() { }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.CollectProgressFinish, m_ProtoObj);
        }
    }

    public class Processer_LifeskillsSingleResponse : ProcesserBase<LifeskillsSingleResponse, Processer_LifeskillsSingleResponse>
    {
        public const int ID = 900009;
        public Processer_LifeskillsSingleResponse() { }

        public override void process()
        {
            // 更新列表中这条数据
            for (int i = 0; i < BaseManager<SecondaryManager>.Instance.msgList.Count; i++)
            {
                Lifeskills l = BaseManager<SecondaryManager>.Instance.msgList[i];
                // Entries are matched by type, and only the first match is replaced. If no entry
                // has that type, the list stays as it was and the event below still fires.
                if (l.type == m_ProtoObj.lifeskill.type)
                {
                    BaseManager<SecondaryManager>.Instance.msgList[i] = m_ProtoObj.lifeskill;
                    break;
                }
            }

            // The event carries no payload, so listeners must read the updated msgList.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.LifeSkillSingle);
        }
    }
}
