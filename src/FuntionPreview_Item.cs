/*
 * Draws one function-preview cell: the unlock level text, the function icon and the reward meant
 * for the player's career. Its received, red-point and darkened states come from the message's
 * state. Show looks up the function definition by modelId, parses its reward string, loads sprites
 * asynchronously and applies the state. While enabled, the cell redraws itself when a claim
 * response carries its own modelId, and a click sends a claim request only when the state is
 * Has_Open.
 */
using System;
using System.Collections.Generic;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Resources;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class FuntionPreview_Item : MonoBehaviour
{
    private Text unLockLevel;
    private Image icon;
    private Image rewardIcon;
    private Text count;
    private GameObject received;
    private GameObject canSell;
    private GameObject button;
    public GameObject select;
    private Image qualityFrame;

    private FunctionOpen msg;

    /// <summary>
    /// Kept so that a redraw triggered by a claim response keeps the same selection highlight.
    /// </summary>
    private bool isSelect;
    public Image[] _Images;
    private GameObject red;
    /// <summary>
    /// One parsed reward entry; count stays a string and is passed straight to Helper.FormatCopper.
    /// </summary>
    public struct ItemData{
        public Career_Type career;
        public int itemID;
        public string count;
        public bool canSell;
    }

    void Awake()
    {
        unLockLevel = UITools.RecursionSearch(transform, "UnLockLevel").GetComponent<Text>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        rewardIcon = UITools.RecursionSearch(transform, "RewardIcon").GetComponent<Image>();
        qualityFrame = UITools.RecursionSearch(transform, "QualityFrame").GetComponent<Image>();
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        received = UITools.RecursionSearch(transform, "Received").gameObject;
        canSell = UITools.RecursionSearch(transform, "CanSell").gameObject;
        select = UITools.RecursionSearch(transform, "Select").gameObject;
        red = UITools.RecursionSearch(transform, "Red").gameObject;
        button = gameObject;
        UIEventListener.Get(button).OnClick = OnClickGet;

    }
    void Start()
    {
    }


    void OnEnable()
    {
        GameEventManager.Instance.AddEvent<FunctionOpenGetResponse>(GameEventEnum.FunctionOpen_Get,FunctionOpen_Get);
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<FunctionOpenGetResponse>(GameEventEnum.FunctionOpen_Get, FunctionOpen_Get);
    }
    void FunctionOpen_Get(FunctionOpenGetResponse msg)
    {
        // This compares against the message stored by Show, so Show must have run before any
        // response arrives.
        if(msg.modelId != this.msg.modelId)
        {
            return;
        }
        // Only modelId and state are copied from the response into a new FunctionOpen.
        Show(new FunctionOpen(){ modelId = msg.modelId, state = msg.state},isSelect);
    }

    public void Show(FunctionOpen msg,bool isSelect)
    {
        this.msg = msg;
        this.isSelect = isSelect;
        Function_openDef def = Function_openDefManager.Instance.GetDataByID(msg.modelId);
        if (def == null)
        {
            Debug.Log(msg.modelId + "is not find");
            // A missing definition leaves the cell showing whatever it drew before.
            return;
        }
        unLockLevel.text = string.Format(Helper.GetLanguage(50010285),def.m_unLockLevel.ToString());
        ResourceManager.Instance.LoadSpriteAsset(def.m_iconName, (s) =>
        {
            if(s == null)
            {
                Debug.Log(def.m_iconName + " hasn't asset in resource!!");
            }
            icon.sprite = s;
        });

        ItemData[] datas = GetItemData(def.m_rewards);
        ItemData rewardData = new ItemData();
        // Several entries mean one per career, so the player's own career is picked; a single
        // entry is used as it is.
        if (datas.Length > 1)
        {
            rewardData = GetSelfCareer(datas);
        }
        else
        {
            if (datas.Length == 0)
            {
                Debug.Log(def.m_id + "not reward!!!");
                // Returns before the select, state and reward visuals are set, so those keep their
                // earlier values.
                return;
            }
            rewardData = datas[0];
        }

        select.SetActive(isSelect);
        GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(rewardData.itemID);
        ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, s => {
            rewardIcon.sprite = s;
        });
        count.text = Helper.FormatCopper(rewardData.count);
        canSell.SetActive(false);

        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (sprite) =>
        {
            qualityFrame.sprite = sprite;
        });

        received.SetActive(msg.state == FunctionOpen_State.Has_Received);
        GrayImage(msg.state);
        red.SetActive(msg.state == FunctionOpen_State.Has_Open);

    }

    void GrayImage(FunctionOpen_State msgState)
    {
        // Not_Open tints the icons black; any other state restores white.
        icon.color = msgState == FunctionOpen_State.Not_Open ? Color.black : Color.white;
        rewardIcon.color = msgState == FunctionOpen_State.Not_Open ? Color.black : Color.white;
        qualityFrame.color = msgState == FunctionOpen_State.Not_Open ? Color.black : Color.white;
        foreach (Image img in _Images)
        {
            img.color = msgState == FunctionOpen_State.Not_Open ? Color.black : Color.white;
        }
        // The level text works the other way round: white when not open, light blue (196, 249,
        // 255) otherwise.
        unLockLevel.color = msgState == FunctionOpen_State.Not_Open ? Color.white : new Color(196/255f,249/255f,1f);
    }
    ItemData GetSelfCareer(ItemData[] itemDatas)
    {
        Career_Type type = MainCharacterBase.instance.mInfo.m_career;
        foreach (ItemData id in itemDatas)
        {
            if (id.career == type)
            {
                return id;
            }
        }
        // If no career matches, a default entry with itemID 0 and a null count is returned.
        return new ItemData();
    }
    ItemData[] GetItemData(string rewards)
    {

        // Entries are separated by ';' and fields by ','. Each entry needs at least four fields:
        // career (enum name or number), item id, count, and a sell flag where "0" is false and
        // anything else true. Empty entries, such as one after a trailing ';', are skipped.
        string[] dataString = rewards.Split(';');
        List<ItemData> itemDatas = new List<ItemData>();
        try
        {
            foreach (string itemData in dataString)
            {
                if (!string.IsNullOrEmpty(itemData))
                {
                    string[] strArray = itemData.Split(',');

                    ItemData item;
                    item.career = (Career_Type)Enum.Parse(typeof(Career_Type), strArray[(0)]);
                    item.itemID = int.Parse(strArray[1]);
                    item.count = strArray[(2)];
                    item.canSell = bool.Parse(strArray[3] == "0" ? "false" : "true");
                    itemDatas.Add(item);
                }
            }
        }catch (Exception ex)
        {
            Debug.Log(ex.Message +"\t\tfield:rewards is wrong in functionOpen.xlsx!!!");
        }


        return itemDatas.ToArray();
    }


    private void OnClickGet(GameObject obj)
    {
        // The response comes back through the FunctionOpen_Get event, which redraws this cell.
        if (msg.state == FunctionOpen_State.Has_Open)
        {
            ProtoMessage.FunctionOpenGetRequest request = new ProtoMessage.FunctionOpenGetRequest();
            request.modelId = msg.modelId;
            TCPConnection.Instance.Send(ProtoMessage.MID.FunctionOpenGetReq, request);
        }
    }

}
