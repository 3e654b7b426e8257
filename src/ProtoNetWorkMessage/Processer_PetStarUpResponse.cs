/*
 * Logs the upgraded pet's modelId and raises Pet_StarUp with the whole reply. No manager is
 * updated here, so listeners handle the result themselves.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class Processer_PetStarUpResponse : ProcesserBase<PetStarUpResponse, Processer_PetStarUpResponse>
    {
        public const int ID = 235136;

        public override void process()
        {
            Debug.Log("宠物升星回调" + m_ProtoObj.modelId);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_StarUp, m_ProtoObj);
        }
    }
}
