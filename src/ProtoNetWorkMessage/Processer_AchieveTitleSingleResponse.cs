using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Game;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 单个称号变化
    /// </summary>
    public class Processer_AchieveTitleSingleResponse : ProcesserBase<AchieveTitleSingleResponse, Processer_AchieveTitleSingleResponse>
    {
        public new const int ID = 120005;
        public override void process()
        {
            // The manager keeps the new state before the rows and the content view redraw from it.
            BaseManager<TitleManager>.Instance.OnUpdateData(m_ProtoObj.title);
            SingleInstance<GameEventManager>.Instance.OnEvent<Title>(GameEventEnum.TitleSingleUpdate, m_ProtoObj.title);
        }
    }
}
