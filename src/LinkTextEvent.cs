/*
 * Turns link values from Image_Text clicks into game actions. OnClickLink tries each handler in a
 * fixed order and stops at the first one that returns true. A click outside any link arrives as
 * "Null" and goes to OnClickNull. Item links send a network request, and the reply is handled by
 * OnItemLinkView, which is registered for ItemLinkACK only while the component is enabled.
 * sendLinkCheck makes sure only replies to this component's own request are shown.
 */
using AI;
using Game;
using ProtoMessage;
using UIFrameWork;
using UI;
using Util;
using Util.SingleInstance;
using UnityEngine;
using Util.Network;

public class LinkTextEvent : MonoBehaviour
{
    public static readonly string no_breaking_space = "\u00A0";
    /// <summary>
    /// Set when this component sends an item request, and cleared on the next reply it accepts.
    /// Replies arriving without a pending request are ignored.
    /// </summary>
    bool sendLinkCheck = false;
    void Start()
    {
        GetComponent<Image_Text>().onHrefClick.AddListener(OnClickLink);
    }

    void OnEnable()
    {
        // Registered and removed in pairs, so a disabled component never handles replies.
        GameEventManager.Instance.AddEvent<BackPackViewItemResponse>(GameEventEnum.ItemLinkACK, OnItemLinkView);
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<BackPackViewItemResponse>(GameEventEnum.ItemLinkACK, OnItemLinkView);
    }

    void OnItemLinkView(BackPackViewItemResponse msg)
    {
        if (!sendLinkCheck)
        {
            return;
        }
        sendLinkCheck = false;

        // A reply without attributes only shows a tip, and no item panel opens.
        if (msg.attribute == null)
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010233));
            return;
        }

        Item item = new Item(msg.attribute);
        if (item != null)
        {
            // Equipment opens the equipment panel; any other item opens the item panel at a fixed
            // position.
            if (item.m_defInfo.m_type == (int)Item_MainType.Equip)
            {
                UIManager.Instance.ShowUI("ui_equip_tips2_panel", 2, item);
            }
            else
            {
                Vector2 pos = new Vector2(434.7f, -34.5f);
                UIManager.Instance.ShowUI("ui_item_tips_panel", pos, item);
            }
        }
    }

    public System.Action OnClickNull;
    void OnClickLink(string arg0)
    {
        // Handlers match by substring, so their order matters. A value containing both "player"
        // and "Item" reaches CheckPlayerID first. CheckTeam and CheckTransferMap return false
        // after showing a tip, so dispatch then goes on to the later handlers.
        if (arg0 == "Null")
        {
            if (OnClickNull != null)
                OnClickNull();
            return;
        }
        if (CheckPlayerID(arg0)) return;
        if (CheckTeam(arg0)) return;
        if (CheckLinkItem(arg0)) return;
        if (CheckLinkJewel(arg0)) return;
        if (CheckGuildBattle(arg0)) return;
        if (CheckTransferMap(arg0)) return;
        if (CheckOpenUI(arg0)) return;
        if (CheckTransferNpc(arg0)) return;
        Debug.Log(arg0);
    }

    private bool CheckTransferNpc(string arg0)
    {
        if (arg0.Contains("TransferNpc"))
        {
            // Expects "TransferNpc,<id>": the second comma-separated field is parsed as the NPC
            // id.
            string[] strs = arg0.Split(new char[] { ',' });
            int npcId = int.Parse(strs[1]);
            MainCharacterAIHelper.instance.FindNpc(npcId, 3.0f, () =>
            {
            });
            return true;
        }
        return false;
    }

    private bool CheckOpenUI(string arg0)
    {
        if (arg0.Contains("OpenUI"))
        {
            // Expects "OpenUI|<panel>": the second field is passed to ShowUI as the panel name.
            string[] strs = arg0.Split(new char[] { '|' });
            string panelName = strs[1];
            UIManager.Instance.ShowUI(panelName);
            return true;
        }
        return false;
    }

    private bool CheckGuildBattle(string arg0)
    {
        if (arg0.Contains("GuildBattle"))
        {
            GameEventManager.Instance.OnEvent(GameEventEnum.GuildBattle);
            return true;
        }
        return false;
    }

    private bool CheckTransferMap(string arg0)
    {
        if (arg0.Contains("TransferMap"))
        {
            string[] strs = arg0.Split(new char[] { ',' });
            int mapId = int.Parse(strs[1]);
            // A dead main character only gets a tip, and the method returns false.
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() == CharacterStateType.DEAD_STATE)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010234));
                return false;
            }
            // If the target is the current map, a tip with the map name is shown instead of a
            // transfer request.
            if (SceneManager.instance.CurScene.MapID == mapId)
            {
                MapDef mapDef = MapDefManager.instance.GetDataByID(mapId);
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(1370059), mapDef.m_name));
            }
            else
            {
                SceneManager.instance.RequestTransfertoMap(mapId);
            }
            return true;
        }
        return false;
    }

    private bool CheckLinkItem(string arg0)
    {
        // Expects "<id>|…|<playerId>": the first field is the item id and the third the player id,
        // both parsed as long.
        string id = arg0.Split(new char[] { '|' })[0];
        if (arg0.Contains("Item"))
        {
            BackPackViewItemRequest msg = new BackPackViewItemRequest();
            string[] strings = arg0.Split(new char[] { '|' });
            msg.id = long.Parse(id);
            msg.playerId = long.Parse(strings[2]);
            // Set before sending, so the reply handler accepts the response.
            sendLinkCheck = true;
            TCPConnection.Instance.Send(MID.BackPackViewItemReq, msg);
            return true;
        }
        return false;
    }

    bool CheckLinkJewel(string arg0)
    {
        string id = arg0.Split(new char[] { '|' })[0];
        if(arg0.Contains("Jewel"))
        {
            int jewelId = 0;
            // A non-numeric first field fails TryParse and falls through to false.
            if(int.TryParse(id,out jewelId))
            {
                UIItemSimpleTips.Show(jewelId);
                return true;
            }
        }
        return false;
    }

    private bool CheckTeam(string arg0)
    {
        if (arg0.Contains("Team"))
        {
            // Inside a Guild_Boss instance while already in a team, only a tip is shown. Otherwise
            // the whole value is raised with TeamRecruit.
            if (MapInstanceData.instance.CurMapinstanceType == MapInstanceType.Guild_Boss && TeamInfoManager.instance.HasJoinedTeam())
            {
                GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1393006));
                return false;
            }
            GameEventManager.Instance.OnEvent(GameEventEnum.TeamRecruit, arg0);
            return true;
        }
        return false;
    }

    private bool CheckPlayerID(string arg0)
    {
        MainCharacterInfo mInfo = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        string id = arg0.Split(new char[] { '|' })[0];
        if (arg0.Contains("player"))
        {
            // A link to the player's own id returns false and falls through to the later handlers.
            if (mInfo.ID.ToString() != id)
            {
                UIManager.Instance.ShowUI("ui_interactive_panel", id, GameDefine.INTERACTIVE_FILTER.Chat);
                return true;
            }
        }
        return false;
    }
}
