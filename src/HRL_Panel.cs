/*
 * Listens for chat responses while enabled and turns LABA messages into rich-text banners for
 * HRL_Controller. OnMessageACK copies the protocol fields into a ChatBase.MessageData.
 * AssemblyMessage builds the label, either from the language table or from the sender name and
 * content with item links. The label is rolled as a Normal banner for labaType 1 and a Senior
 * banner otherwise. When the local character sent a type-1 message, it is also sent again to the
 * world channel.
 */
using UIFrameWork;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UnityEngine;
using LitJson;
using Util;
using Util.Network;
using UnityEngine.UI;

// 跑马灯 集合面板
public class HRL_Panel : UIBase
{
    private Image_Text _IT;
    private ImageTextControl _ITC;

    public override void OnLoaded()
    {
        base.OnLoaded();

        _IT = UITools.RecursionSearch(this.transform, "Content").GetComponent<Image_Text>();
        _ITC = _IT.GetComponent<ImageTextControl>();

        _IT.gameObject.AddComponent<LinkTextEvent>();
    }

    private void OnEnable()
    {
        // The subscription follows enable and disable, so a hidden panel handles no chat events.
        GameEventManager.Instance.AddEvent<Chat_ResChatMessage>(GameEventEnum.Chat_ResChat, OnMessageACK);
    }

