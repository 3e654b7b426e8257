/*
 * Handles a chat message: a recruit post sent by the local main character shows a MoveTips text,
 * Chat_ResChat is then raised with the message, and CURRENT or TEAM chat shows a speech bubble
 * over the sender. TranslateContent builds the bubble text, using content when no goods are
 * attached and otherwise rebuilding it from the json token list.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;
using LitJson;
using UnityEngine;

namespace ProtoNetWorkMessage 
{
    public class Processer_Chat_ResChatMessage : ProcesserBase<Chat_ResChatMessage, Processer_Chat_ResChatMessage>
    {
        public const int ID = 240003;

        public Processer_Chat_ResChatMessage()
        {

        }
        public override void process()
        {
            if (m_ProtoObj.chatType == Protos_ChatType.TEAMRECRUIT || m_ProtoObj.chatType == Protos_ChatType.SECRETRECRUIT)
            {
                // Compares sender.id to the main character's mInfo.id, so recruit posts from other
                // players show no tip.
                if (m_ProtoObj.sender != null && m_ProtoObj.sender.id == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010538));
                }
            }
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Chat_ResChat, m_ProtoObj);
            ProcessPopTalk(m_ProtoObj);
        }

        private void ProcessPopTalk(Chat_ResChatMessage msg)
        {
            if (msg.chatType == Protos_ChatType.CURRENT || msg.chatType == Protos_ChatType.TEAM)
            {
                // A null character from CharacterManager skips the bubble without error.
                CharacterUnitBase baseCharacter = BaseManager < CharacterManager>.instance.GetBaseCharacter(msg.sender.id);
                if (baseCharacter != null)
                {
                    Debug.Log(msg.json);
                    baseCharacter.PlayPopTalk(TranslateContent(msg));
                }
            }
        }

        private string TranslateContent(Chat_ResChatMessage msg)
        {
            string result = string.Empty;
            if (msg.goods.Count == 0)
            {
                result = msg.content;
            }
            else
            {
                try
                {
                    int index = 0;
                    // Walks the array under the key "none": for tokens ["Buy ", "/item", "!"] and
                    // one goods entry, result becomes "Buy " +
                    // CombinePopTalkByItem(goods[0].modelId) + "!".
                    JsonData jd = JsonMapper.ToObject(msg.json)["none"];
                    foreach (JsonData item in jd)
                    {
                        string txt = item.ToString();
                        if (txt.Equals("/item"))
                        {
                            result += ChatHelper.CombinePopTalkByItem(msg.goods[index].modelId);
                            index++;
                        }
                        else
                        {
                            result += txt;
                        }
                    }
                }
                catch (System.Exception)
                {
                    Debug.Log("对话气泡解析有问题");
                }
            }
            return result;
        }
    }
}
