/*
 * Handles the CDKEY reply: the message goes to WelfareManager's single-activity handler, then the
 * CDKEY-use event is raised carrying the message's isUse flag.
 */
using Game;
using ProtoMessage;
using UI;
using Util;
using Util.Network.NetWorkMessage;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class Processer_CDKEYResponse : ProcesserBase<ProtoMessage.CDKEYResponse, Processer_CDKEYResponse>
    {
        public const int ID = 220017;

        public Processer_CDKEYResponse() { }

        public override void process()
        {
            WelfareManager.Instance.ReceiveOperateActivityOne(m_ProtoObj);
            GameEventManager.Instance.OnEvent<bool>(GameEventEnum.OperateActivity_CDKEY_Use, m_ProtoObj.isUse);
        }

    }
}
