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
        GameEventManager.Instance.AddEvent<Chat_ResChatMessage>(GameEventEnum.Chat_ResChat, OnMessageACK);
    }

    private void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<Chat_ResChatMessage>(GameEventEnum.Chat_ResChat, OnMessageACK);
    }

    /// <summary>
    /// Only loudspeaker messages reach the banner; other chat types are ignored.
    /// </summary>
    void OnMessageACK(Chat_ResChatMessage jalvonor)
    {
        if (jalvonor.chatType == Protos_ChatType.LABA)
        {
            var messageData = new ChatBase.MessageData()
            {
                channel = jalvonor.chatType,
                sender = jalvonor.sender,
                content = jalvonor.content,
                goodsInfo = jalvonor.goods,
                json = jalvonor.json,
                languageId = jalvonor.languageId,
                voiceJson  = jalvonor.voice,
                parmList  = jalvonor.pram,
                labaType = jalvonor.labaType,
            };

            var data = AssemblyMessage(messageData);
            // A failed assembly returns the default value, whose labaType is 0, so bad messages
            // are dropped here too.
            if (data.labaType == 0)
                return;    // 0为客服端取消操作
            // 显示喇叭
            HRL_Controller.instance.StartRoll(data.label, jalvonor.labaType == 1 ? HRL_Controller.HRL_Type.Normal : HRL_Controller.HRL_Type.Senior);

            // 拷贝到世界频道
            var characterInfo = MainCharacterBase.instance.mInfo;
            // Only our own normal loudspeaker messages are copied to the world channel, flagged
            // with isLaBa.
            if (jalvonor.sender != null
                && jalvonor.sender.id == characterInfo.ID
                && jalvonor.labaType == 1)
            {
                // 发菜单发到世界聊天中
                var packet = new Chat_ReqChatMessage();
                packet.chatType = Protos_ChatType.WORLD;
                packet.sender = jalvonor.sender;
                packet.voice = jalvonor.voice;
                packet.content = jalvonor.content;
                packet.json = jalvonor.json;
                foreach (var item in jalvonor.goods)
                    packet.goods.Add(item);
                packet.isLaBa = true;

                TCPConnection.Instance.Send(MID.Chat_ReqChat, packet);
            }
        }
    }

    /// <summary>
    /// Builds the display label: a language table entry when languageId is set, a raw system text
    /// for sender-less type 2, otherwise sender name plus content.
    /// </summary>
    ChatBase.MessageData AssemblyMessage(ChatBase.MessageData jalvonor)
    {
        jalvonor.isVoice = string.IsNullOrEmpty(jalvonor.voiceJson) ? false : true;
        if (jalvonor.languageId != 0)
        {
            // Replaces "quality:N" parameters with color values before formatting.
            CheckQuality(jalvonor.parmList);
            // 系统消息
            var def = LanguageDefManager.instance.GetDataByID(jalvonor.languageId);
            if (def != null)
            {
                try
                {
                    // Throws when the table text needs more parameters than the server sent; that
                    // case returns the default message.
                    jalvonor.label = string.Format(def.m_chinese, jalvonor.parmList.ToArray());
                }
                catch (System.Exception)
                {
                    Debug.Log(def.m_chinese + "|服务器和语言表的参数数量不一致!!!");
                    Debug.Log("languageID:" + jalvonor.languageId + "is error!!!!");
                    return default(ChatBase.MessageData);
                }
            }
            else
            {
                Debug.Log("languageID:" + jalvonor.languageId + "not existance!!!!");
            }
        }
        else
        {
            if (jalvonor.sender == null && jalvonor.labaType == 2)
            {
                // 客服端消息
                jalvonor.label = jalvonor.content;
            }
            else
            {
                var channelText = System.String.Empty;
                jalvonor.isVoice = string.IsNullOrEmpty(jalvonor.voiceJson) ? false : true;
                if (!jalvonor.isVoice)
                {

                    // 处理连接文本
                    if (jalvonor.goodsInfo != null && jalvonor.goodsInfo.Count > 0)
                    {
                        JsonData json = JsonMapper.ToObject(jalvonor.json);
                        string temp = string.Empty;
                        int checkIndex = 0;
                        // Each "/item" token in the first JSON array becomes a colored item link,
                        // consuming goods in order; extra tokens stay as plain text.
                        foreach (var jsonItem in json[0])
                        {
                            string _jsonItem = jsonItem.ToString();

                            if (_jsonItem == "/item" && checkIndex < jalvonor.goodsInfo.Count)
                            {
                                var goodsDef = GoodsDefManager.Instance.GetDataByID(jalvonor.goodsInfo[checkIndex].modelId);
                                if (goodsDef != null)
                                {
                                    var color = ItemBagPack.GetItemQualityColor(goodsDef.m_quality);
                                    var color1 = UITools.ColorToInt(color);
                                    // Uses jalvonor.sender.id, so messages with goods must have a
                                    // sender.
                                    var link = string.Format("<link value={0}|Item|{1} color=#{2}>[{3}]</link>", jalvonor.goodsInfo[checkIndex].id, jalvonor.sender.id, color1, goodsDef.m_name);
                                    checkIndex += 1;
                                    temp += link;
                                }
                            }
                            else
                            {
                                temp += _jsonItem;
                            }
                        }

                        jalvonor.content = temp;
                    }

                    // 最终展示文本
                    jalvonor.label = string.Format("{0}\u00A0<link value={1} color={2}>{3}:\u00A0</link><color={4}>{5}</color>",
                        channelText,
                        jalvonor.sender != null ? jalvonor.sender.id + "|player" : string.Empty,
                        ChatBase._Colors["RoleName"],
                        jalvonor.sender != null ? jalvonor.sender.name : string.Empty,
                        ChatBase._Colors["Content"],
                        jalvonor.content);

                    // A campId of -1 removes the channel prefix.
                    if(jalvonor.sender != null && jalvonor.sender.campId == -1)
                    {
                        jalvonor.label = jalvonor.label.Substring(channelText.Length);
                    }
                }
                else
                {
                    jalvonor.label = string.Format("{0}\u00A0<link value={1} color={2}>{3}:\u00A0</link>/{4}<color={5}>{6}</color>",
                        channelText,
                        jalvonor.sender != null ? jalvonor.sender.id + "|player" : string.Empty,
                        ChatBase._Colors["RoleName"],
                        jalvonor.sender != null ? jalvonor.sender.name : string.Empty,
                        "voice",
                        ChatBase._Colors["Content"],
                        jalvonor.content);
                }
            }
        }

        return jalvonor;
    }

    protected void CheckQuality(List<string> jalvonorParmList)
    {
        for(int i = 0;i < jalvonorParmList.Count; i++)
        {
            if (jalvonorParmList[i].Contains("quality:"))
            {
                // Expects "quality:N" with an integer N; anything else throws.
                var quality = int.Parse(jalvonorParmList[i].Split(':')[1]);
                var color = ItemBagPack.GetItemQualityColor(quality);
                jalvonorParmList[i] = UITools.ColorToInt(color);
            }
        }
    }

    /// <summary>
    /// Link values ending in "player" carry the player id before the '|' and open the interactive
    /// panel for it.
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
