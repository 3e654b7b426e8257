/*
 * Drives a pet star-upgrade panel that shows the selected pet's quality, 3D model, star stage,
 * upgrade cost and five attribute rows, and sends the upgrade request. OnEnable subscribes to the
 * select and star-up events and clears the view with OnRef(null). A Pet_SelectPet event then
 * passes a PetInfo into OnRef, which stores it in petInfo and rebuilds every display from the
 * star-up table. The star-up button reads the same table entry and checks the bag against the cost
 * before sending. A Pet_StarUp response writes the new starUpModelId into petInfo and runs OnRef
 * again.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Game;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

public class PetStarPanel : MonoBehaviour
{
    [SerializeField] private Image mQua;
    [SerializeField] private Text mPetName;
    [SerializeField] private Image mJinJie;
    [SerializeField] private Text mFightTxt;
    [SerializeField] private Image mItemBorder;
    [SerializeField] private Image mItemIcon;
    [SerializeField] private Text mItemNum;
    [SerializeField] private Button mBtnStarUp;

    public Transform mCameraPos;
    /// <summary>
    /// Model currently placed under modelPos. It is kept between refreshes, so OnRef only swaps it
    /// when the def's model name changes.
    /// </summary>
    private GameObject petModel;
    public GameObject modelPos;
    public List<GameObject> mAttrList = new List<GameObject>();
    public PetInfo petInfo;
    public GameObject petListGo;
    /// <summary>
    /// Indexed by star level minus one in RefreshJieShi, so it needs at least as many entries as
    /// the highest level passed in.
    /// </summary>
    public List<Sprite> mJieDuan = new List<Sprite>();
    /// <summary>
    /// Jade sprites: index 0 is used for levels 1 to 5, and index 1 from level 6 upward.
    /// </summary>
    public Sprite[] mSpriteAry;
    public List<Image> mJadeList = new List<Image>();

    public void InitUI()
    {
        // Each call adds another listener, so InitUI must run only once, as Awake does; otherwise
        // one click would send duplicate requests.
        mBtnStarUp.onClick.AddListener(() => { OnClickBtnStarUp(mBtnStarUp); });
    }

    private void Awake()
    {
        InitUI();
    }

    private void OnDestroy()
    {
    }

    private void OnEnable()
    {
        // These pair with the removals in OnDisable, so handlers do not pile up across enable
        // cycles and a hidden panel receives no events.
        GameEventManager.instance.AddEvent<PetStarUpResponse>(GameEventEnum.Pet_StarUp, OnUpPetStar);
        GameEventManager.instance.AddEvent<PetInfo>(GameEventEnum.Pet_SelectPet, OnRef);
        petListGo.gameObject.SetActive(true);
        OnRef(null);
    }

    private void OnDisable()
    {
        GameEventManager.instance.RemoveEvent<PetStarUpResponse>(GameEventEnum.Pet_StarUp, OnUpPetStar);
        GameEventManager.instance.RemoveEvent<PetInfo>(GameEventEnum.Pet_SelectPet, OnRef);
    }

    // 宠物升星
    private void OnUpPetStar(PetStarUpResponse response)
    {
        // Responses are ignored while the panel is hidden. With no pet selected, the handler only
        // clears the view.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        if (petInfo == null)
        {
            OnRef(null);
            return;
        }

        GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010415));
        // The response's modelId becomes the pet's star-up key, so the OnRef below looks up the
        // next star entry and the display advances.
        petInfo.starUpModelId = response.modelId;
        OnRef(petInfo);
    }

    /// <summary>
    /// The pet is keyed into the star-up table by modelId plus starUpModelId. A starUpModelId of 0
    /// means the pet has no star yet.
    /// </summary>
    public void OnRef(PetInfo petInfo)
    {
        // A null pet clears every display and the stored petInfo, then returns.
        if (petInfo == null)
        {
            this.petInfo = null;
            mQua.gameObject.SetActive(false);
            RefreshJieShi(0);
            mFightTxt.text = string.Empty;
            for (int i = 0; i < mAttrList.Count; i++)
            {
                mAttrList[i].gameObject.SetActive(false);
            }

            mItemIcon.gameObject.SetActive(false);
            mItemNum.text = string.Empty;
            return;
        }

        mItemIcon.gameObject.SetActive(true);
        mQua.gameObject.SetActive(true);
        for (int i = 0; i < mAttrList.Count; i++)
        {
            mAttrList[i].gameObject.SetActive(true);
        }

        this.petInfo = petInfo;
        mPetName.text = petInfo.name;
        PetDef petDef = PetDefManager.Instance.GetDataByID(petInfo.modelId);
        // 品质
        ResourceManager.Instance.LoadSpriteAsset(PetManager.Instance.GetPetQualityImage(petDef.m_quality),
            (Sprite _sprite) => { mQua.sprite = _sprite; });
        // Reuses the shown model when its name matches m_modeName. Otherwise the old model is
        // handed back through RecoverPet before a new one is fetched, so selecting the same pet
        // again does not reload it.
        if (petModel == null || petModel.name != petDef.m_modeName)
        {
            if (petModel != null)
            {
                PetAPI.Instance.RecoverPet(petModel);
                petModel = null;
            }

            petModel = PetAPI.Instance.GetPet(petDef.m_modeName);
            Transform naming = petModel.transform.Find(petDef.m_followSelfModeName);
            if (naming != null)
            {
                naming.gameObject.SetActive(false);
            }

            // Puts the model on the UI model layer before parenting it under modelPos, then resets
            // modelPos to the manager's preset pose.
            Helper.ChangeRenderLayer(petModel.transform, GameDefine.LayerDefine.UIModelLayer);
            petModel.SetActive(true);
            Helper.AddChild(modelPos.transform, petModel.transform);
            modelPos.transform.localPosition = PetManager.Instance.Vector3_Position_Model;
            modelPos.transform.localEulerAngles = PetManager.Instance.Vector3_Rotation_Model;
        }

        //星级
        int curStarLv = 0;
        Pet_star_upDef petInfoDef;
        int oldId = petInfo.modelId;
        Pet_star_upDef starZeroDef = null;
        // At starUpModelId 0 the cost comes from the level-0 entry returned by GetPetInfoStar. In
        // that case curStarLv is forced to 0, whatever m_star the looked-up def holds.
        if (petInfo.starUpModelId == 0)
        {
            starZeroDef = Pet_star_upDefManager.instance.GetPetInfoStar(petInfo.modelId, 0);
        }

        petInfoDef = Pet_star_upDefManager.instance.GetPetInfo(petInfo.modelId, petInfo.starUpModelId);
        curStarLv = petInfoDef.m_star;
        if (petInfo.starUpModelId == 0)
        {
            curStarLv = 0;
        }

        string[] cost = null;
        if (starZeroDef != null)
        {
            // m_costs is read as "itemId,count": "2001,5" costs five of item 2001. A string
            // without a comma throws at cost[1].
            cost = starZeroDef.m_costs.Split(',');
        }
        else
        {
            cost = petInfoDef.m_costs.Split(',');
        }

        int costId = Convert.ToInt32(cost[0]);
        int costNum = Convert.ToInt32(cost[1]);
        int numInBag = ItemBagPack.instance.GetItemNumber(costId, Bag_Type.Bag);
        GoodsDef dataByID = GoodsDefManager.instance.GetDataByID(costId);
        string icon = dataByID.m_icon;
        ResourceManager.Instance.LoadSpriteAsset(icon, x => { mItemIcon.sprite = x; });
        ResourceManager.Instance.LoadSpriteAsset(
            ItemBagPack.GetItemQualityRes(dataByID.m_quality), _sprite => { mItemBorder.sprite = _sprite; });
        // The item id is stored in the border's name so that OnClickTips can parse it back on tap.
        mItemBorder.name = dataByID.m_id.ToString();
        UIEventListener.Get(mItemBorder.gameObject).OnClick = OnClickTips;
        if (numInBag >= costNum)
        {
            mItemNum.color = Color.green;
        }
        else
        {
            mItemNum.color = Color.red;
        }

        // An entry with no next id replaces the count with a localized text and forces green,
        // overriding the colour chosen above.
        if (petInfoDef.m_next_id == 0)
        {
            mItemNum.text = Helper.GetLanguage(50010416);
            mItemNum.color = Color.green;
        }
        else
        {
            mItemNum.text = numInBag + "/" + costNum;
        }

        int fightValue = PetManager.Instance.GetPetAttrTypeValue(petInfo.petId, AttributeType.FIGHT);
        mFightTxt.text = fightValue.ToString();

        RefreshJieShi(curStarLv);

        // 当前数值
        float factor = 100;
        float baseValue = 0f;

        float cur_hp = baseValue + petInfoDef.m_hp / factor;
        float cur_action = baseValue + petInfoDef.m_phy_attack / factor;
        float cur_magic = baseValue + petInfoDef.m_magic_attack / factor;
        float cur_phy = baseValue + petInfoDef.m_phy_defence / factor;
        float cur_mag_def = baseValue + petInfoDef.m_magic_defence / factor;
        // 下一等级数值
        float hp2 = 0;
        float action2 = 0;
        float magic2 = 0;
        float phy2 = 0;
        float magic_def2 = 0;
        // There are three layouts. At star 0 each row shows 0 against this entry's values. At the
        // last entry (m_next_id 0), rows show current values and a max marker. Otherwise current
        // values are compared with the entry named by m_next_id. Rows 0 to 4 need mAttrList to
        // hold at least five items.
        if (curStarLv == 0)
        {
            RefreshAttr(0, Helper.GetLanguage(10010411) + ": ", 0, cur_hp, false);
            RefreshAttr(1, Helper.GetLanguage(10011102) + ": ", 0, cur_action, false);
            RefreshAttr(2, Helper.GetLanguage(10011103) + ": ", 0, cur_magic, false);
            RefreshAttr(3, Helper.GetLanguage(10011104) + ": ", 0, cur_phy, false);
            RefreshAttr(4, Helper.GetLanguage(10011105) + ": ", 0, cur_mag_def, false);
        }
        else if (petInfoDef.m_next_id == 0)
        {
            RefreshAttr(0, Helper.GetLanguage(10010411) + ": ", cur_hp, hp2, true);
            RefreshAttr(1, Helper.GetLanguage(10011102) + ": ", cur_action, action2, true);
            RefreshAttr(2, Helper.GetLanguage(10011103) + ": ", cur_magic, magic2, true);
            RefreshAttr(3, Helper.GetLanguage(10011104) + ": ", cur_phy, phy2, true);
            RefreshAttr(4, Helper.GetLanguage(10011105) + ": ", cur_mag_def, magic_def2, true);
        }
        else
        {
            Pet_star_upDef nextPetInfoDef = Pet_star_upDefManager.instance.GetDataByID(petInfoDef.m_next_id);
            hp2 = nextPetInfoDef.m_hp / factor;
            action2 = nextPetInfoDef.m_phy_attack / factor;
            magic2 = nextPetInfoDef.m_magic_attack / factor;
            phy2 = nextPetInfoDef.m_phy_defence / factor;
            magic_def2 = nextPetInfoDef.m_magic_defence / factor;
            RefreshAttr(0, Helper.GetLanguage(10010411) + ": ", cur_hp, hp2, false);
            RefreshAttr(1, Helper.GetLanguage(10011102) + ": ", cur_action, action2, false);
            RefreshAttr(2, Helper.GetLanguage(10011103) + ": ", cur_magic, magic2, false);
            RefreshAttr(3, Helper.GetLanguage(10011104) + ": ", cur_phy, phy2, false);
            RefreshAttr(4, Helper.GetLanguage(10011105) + ": ", cur_mag_def, magic_def2, false);
        }
    }

    private void OnClickTips(GameObject obj)
    {
        // Parses the item id that OnRef wrote into the border's name.
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }

    // 阶段显示
    public void RefreshJieShi(int starUP)
    {
        // The stage image and every jade are hidden first, so level 0 leaves them all hidden.
        // Levels 1 to 5 light the first starUP jades with mSpriteAry[0]. From level 6 the count
        // restarts with mSpriteAry[1]: level 6 lights one jade and level 8 lights three. Every
        // jade gets the sprite, even when hidden.
        mJinJie.gameObject.SetActive(false);
        for (int i = 0; i < mJadeList.Count; i++)
        {
            mJadeList[i].gameObject.SetActive(false);
        }

        if (starUP == 0)
        {
            return;
        }

        mJinJie.gameObject.SetActive(true);
        mJinJie.sprite = mJieDuan[starUP - 1];

        Sprite light = null;
        if (starUP >= 6)
        {
            light = mSpriteAry[1];
            starUP = starUP - 6;
        }
        else
        {
            light = mSpriteAry[0];
            starUP--;
        }

        for (int i = 0; i < mJadeList.Count; i++)
        {
            if (i <= starUP)
            {
                mJadeList[i].gameObject.SetActive(true);
            }
            else
            {
                mJadeList[i].gameObject.SetActive(false);
            }

            mJadeList[i].sprite = light;
        }
    }

    // 显示属性值
    public void RefreshAttr(int index, string attrName, float value, float nextValue, bool isMax)
    {
        // Fills the row through its children named Origin, Up, ArrowImgUp and ArrowImgDown, which
        // must all exist. The up arrow shows when nextValue is not below value, so equal values
        // count as up. isMax replaces the Up text with a localized string and hides both arrows.
        Transform parent = mAttrList[index].transform;
        Text attrV = parent.Find("Origin").GetComponent<Text>();
        Text attrNV = parent.Find("Up").GetComponent<Text>();
        Transform imgUp = parent.Find("ArrowImgUp");
        Transform imgDown = parent.Find("ArrowImgDown");
        imgUp.gameObject.SetActive(false);
        imgDown.gameObject.SetActive(false);
        if (nextValue >= value)
        {
            imgUp.gameObject.SetActive(true);
        }
        else
        {
            imgDown.gameObject.SetActive(true);
        }

        // Values arrive as fractions and are shown times 100: 0.125 becomes 12.50% under a culture
        // with two decimal digits.
        attrV.text = attrName + string.Format("{0:F}", value * 100) + "%";
        attrNV.text = string.Format("{0:F}", nextValue * 100) + "%";
        if (isMax)
        {
            attrNV.text = Helper.GetLanguage(50010271);
            imgUp.gameObject.SetActive(false);
            imgDown.gameObject.SetActive(false);
        }
    }

    private void OnClickBtnStarUp(Button go)
    {
        if (petInfo == null)
        {
            Debug.Log("请先选择升星宠物");
            return;
        }

        int oldId = petInfo.modelId;
        Pet_star_upDef petInfoDef = Pet_star_upDefManager.instance.GetPetInfo(petInfo.modelId, petInfo.starUpModelId);
        // As in OnRef, starUpModelId 0 selects the level-0 entry. Here it replaces the whole def,
        // so that entry's m_next_id and m_costs decide the request.
        if (petInfo.starUpModelId == 0)
        {
            petInfoDef = Pet_star_upDefManager.instance.GetPetInfoStar(petInfo.modelId, 0);
        }

        if (petInfoDef == null)
        {
            return;
        }

        if (petInfoDef.m_next_id == 0)
        {
            GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010416));
            return;
        }

        string[] cost = petInfoDef.m_costs.Split(',');
        int costId = Convert.ToInt32(cost[0]);
        int costNum = Convert.ToInt32(cost[1]);
        int numInBag = ItemBagPack.instance.GetItemNumber(costId, Bag_Type.Bag);
        // The bag check is local. The panel changes nothing here and redraws only when a
        // Pet_StarUp event reaches OnUpPetStar.
        if (numInBag >= costNum)
        {
            // 请求升星
            PetStarUpRequest request = new PetStarUpRequest();
            request.modelId = petInfo.modelId;
            request.id = petInfo.petId;
            TCPConnection.Instance.Send(MID.PetStarUpReq, request);
        }
        else
        {
            GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010417));
        }
    }
}
