/*
 * Runs the loudspeaker chat panel: the user types up to sixty characters, can insert linked items
 * as "[name]", and sends one message. Sending needs at least one of the item whose bag count is
 * shown in Count. Every edit rebuilds inputMessage: typed text is split into pieces stored in
 * contents, and the json becomes "c{n}" placeholders interleaved with "/item{id}" markers in typed
 * order. Linked items arrive through the OnItemLink event from the item-link panel; both event
 * handlers are added in OnEnable and removed in OnDisable. Chat_Big builds and sends the message
 * from inputMessage.
 */
using ProtoMessage;
using System;
using System.Collections.Generic;
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

public class Chat_LaBa : MonoBehaviour
{
    GameObject close;
    GameObject itemLink;
    GameObject send;
    GameObject add;
    InputField inputField;
    Text count;
    Chat_Big big;
    /// <summary>
    /// Message being edited: insertGoods lists linked items in insertion order, contents lists
    /// typed pieces, and currentJson is the template rebuilt on every text change.
    /// </summary>
    Chat_Big.Message inputMessage;
    Text remaining;
    void Awake()
    {
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        itemLink = UITools.RecursionSearch(transform, "ItemLink").gameObject;
        add = UITools.RecursionSearch(transform, "Add").gameObject;
        send = UITools.RecursionSearch(transform, "Send").gameObject;
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        remaining = UITools.RecursionSearch(transform, "Remaining").GetComponent<Text>();
        inputField = UITools.RecursionSearch(transform, "InputField").GetComponent<InputField>();
        big = UITools.RecursionSearch(transform.parent, "Big").GetComponent<Chat_Big>();
    }
    void Start()
    {
        inputMessage = new Chat_Big.Message();
        inputMessage.contents = new List<string>();
        inputMessage.insertGoods = new List<ProtoMessage.GoodsInfo>();
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(itemLink).OnClick = OnClickItemLink;
        UIEventListener.Get(send).OnClick = OnClickSend;
        inputField.onValueChange.AddListener(OnInputFieldChange);
        // Matches the 60 used in the Remaining counter.
        inputField.characterLimit = 60;
    }

    /// <summary>
    /// 监听物品链接
    /// </summary>
    void OnInputFieldChange(string value)
    {
        if (value == string.Empty)
        {
            // An empty field drops all linked items; OnClickSend relies on this when it clears the
            // text.
            inputMessage.insertGoods.Clear();
            return;
        }
        inputMessage.currentJson = string.Empty;
        inputMessage.contents.Clear();
        // "|" is used internally as the item separator, so a typed one is stripped; setting the
        // text fires this handler again with the cleaned value.
        if (value.Contains("|"))
        {
            inputField.text = value.Replace("|", string.Empty);
            return;
        }

        string v = value;
        if (inputMessage.insertGoods.Count > 0)
        {
            List<string> items = new List<string>();
            string newJson = v;
            int index = 0;
            foreach (var goods in inputMessage.insertGoods)
            {
                GoodsDef good = GoodsDefManager.Instance.GetDataByID(goods.modelId);
                string show = string.Format("[{0}]", good.m_name);
                string hide = string.Format("/item{0}", good.m_id);
                inputMessage.currentJson = newJson.Replace(show, "|");
                items.Add(hide);
                newJson = inputMessage.currentJson;
                // Each item's "[name]" in the text becomes "|", and the matching "/item{id}" is
                // queued in items in the same order.
                v = v.Replace(show, "|");
                index++;
            }
            // Records whether the text starts with an item, which decides whether separators go
            // before or after each piece when rejoining.
            bool isHead = v[0] == '|';
            string[] datas = v.Split('|');
            index = 0;
            inputMessage.currentJson = string.Empty;
            // Each non-empty piece becomes "c0", "c1", ... and its text goes to contents. Example:
            // one linked item named Sword with id 5 and text "hi [Sword] yo" gives v "hi | yo",
            // pieces "c0" and "c1", and contents "hi " and " yo".
            for (int i = 0; i < datas.Length; i++)
            {
                string d = datas[i];
                if (!string.IsNullOrEmpty(d))
                {
                    datas[i] = "c" + index;
                    inputMessage.contents.Add(d);
                    index++;
                }
            }
  
            // Rejoins the pieces, adding a "|" beside each of the first insertGoods.Count pieces;
            // the example gives "c0|c1". For "[Sword] yo" the leading piece is empty and the
            // result is "|c0".
            index = 0;
            foreach (var t in datas)
            {
                string d = index < inputMessage.insertGoods.Count ?"|":string.Empty;
                if (isHead)
                {
                    inputMessage.currentJson += d + t;
                }
                else
                {
                    inputMessage.currentJson += t + d;
                }
                index++;
            }
            // Swaps each "|" for the queued item marker, so the example becomes "c0/item5c1" and
            // "|c0" becomes "/item5c0".
            string[] dd = inputMessage.currentJson.Split('|');
            isHead = inputMessage.currentJson[0] == '|';
            index = 0;
            inputMessage.currentJson = string.Empty;
            foreach (var t in dd)
            {
                string d = index < items.Count ? items[index]:string.Empty;
                if (isHead)
                {
                    inputMessage.currentJson += d + t;
                }
                else
                {
                    inputMessage.currentJson += t + d;
                }
                index++;
            }
        }

        // Remaining characters come from the raw field length, which still includes the "[name]"
        // text of linked items.
        remaining.text = Helper.GetLanguage(50010118)+ (60 - value.Length);
    }

