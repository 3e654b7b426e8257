/*
 * Applies the transform put-on response. When faBaoTransformPut is present, its itemModelId goes
 * to FaBaoManager; otherwise only a log line is written.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 法宝幻化穿戴
    /// </summary>
    public class Processer_FaBaoTransformPutResponse : ProcesserBase<FaBaoTransformPutResponse, Processer_FaBaoTransformPutResponse>
    {
        public new const int ID = 239109;
        public override void process()
        {
            if (m_ProtoObj.faBaoTransformPut != null)
            {
                FaBaoManager.Instance.ReceiveTransformUp(m_ProtoObj.faBaoTransformPut.itemModelId);
            }
            else
            {
                Debug.Log("幻化法宝faBaoTransformPut结构体为空");
            }
            
            // Both events fire even when faBaoTransformPut was null, so listeners of
            // FaBaoTransformChange may receive a message without that field.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoUpdate);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.FaBaoTransformChange, m_ProtoObj);
        }
    }
}
