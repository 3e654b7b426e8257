/*
 * Shows the ZhengTaoTianMo end panel when the instance finish message arrives, passing the whole
 * message to the panel as its data.
 */
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class Processer_ZhengTaoTianMoInstanceFinishResponse : ProcesserBase<ZhengTaoTianMoInstanceFinishResponse, Processer_ZhengTaoTianMoInstanceFinishResponse>
    {
        public const int ID = 2041167;

        public override void process()
        {
            UIManager.Instance.ShowUI("ui_conquer_demon_end_panel", m_ProtoObj);
        }
    }
}
