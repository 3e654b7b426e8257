/*
 * Handles an activity removal reply: it logs the smallType, removes that type through VipManager,
 * then raises the general OperateActivity_List event so listeners see the change.
 */
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Game;
using Util;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class Processer_OperateActivityRemoveResponse : ProcesserBase<ProtoMessage.OperateActivityRemoveResponse, Processer_OperateActivityRemoveResponse>
    {
        public const int ID = 150029;

        public Processer_OperateActivityRemoveResponse() { }

        public override void process()
        {
            Debug.Log("删除活动" + m_ProtoObj.smallType);
            VipManager.Instance.ReceiveRemove(m_ProtoObj.smallType);
            GameEventManager.Instance.OnEvent(GameEventEnum.OperateActivity_List);
        }
    }
}