    private void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<Chat_ResChatMessage>(GameEventEnum.Chat_ResChat, OnMessageACK);
    }

    void OnMessageACK(Chat_ResChatMessage msg)
    {
        if (msg.chatType == Protos_ChatType.LABA)
        {
            var messageData = new ChatBase.MessageData()
            {
                channel = msg.chatType,
                sender = msg.sender,
                content = msg.content,
                goodsInfo = msg.goods,
                json = msg.json,
                languageId = msg.languageId,
                voiceJson  = msg.voice,
                parmList  = msg.pram,
                labaType = msg.labaType,
            };

            // Returns the message with its label filled in, or the default value when the language
            // entry is missing or its format fails.
            var data = AssemblyMessage(messageData);
            if (data.labaType == 0)
                return;    // 0为客服端取消操作
            // 显示喇叭
            HRL_Controller.instance.StartRoll(data.label, msg.labaType == 1 ? HRL_Controller.HRL_Type.Normal : HRL_Controller.HRL_Type.Senior);

            // 拷贝到世界频道
            var characterInfo = MainCharacterBase.instance.mInfo;
            // Only the sender's own client echoes a type-1 message to the world channel, copying
            // content, json, voice and goods, with isLaBa set.
            if (msg.sender != null
                && msg.sender.id == characterInfo.ID
                && msg.labaType == 1)
            {
                // 发菜单发到世界聊天中
                var packet = new Chat_ReqChatMessage();
                packet.chatType = Protos_ChatType.WORLD;
                packet.sender = msg.sender;
                packet.voice = msg.voice;
                packet.content = msg.content;
                packet.json = msg.json;
                foreach (var item in msg.goods)
                    packet.goods.Add(item);
                packet.isLaBa = true;

                TCPConnection.Instance.Send(MID.Chat_ReqChat, packet);
            }
        }
    }

    ChatBase.MessageData AssemblyMessage(ChatBase.MessageData msg)
    {
        // isVoice decides which label layout is used below.
        msg.isVoice = string.IsNullOrEmpty(msg.voiceJson) ? false : true;
        if (msg.languageId != 0)
        {
            // Quality parameters are replaced by color strings before they are formatted into the
            // language entry's text.
            CheckQuality(msg.parmList);
            // 系统消息
            var def = LanguageDefManager.instance.GetDataByID(msg.languageId);
            if (def != null)
            {
                try
                {
                    // Each parameter fills a placeholder in m_chinese; a placeholder index beyond
                    // the list throws and is caught below.
                    msg.label = string.Format(def.m_chinese, msg.parmList.ToArray());
                }
                catch (System.Exception)
                {
                    Debug.Log(def.m_chinese + "|服务器和语言表的参数数量不一致!!!");
                    Debug.Log("languageID:" + msg.languageId + "is error!!!!");
                    return default(ChatBase.MessageData);
                }
            }
            else
            {
                Debug.Log("languageID:" + msg.languageId + "not existance!!!!");
                return default(ChatBase.MessageData);
            }
        }
        else
        {
            // A type-2 message without a sender is shown as its raw content.
            if (msg.sender == null && msg.labaType == 2)
            {
                // 客服端消息
                msg.label = msg.content;
            }
            else
            {
                var channelText = System.String.Empty;
                msg.isVoice = string.IsNullOrEmpty(msg.voiceJson) ? false : true;
                if (!msg.isVoice)
                {

                    // 处理连接文本
                    if (msg.goodsInfo != null && msg.goodsInfo.Count > 0)
                    {
                        // json[0] holds the message split into tokens. Each /item token takes the
                        // next goods entry in order and becomes a colored item link. For example,
                        // tokens Look, /item and ! with one item give Look [name]! with the link
                        // around [name]. If an item has no definition, its token is dropped and
                        // checkIndex stays, so the next /item uses that entry again.
                        JsonData json = JsonMapper.ToObject(msg.json);
                        string content = string.Empty;
                        int checkIndex = 0;
                        foreach (var jsonItem in json[0])
                        {
                            string _jsonItem = jsonItem.ToString();

                            if (_jsonItem == "/item" && checkIndex < msg.goodsInfo.Count)
                            {
                                var goodsDef = GoodsDefManager.Instance.GetDataByID(msg.goodsInfo[checkIndex].modelId);
                                if (goodsDef != null)
                                {
                                    var color = ItemBagPack.GetItemQualityColor(goodsDef.m_quality);
                                    var color1 = UITools.ColorToInt(color);
                                    // The link value joins the goods id, the word Item and the
                                    // sender id with |.
                                    var link = string.Format("<link value={0}|Item|{1} color=#{2}>[{3}]</link>", msg.goodsInfo[checkIndex].id, msg.sender.id, color1, goodsDef.m_name);
                                    checkIndex += 1;
                                    content += link;
                                }
                            }
                            else
                            {
                                content += _jsonItem;
                            }
                        }

                        // content is replaced so that the label below embeds the linked text.
                        msg.content = content;
                    }

                    // 最终展示文本
                    msg.label = string.Format("{0}\u00A0<link value={1} color={2}>{3}:\u00A0</link><color={4}>{5}</color>",
                        channelText,
                        msg.sender != null ? msg.sender.id + "|player" : string.Empty,
                        ChatBase._Colors["RoleName"],
                        msg.sender != null ? msg.sender.name : string.Empty,
                        ChatBase._Colors["Content"],
                        msg.content);

                    // A campId of -1 removes the channel prefix.
                    if(msg.sender != null && msg.sender.campId == -1)
                    {
                        msg.label = msg.label.Substring(channelText.Length);
                    }
                }
                else
                {
                    // Voice messages skip item links and put a /voice marker ahead of the content.
                    msg.label = string.Format("{0}\u00A0<link value={1} color={2}>{3}:\u00A0</link>/{4}<color={5}>{6}</color>",
                        channelText,
                        msg.sender != null ? msg.sender.id + "|player" : string.Empty,
                        ChatBase._Colors["RoleName"],
                        msg.sender != null ? msg.sender.name : string.Empty,
                        "voice",
                        ChatBase._Colors["Content"],
                        msg.content);
                }
            }
        }

        return msg;
    }

    protected void CheckQuality(List<string> msgParmList)
    {
        for(int i = 0;i < msgParmList.Count; i++)
        {
            if (msgParmList[i].Contains("quality:"))
            {
                // For example, quality:3 splits on the colon to 3, which is then mapped to its
                // item-quality color.
                var quality = int.Parse(msgParmList[i].Split(':')[1]);
                var color = ItemBagPack.GetItemQualityColor(quality);
                msgParmList[i] = UITools.ColorToInt(color);
            }
        }
    }

    /// <summary>
    /// Handles the player links built in AssemblyMessage: a value such as 12345|player opens the
    /// interactive panel for 12345 and returns true.
    /// </summary>
    bool CheckPlayerID(string arg0)
    {
        if (arg0.Contains("player"))
        {
            UIManager.Instance.ShowUI("ui_interactive_panel", arg0.Split('|')[0], GameDefine.INTERACTIVE_FILTER.Chat);
            return true;
        }

        return false;
    }

    private void Update()
    {
        
    }
}
