/*
 * Copies two voice switches from a received Chat_ResVoiceControlMessage into ChatHelper's static
 * flags, logging both first; nothing is kept here, so ChatHelper.VoiceOpen and VoiceOpen_Room hold
 * whatever the latest message carried.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;
using UnityEngine;

namespace ProtoNetWorkMessage 
{
    public class ProcesserChat_Chat_ResVoiceControlMessage : ProcesserBase<Chat_ResVoiceControlMessage, ProcesserChat_Chat_ResVoiceControlMessage>
    {
        public const int ID = 240006;

        public ProcesserChat_Chat_ResVoiceControlMessage()
        {

        }

        public override void process()
        {
            Debug.Log("世界频道语音开启:" + m_ProtoObj.isOpenVoice+ "世界频道语聊开启:" + m_ProtoObj.isOpenVoiceRoom);
            ChatHelper.VoiceOpen = m_ProtoObj.isOpenVoice;
            ChatHelper.VoiceOpen_Room = m_ProtoObj.isOpenVoiceRoom;
        }
    }
}
