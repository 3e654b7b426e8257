/*
 * Forwards the report-player reply to listeners as a ReportPlayer event with the full message
 * attached. Nothing is stored by this processer.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 举报回复
    /// </summary>
    public class ProcesserResReportPlayerMessage : ProcesserBase<ResReportPlayerMessage, ProcesserResReportPlayerMessage>
    {
        public const Int32 ID = 205115;
        public override void process()
        {
           SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.ReportPlayer, this.m_ProtoObj);
        }
    }
}
