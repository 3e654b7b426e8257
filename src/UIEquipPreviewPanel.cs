/*
 * Shows another player's profile and worn equipment. OnLoaded caches child widgets by name. OnShow
 * fills name, level, fight and career icon, shows a cached or newly built character model, clears
 * the equipment grid and sends an equipment view request for the player ID. The reply arrives
 * through the Equip_Preview game event, which is subscribed only while the panel is enabled;
 * UpdateShow then fills each grid slot whose child name matches an equipment position type.
 * Clicking a filled slot finds the matching entry again by that name and opens the equipment tips
 * panel.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using System.Collections.Generic;
using ProtoMessage;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Resources;
using Game;

public class UIEquipPreviewPanel : UIFrameWork.UIBase
{
    /// <summary>
    /// Built models keyed by "character mesh-weapon mesh". Models are hidden rather than destroyed,
    /// so showing the same look again reuses them.
    /// </summary>
    private Dictionary<string, GameObject> modelDic = new Dictionary<string, GameObject>();
    private Text name;
    private Text level;
    private Text fight;
    private Image job;
    private Transform grid;
    private GameObject close;
    /// <summary>
    /// Career icons, searched by sprite name in GetSprite.
    /// </summary>
    public Sprite[] icons;
    private PersonPanelInfo info;
    private long playerId;
    private Transform modelPoint;
    /// <summary>
    /// Degrees of Y rotation per unit of horizontal drag delta.
    /// </summary>
    public float rotateSpeed = 1f;
    private GameObject currentModel;
    private GameObject playerRaw;
    private List<Equipment> listData;

    public override void OnLoaded()
    {
        base.OnLoaded();

        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        level = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
        fight = UITools.RecursionSearch(transform, "Fight").GetComponent<Text>();
        job = UITools.RecursionSearch(transform, "Job").GetComponent<Image>();
        grid = UITools.RecursionSearch(transform, "Grid");
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        playerRaw = UITools.RecursionSearch(transform, "PlayerRaw").gameObject;
        modelPoint = UITools.RecursionSearch(transform, "ModelPoint");
    }

    public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);

        info = _args[0] as PersonPanelInfo;
        // The second argument is parsed from its string form, so any value whose ToString is a
        // number works.
        playerId = long.Parse(_args[1].ToString());

        name.text = info.playerName;
        fight.text = Helper.GetLanguage(10010500) + "：" + info.fight;
        level.text = info.level + Helper.GetLanguage(50020002);
        //职业
        job.sprite = GetSprite(GameDefine.GetCareerVerIconName((Career_Type)info.job));
        //模型
        SetModel();
        EquipmentViewRequest msg = new EquipmentViewRequest();
        msg.playerId = playerId;
        // Old slots are cleared before sending, so a previous player's gear is not shown while the
        // reply is pending.
        ResetGrid();
        SingleInstance<TCPConnection>.Instance.Send(MID.EquipmentViewReq, msg);
    }

    private void ResetGrid()
    {
        if (listData != null)
        {
            listData.Clear();
        }
        foreach (Transform trans in grid)
        {
            trans.Find("Frame").gameObject.SetActive(false);
            trans.Find("Icon").gameObject.SetActive(false);
            trans.Find("TextLevel").GetComponent<Text>().text = string.Empty;
        }
    }

    void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps responses from updating a hidden panel.
        SingleInstance<GameEventManager>.Instance.AddEvent<EquipmentViewResponse>(GameEventEnum.Equip_Preview, UpdateShow);
    }

    void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<EquipmentViewResponse>(GameEventEnum.Equip_Preview, UpdateShow);
    }

    void Start()
    {
        UIEventListener.Get(close).OnClick = (go) =>
        {
            HideSelf();
        };

        UIEventDragListener.Get(playerRaw)._OnDrag = OnDragPlayer;
    }

    void OnDragPlayer(GameObject arg1, Vector2 arg2)
    {
        if (currentModel == null)
        {
            return;
        }
        // e.g. a drag delta of 10 on x at speed 1 rotates the model by -10 degrees around the Y
        // axis.
        currentModel.transform.Rotate(Vector3.up, -arg2.x * rotateSpeed);
    }

    void UpdateShow(EquipmentViewResponse msg)
    {
        listData = msg.equipment;
        // Clears every slot, including its click handler, so slots missing from this reply stay
        // empty and unclickable.
        ResetEmpty();
        foreach (Equipment item in msg.equipment)
        {
            string pos = item.equipPosType.ToString();
            // Grid children must be named exactly as the position enum value's ToString.
            Transform tran = grid.Find(pos);
            Image frame = tran.Find("Frame").GetComponent<Image>();
            Image icon = tran.Find("Icon").GetComponent<Image>();
            Text level = tran.Find("TextLevel").GetComponent<Text>();

            GoodsDef goodsDef = GetItem(item.modelId);
            if (goodsDef == null)
            {
                // An unknown model ID ends the whole update, so later entries in the reply are not
                // shown.
                return;
            }

            // The level text stays empty at intensify level 0.
            if (item.equipmentAttr.intensifyLevel > 0)
            {
                level.text = "+" + item.equipmentAttr.intensifyLevel;
            }

            // Frame and icon become visible only after their sprites finish loading.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (Sprite _sprite) => {
                frame.gameObject.SetActive(true);
                frame.sprite = _sprite;
            }, true);

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, (Sprite _sprite) => {
                icon.gameObject.SetActive(true);
                icon.sprite = _sprite;
            }, true);

            UIEventListener.Get(tran.gameObject).OnClick = OnClickEquip;
        }
    }

    void OnClickEquip(GameObject obj)
    {
        Equipment data = GetEquipment(obj.name);
        if (data != null)
        {
            UIFrameWork.UIManager.Instance.ShowUI("ui_equip_tips2_panel", new object[] { 2, Item.GetItemByEquipment(data) });
        }
    }

    /// <summary>
    /// Linear search of the last reply; returns null when no entry has this slot's name.
    /// </summary>
    Equipment GetEquipment(string objName)
    {
        foreach (Equipment item in listData)
        {
            if (item.equipPosType.ToString() == objName)
            {
                return item;
            }
        }
        return null;
    }

    void ResetEmpty()
    {
        foreach (Transform trans in grid)
        {
            trans.Find("Frame").gameObject.SetActive(false);
            trans.Find("Icon").gameObject.SetActive(false);
            trans.Find("TextLevel").GetComponent<Text>().text = string.Empty;
            UIEventListener.Get(trans.gameObject).OnClick = null;
        }
    }

    GoodsDef GetItem(long id)
    {
        GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID((int)id);
        if (goodsDef == null)
        {
            Debug.Log("equipID:" + id + "not existance!!!!");
            return null;
        }
        return goodsDef;
    }

    void SetModel()
    {
        string character = GameDefine.GetCharacterMeshName((Career_Type)info.job, (Sex_Type)info.sex, info.fashionId);
        string weapon = GameDefine.GetWeaponMeshName((Career_Type)info.job, (Sex_Type)info.sex, info.WeaponId);
        string keyName = character + "-" + weapon;
        // The old model is hidden first, so only one model is visible after the switch.
        if (currentModel != null)
        {
            currentModel.SetActive(false);
        }
        if (modelDic.ContainsKey(keyName))
        {
            currentModel = modelDic[keyName];
            // Clears rotation left over from earlier drags.
            currentModel.transform.localRotation = Quaternion.identity;
            currentModel.SetActive(true);
        }
        else
        {
            // The model is built asynchronously, so currentModel and the cache change only when
            // the callback runs.
            GameDefine.GetCharacterMesh((Career_Type)info.job, (Sex_Type)info.sex, info.weaponUpLevel, info.IntensifyAwaken, LayerMask.NameToLayer("otherplayer"), info.fashionId, info.WeaponId, info.wingId, (GameObject go) => {
                modelDic.Add(keyName, go);
                // Parented under the model point so it appears in the player view.
                UITools.AddChild(go, modelPoint, true);
                UITools.AddModelShaderAdapter(go);
                currentModel = go;
                currentModel.SetActive(true);
            });
        }
    }

    Sprite GetSprite(string iconName)
    {
        foreach (Sprite item in icons)
        {
            if (item.name == iconName)
            {
                return item;
            }
        }
        // Returns null when no icon has this name.
        return null;
    }
}