    /// <summary>
    /// 发送
    /// </summary>
    void OnClickSend(GameObject obj)
    {
        // Sending is blocked while the bag holds none of the item whose count is shown in Count.
        if(BaseManager<ItemBagPack>.Instance.GetItemNumber(3002001,Bag_Type.Bag) == 0)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010575));
            return;
        }
        Chat_ReqChatMessage messgae = big.Send(Protos_ChatType.LABA,false);
        big.SetGoodsInfo(inputMessage, messgae, inputField);
        // Clearing the field fires OnInputFieldChange with an empty value; the lists are then
        // cleared here as well.
        inputField.text = string.Empty;
        inputMessage.contents.Clear();
        inputMessage.insertGoods.Clear();
        remaining.text = Helper.GetLanguage(50010118) + 60;
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.SendItemLink);
    }

    /// <summary>
    /// 打开物品链接
    /// </summary>
    void OnClickItemLink(GameObject obj)
    {
        UIManager.Instance.ShowUI("ui_item_link_panel", new object[] { ItemLinkData.Type.LaBa });
    }

    void OnEnable()
    {
        // Added on enable and removed in OnDisable, so a hidden panel does not react to item links
        // or bag updates.
        SingleInstance<GameEventManager>.Instance.AddEvent<ItemLinkData.Type, List<ItemLink>>(GameEventEnum.OnItemLink, OnItemLink);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateItems);
        Show();  
    }

    /// <summary>
    /// 更新道具使用数量
    /// </summary>
    void UpdateItems()
    {
        count.text = ItemBagPack.Instance.GetItemNumber(3002001, Bag_Type.Bag).ToString();
    }

    void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<ItemLinkData.Type, List<ItemLink>>(GameEventEnum.OnItemLink, OnItemLink);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateItems);
    }

    /// <summary>
    /// 监听道具
    /// </summary>
    void OnItemLink(ItemLinkData.Type type, List<ItemLink> items)
    {
        // The item-link panel reports a type; only links requested by this panel's OnClickItemLink
        // are inserted here.
        if (type != ItemLinkData.Type.LaBa)
            return;
        foreach (var item in items)
        {
            Chat_Big.InsertItem(inputMessage, inputField, item.item);
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    void Show()
    {
        count.text = ItemBagPack.Instance.GetItemNumber(3002001, Bag_Type.Bag).ToString();
    }

    /// <summary>
    /// 关闭自己
    /// </summary>
    void OnClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    void InsertItem(int itemID)
    {
        GoodsInfo g = new GoodsInfo();
        g.id = itemID;
        // The good is added before the text changes, so the change handler already sees it when it
        // meets the new "[name]".
        inputMessage.insertGoods.Add(g);
        GoodsDef good = GoodsDefManager.Instance.GetDataByID(itemID);
        if (good != null)
        {
            inputField.text += string.Format("[{0}]", good.m_name);
        }
    }
}
