/*
 * Handles the turntable draw reply by forwarding the decoded message unchanged as the payload of
 * the OperateActivity_LuckTurntableDraw event; no manager state is touched here.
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
    public class Processer_LuckTurntableDrawResponse : ProcesserBase<ProtoMessage.LuckTurntableDrawResponse, Processer_LuckTurntableDrawResponse>
    {
        public const int ID = 150038;

        public Processer_LuckTurntableDrawResponse() { }

        public override void process()
        {
            GameEventManager.Instance.OnEvent<LuckTurntableDrawResponse>(GameEventEnum.OperateActivity_LuckTurntableDraw, m_ProtoObj);
        }

    }
}
