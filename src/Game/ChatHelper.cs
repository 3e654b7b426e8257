/*
 * Builds and parses the JSON strings exchanged for private chat, and the rich-text tags shown for
 * linked items. FriendChatToJson wraps the sender, receiver, text, voice, goods ids and a time
 * stamp around an inner JSON string, such as the one GenerateChatJson makes from the main
 * character. FriendChatFromJson reverses both layers into a ChatBase.MessageData, then replaces
 * the text's format placeholders with item links from CombineTextByItem and converts face codes.
 * CheckVoiceOpen only sends a request; the two VoiceOpen flags are not set here.
 */
using ProtoMessage;
using LitJson;
using System;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

namespace Game
{
    public static class ChatHelper
    {
        public static bool VoiceOpen;
        public static bool VoiceOpen_Room;

        /// <summary>
        /// Returns a clickable link tag whose value joins the item instance id, the literal Item
        /// and the sender id with bars, e.g. id 77 and sender 5 give value=77|Item|5; returns an
        /// empty string when the model id has no definition.
        /// </summary>
        public static string CombineTextByItem(GoodsInfo item, Int64 senderId)
        {
            GoodsDef defItem = SingleInstance<GoodsDefManager>.instance.GetDataByID(item.modelId);
            if (defItem == null)
            {
                return string.Empty;
            }
            string ctxColor = "1C2A3AFF";
            UnityEngine.Color color = ItemBagPack.GetItemQualityColor(defItem.m_quality);
            // Quality 1 keeps the fixed default text color instead of the quality color; every
            // other quality uses the color from ItemBagPack converted to a hex string.
            if (defItem.m_quality == 1)
            {
                ctxColor = "1C2A3AFF";
            }
            else
            {
                ctxColor = UITools.ColorToInt(color);
            }
            string context = string.Format("<link value={0}|Item|{1} color=#{2}>[{3}]</link>",
               item.id, senderId, ctxColor, defItem.m_name);
            return context;
        }

        /// <summary>
        /// Same lookup as CombineTextByItem, but yields plain colored text with no link; unknown
        /// model ids give an empty string.
        /// </summary>
        public static string CombinePopTalkByItem(int modelId)
        {
            GoodsDef defItem = SingleInstance<GoodsDefManager>.instance.GetDataByID(modelId);
            if (defItem == null)
            {
                return string.Empty;
            }
            UnityEngine.Color color = ItemBagPack.GetItemQualityColor(defItem.m_quality);
            string col = UITools.ColorToInt(color);
            string context = string.Format("<color=#{0}>[{1}]</color>",
               col, defItem.m_name);
            return context;
        }

        /// <summary>
        /// Produces the bracketed item name shown in the input box, or an empty string when the
        /// configID has no definition.
        /// </summary>
        public static string GetInputTextByItem(ItemLink link)
        {
            string str = string.Empty;
            GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(link.item.configID);
            if(def != null)
            {
                str = string.Format("[{0}]",def.m_name);
            }
            return str;
        }

        // 生成任意的对话json
        public static string GenerateVoiceJson(string content, string voice_local = "empty", string voice_web = "empty", int voiceTime = 0)
        {
            JsonData Jd = new JsonData();
            // The "empty" defaults match the value ChatCommonItem.isVoice treats as no voice.
            Jd["localVoicePath"] = voice_local;
            Jd["voiceUrl"] = voice_web;
            Jd["duration"] = voiceTime;
            Jd["content"] = content;

            return JsonMapper.ToJson(Jd);
        }

