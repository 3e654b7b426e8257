/*
 * Opens the ui_arena_end_panel UI through UIManager.ShowUI, passing the whole
 * ArenaOneResultResponse and true; nothing is stored or raised here.
 */
using ProtoMessage;
using UIFrameWork;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class Processer_ArenaOneResultResponse : ProcesserBase<ArenaOneResultResponse, Processer_ArenaOneResultResponse>
    {
        public const int ID = 232096;

        public Processer_ArenaOneResultResponse()
        {

        }
        public override void process()
        {
            UIManager.Instance.ShowUI("ui_arena_end_panel", m_ProtoObj, true);
        }
    }
}
