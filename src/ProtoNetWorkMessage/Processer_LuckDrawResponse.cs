/*
 * Handles the lucky-draw reply without storing anything: the decoded message is forwarded whole as
 * the payload of the OperateActivity_LuckDraw event.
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
    public class Processer_LuckDrawResponse : ProcesserBase<ProtoMessage.LuckDrawResponse, Processer_LuckDrawResponse>
    {
        public const int ID = 150019;

        public Processer_LuckDrawResponse() { }

        public override void process()
        {
            GameEventManager.Instance.OnEvent<LuckDrawResponse>(GameEventEnum.OperateActivity_LuckDraw, m_ProtoObj);
        }

    }
}