        // 生成对话框json
        public static string GenerateChatJson(string voice_local = "empty", string voice_web = "empty", int voiceTime = 0)
        {
            // Reads the main character, so MainCharacterBase must exist; the keys job, sex, name
            // and level are the ones FriendChatFromJson parses back from the inner json.
            JsonData Jd = new JsonData();
            // 职业
            Jd["job"] = (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            // 性别
            Jd["sex"] = (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_sex;
            // 名字
            Jd["name"] = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name;
            // 等级
            Jd["level"] = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
            return JsonMapper.ToJson(Jd);
        }

        public static string GenerateChatJsonByFriendItem(Friends friend)
        {
            // Same four keys as GenerateChatJson, filled from a friend record instead of the main
            // character.
            JsonData Jd = new JsonData();
            // 职业
            Jd["job"] = friend.job;
            // 性别
            Jd["sex"] = friend.sex;
            // 名字
            Jd["name"] = friend.userNickName;
            // 等级
            Jd["level"] = friend.level;
            return JsonMapper.ToJson(Jd);
        }

        /// <summary>
        /// Wraps content sent from the main character to targetId together with the main
        /// character's own profile JSON; FriendChatToJson returns true on every path, so the chat
        /// string is what comes back.
        /// </summary>
        public static string FriendChatConvertContent(Int64 targetId, string content)
        {
            string chat;
            if (FriendChatToJson(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id, targetId,
                      content, GenerateChatJson(), out chat))
            {
                return chat;
            }
            return string.Empty;
        }

        /// <summary>
        /// The custom json is stored as a string value, so the message nests one JSON document
        /// inside another and FriendChatFromJson must parse it twice; returns true on every path.
        /// </summary>
        public static bool FriendChatToJson(Int64 sendId, Int64 receiveId, string content, string json, out string chat, string voice = "", List<long> goodsList=null)
        {
            JsonData Jd = new JsonData();
            // 发送者id
            Jd["sendId"] = sendId;
            // 接收者id
            Jd["receiveId"] = receiveId;
            // 内容
            Jd["content"] = content;
            // 自定义内容
            Jd["json"] = json;
            // 语音
            Jd["voice"] = voice;
            // 时间
            Jd["time"] = TimeHelper.UnixTime();
            // 物品
            if(goodsList == null || goodsList.Count == 0)
            {
                Jd["goods"] = string.Empty;
            }
            else
            {
                // Joins ids with commas and no trailing comma, e.g. [12, 34, 56] gives "12,34,56";
                // a null or empty list stores an empty string.
                string goodStr = string.Empty;
                for(int i = 0; i < goodsList.Count;i++)
                {
                    goodStr += goodsList[i];
                    if(i != goodsList.Count - 1)
                    {
                        goodStr += ',';
                    }
                }
                Jd["goods"] = goodStr;
            }

            chat = JsonMapper.ToJson(Jd);
            return true;
        }

        public static bool FriendChatFromJson(PrivateChatInfo chat, out ChatBase.MessageData item)
        {
            // chats反序列化得到
            JsonData jd = JsonMapper.ToObject(chat.chats);
            // The inner json field holds a string, so it is parsed a second time to read the
            // sender's job, level, name and sex.
            JsonData json = JsonMapper.ToObject(jd["json"].ToString());
            item = new ChatBase.MessageData();
            item.sender = new PersonInfo();
            // Values are parsed from their string form, so a non-numeric field throws a
            // FormatException instead of making the method return false.
            item.sender.id = Int64.Parse(jd["sendId"].ToString());
            item.sender.job = int.Parse(json["job"].ToString());
            item.sender.level = int.Parse(json["level"].ToString());
            item.sender.name = json["name"].ToString();
            item.sender.sex = int.Parse(json["sex"].ToString());

            item.isLaba = false;
            item.channel = Protos_ChatType.PERSONAGE;
            // 好友的消息类型为私聊
            item.PrivateChat = true;
            item.content = jd["content"].ToString();
            item.goodsInfo = chat.goods;
            // 消息泡是约定好的，所以不要手动改
            item.json = jd["json"].ToString();
            item.voiceJson = jd["voice"].ToString();
            item.languageId = 0;
            item.parmList = null;
            item.time = long.Parse(jd["time"].ToString());

            // Any non-empty voice string marks the message as voice.
            item.isVoice = !string.IsNullOrEmpty(item.voiceJson);

            // 赋值发送人头像信息
            if(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id == chat.sender.id)
            {
                item.sender.headFrame = chat.sender.headFrame;
                item.sender.headUrl = chat.sender.headUrl;
            }
            else if(chat.receive != null && MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id == chat.receive.id)
            {
                item.sender.headFrame = chat.sender.headFrame;
                item.sender.headUrl = chat.sender.headUrl;
            }
            else if (chat.receive != null)
            {
                item.sender.headFrame = chat.receive.headFrame;
                item.sender.headUrl = chat.receive.headUrl;
            }

            //框表情转内容
            string[] goodsArray = new string[item.goodsInfo.Count];
            for (int i = 0; i < item.goodsInfo.Count; i++)
                goodsArray[i] = CombineTextByItem(item.goodsInfo[i], item.sender.id);
            item.content = FormatItemLinks(item.content, goodsArray);
            item.content = Util.BaseManager<ChatFaceData>.instance.ConverToFaceContent(item.content);
            return true;
        }

        /// <summary>
        /// Returns content unchanged when it has a placeholder beyond the array or a stray brace,
        /// e.g. "a {1}" with only one item.
        /// </summary>
        private static string FormatItemLinks(string content, string[] goodsArray)
        {
            try
            {
                // The as cast keeps the same array typed as object[], so it binds to the params
                // argument and each string fills its own placeholder, instead of the whole array
                // filling {0}.
                return string.Format(content, goodsArray as object[]);
            }
            catch (FormatException)
            {
                return content;
            }
        }

        public static void CheckVoiceOpen()
        {
            // The request carries no fields; nothing here reads a reply or sets VoiceOpen.
            Chat_ReqVoiceControlMessage msg = new Chat_ReqVoiceControlMessage();
            SingleInstance<Util.Network.TCPConnection>.instance.Send(MID.Chat_ReqVoiceControl, msg);
        }

    }
}
