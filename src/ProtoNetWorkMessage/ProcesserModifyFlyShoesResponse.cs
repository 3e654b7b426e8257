/*
 * Raises the MainCharacterFlyShoes game event when the received message has isFlyShoes set.
 * Otherwise process does nothing.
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
    /// 飞鞋响应
    /// </summary>
    public class ProcesserModifyFlyShoesResponse : ProcesserBase<ModifyFlyShoesResponse, ProcesserModifyFlyShoesResponse>
    {

        public const Int32 ID = 214029;
        public override void process()
        {
            // A false flag raises no event, so listeners are notified only for flagged responses.
            if (m_ProtoObj.isFlyShoes)
            {
                //飞鞋场景加载
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterFlyShoes);
            }
        }

    }
}
