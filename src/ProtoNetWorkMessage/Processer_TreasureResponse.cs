/*
 * Receives the treasure area message. Its network vector is converted to a Unity Vector3 only to
 * log x, y and z, and the full message then goes to the treasure manager.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Game;

/// <summary>
/// TreasureResponse 打开挖宝区域
/// </summary>
namespace ProtoNetWorkMessage
{
    public class Processer_TreasureResponse : ProcesserBase<TreasureResponse, Processer_TreasureResponse>
    {
        public const int ID = 211101;

        public Processer_TreasureResponse() { }

        public override void process()
        {
            // The using alias above makes this Vector3 the Unity type.
            Vector3 pv3 = Helper.NetV3ToV3(m_ProtoObj.vector3);
            UnityEngine.Debug.Log("收到挖宝消息" + string.Format("x:{0},y:{1},z:{2}", pv3.x, pv3.y, pv3.z));
            BaseManager<Game.TreasureManager>.instance.RecieveTreasureData(m_ProtoObj);
        }
    }
}
