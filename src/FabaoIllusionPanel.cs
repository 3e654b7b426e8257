/*
 * Shows the transformation browser: a list of rows on the left and the selected entry's model,
 * attributes, cost and buttons on the right. OnEnable subscribes to activation and put responses
 * and rebuilds the list. The rebuild turns the first row's toggle on, and that row's listener
 * calls RefreshRightInfo, which caches the selection in pod plus the cost item and needed count.
 * The activate and put buttons read that cache to send requests, and the responses come back
 * through the subscribed handlers. The property button opens a panel that sums the attributes of
 * every activated transformation.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UIFrameWork;
using Util;
using Util.Resources;
using Game;
using DG.Tweening;
using ProtoBuf;
using ProtoMessage;

public class FabaoIllusionPanel : UIBase
{
    //-----------------------------左侧
    private FabaoIllusionPanelPOD pod;
    /// <summary>
    /// Set in Awake so rows can reach the panel without a reference; it holds the last panel to
    /// awake.
    /// </summary>
    public static FabaoIllusionPanel fb = null;
    /// <summary>
    /// Cost item id cached by RefreshRightInfo; the activate button checks the bag against it and
    /// sends it in the request.
    /// </summary>
    private int itemId;
    public GameObject modelPos;
    /// <summary>
    /// Current instantiated model; its name equals the loaded mesh name, so RefreshModel can skip
    /// reloading the same model.
    /// </summary>
    private GameObject fabaoModel;
    [SerializeField]
    GameObject mContent;
    [SerializeField]
    FaBaoIllusionRow mFaBaoRow;
    //--------------------------- 右侧
    [SerializeField]
    Image mImageName;
    [SerializeField]
    Text mTitle;
    [SerializeField]
    Button mItem;
    [SerializeField]
    Image mItemIcon;
    [SerializeField]
    Text mItemNum;
    [SerializeField]
    GameObject mRawImage;
    [SerializeField]
    Button mBtnIllusionUp;
    [SerializeField]
    Button mBtnIllusionDown;
    [SerializeField]
    Button mBtnActive;
    [SerializeField]
    Image mBgProgress;
    [SerializeField]
    Image mExpProgress;
    [SerializeField]
    List<GameObject> mPropertyList;
    [SerializeField]
    Button mBtnProperty;
    [SerializeField]
    Image mAttrTips;
    [SerializeField]
    GameObject mAttrTipsContent;
    /// <summary>
    /// Needed cost count cached by RefreshRightInfo; the default 3 only applies before any
    /// selection.
    /// </summary>
    int needNum = 3;
    /// <summary>
    /// When false, RefreshLeftItem keeps the current toggle instead of forcing the first row on;
    /// OnActiveFaBao clears it for one rebuild.
    /// </summary>
    bool isSelect = true;
    void Awake()
    {
        InitUI();
        // Rows call RefreshRightInfo through this static, so it must be set before any row toggle
        // turns on.
        fb = this;
        mBtnIllusionUp.gameObject.SetActive(false);
        mBtnIllusionDown.gameObject.SetActive(false);
        mAttrTips.gameObject.SetActive(false);
        
        // Tweaks the camera above the model anchor; nothing happens if there is none.
        Camera cc = modelPos.GetComponentInParent<Camera>();
        if (cc)
        {
            cc.useOcclusionCulling = false;
            cc.allowMSAA = false;
            cc.allowDynamicResolution = false;
        }

    }
    void OnEnable()
    {
        mAttrTips.gameObject.SetActive(false);
        // Every AddEvent here has a matching RemoveEvent in OnDisable, so the handlers are
        // registered only while the panel is enabled.
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<FaBaoTransformOpenResponse>(GameEventEnum.FaBaoTransformActive, OnActiveFaBao);
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<FaBaoTransformPutResponse>(GameEventEnum.FaBaoTransformChange, OnUpAndDecorate);
        // The rebuild selects the first row when isSelect is true, so on every enable the right
        // side shows the first entry.
        RefreshLeftItem();
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.C_FaBaoTransform);
        Util.BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_FaBaoTransform);
    }

    void OnDisable()
    {
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<FaBaoTransformOpenResponse>(GameEventEnum.FaBaoTransformActive, OnActiveFaBao);
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<FaBaoTransformPutResponse>(GameEventEnum.FaBaoTransformChange, OnUpAndDecorate);
    }

    private void OnActiveFaBao(FaBaoTransformOpenResponse p)
    {
        // Only a response for the entry now shown changes the view; others are ignored.
        if (pod.transformId == p.itemModelId)
        {
            pod.isActivity = true;
            // With isSelect false the list rebuild updates the rows' red points without jumping
            // back to the first row; the flag is restored right after.
            isSelect = false;
            RefreshLeftItem();
            RefreshRightInfo(pod);
            isSelect = true;
        }

    }
    private void OnUpAndDecorate(FaBaoTransformPutResponse p2)
    {
        // A put response for the shown entry only raises a floating tip; the buttons are not
        // refreshed here.
        if (p2.faBaoTransformPut != null && pod.transformId == p2.faBaoTransformPut.itemModelId)
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010270));
        }

    }
    //----右侧的刷新
    public void RefreshRightInfo(FabaoIllusionPanelPOD pod)
    {
        // Cached so OnClickBtnActive, SendFaboTransform and the response handlers know the current
        // selection.
        this.pod = pod;
        RefreshProperty(pod);
        RefreshModel(pod);
        mBtnActive.gameObject.SetActive(!pod.isActivity);
        FaBaoTransform fb = FaBaoManager.instance.GetFaBao(pod.transformId);
        // The put button appears only when the manager already has an entry for this
        // transformation.
        if(fb == null)
        {
            mBtnIllusionUp.gameObject.SetActive(false);
            mBtnIllusionDown.gameObject.SetActive(false);
        }
        else
        {
            mBtnIllusionUp.gameObject.SetActive(true);
        }
        mTitle.text = pod.def.m_name;
        int itemID = 0, needNum = 0;
        // Same "itemId,count" cost format that the row parses.
        string[] cost = pod.def.m_cost.Split(',');
        int.TryParse(cost[0], out itemID);
        int.TryParse(cost[1], out needNum);
        string iconName = string.Empty;
        GoodsDef goods = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(itemID);
        if (goods != null)
        {
            iconName = goods.m_icon;
        }
        ResourceManager.Instance.LoadSpriteAsset(iconName, (Sprite x) => { mItemIcon.sprite = x; }, true);
        // goods is read here without the null check used above, so the cost item must exist in the
        // goods table.
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goods.m_quality), (Sprite _sprite) =>
        {
            mItem.GetComponent<Image>().sprite = _sprite;
        },false);
        this.itemId = itemID;
        // The local needNum shadows the field, so the cached value must be written through this.
        this.needNum = needNum;
        int has = ItemBagPack.instance.GetItemNumber(itemID, Bag_Type.Bag);
        mItemNum.text = has + "/" + needNum;
        // Green when the bag covers the cost; for example 2/3 is red and 3/3 is green.
        mItemNum.color = has >= needNum ? Color.green : Color.red;
        mItemNum.gameObject.SetActive(!pod.isActivity);
        if (pod.isActivity)//已经激活
        {
            mExpProgress.fillAmount = 1;
            mItem.transform.Find("Image").gameObject.SetActive(false);
            mItem.gameObject.SetActive(false);
            mBgProgress.gameObject.SetActive(false);
        }
        else
        {
            // Fill is owned over needed, capped at 1; for example 1 owned of 3 needed gives 0.333,
            // and 5 of 3 gives 1.
            float f = (float)has / needNum;
            f = Math.Min(f,1);
            mExpProgress.fillAmount = f;
            mItem.transform.Find("Image").gameObject.SetActive(true);
            mItem.gameObject.SetActive(true);
            mBgProgress.gameObject.SetActive(true);
        }
        // The item id is stored in the object name because OnClickTips parses the name back into
        // the id for the tip.
        mItem.name = itemID.ToString();
        UIEventListener.Get(mItem.gameObject).OnClick = OnClickTips;//点击弹出Tips
    }
    //----刷新模型
    public void RefreshModel(FabaoIllusionPanelPOD pod)
    {
        Fa_bao_transformDef def = pod.def;
        string name = def.m_meshName;
        // The model is rebuilt only when the mesh name changes; reselecting the same mesh keeps
        // the current model and its rotation.
        if (fabaoModel == null || fabaoModel.name != name)
        {
            if (fabaoModel != null)
            {
                fabaoModel.SetActive(false);
                // Every child of the anchor is hidden before the old model is destroyed, so
                // nothing from an earlier load stays visible while the new one loads.
                for (int i = 0; i < modelPos.transform.childCount; i++)
                {
                    modelPos.transform.GetChild(i).gameObject.SetActive(false);
                }
            }

            GameObject.DestroyImmediate(fabaoModel);

            // Loading is asynchronous; everything below runs in the callback, and a null asset
            // only logs and leaves the anchor empty.
            ResourceManager.instance.LoadGameObject(name, (GameObject go) =>
            {
                if (go == null)
                {
                    Debug.Log(name + "资源不存在,请检查Pet配置");
                    return;
                }
                fabaoModel = GameObject.Instantiate(go);
                fabaoModel.name = name;
                
                var psyss = fabaoModel.GetComponentsInChildren<ParticleSystem>(true);
                foreach (var ps in psyss)
                {
                    var r = ps.GetComponent<Renderer>();
                    // Particle materials whose name contains the marker are swapped for
                    // materialAry[0], and a match skips the shader check for that system.
                    // materialAry and shaderAry must have an element 0 whenever such particles
                    // exist.
                    if (r.material.name.Contains("Glow_03_1"))
                    {
                        if (r.material.name == materialAry[0].name)
                        {
                            continue;
                        }
                        r.material = materialAry[0];
                    }
                     // Shaders whose name contains the marker are replaced by shaderAry[0] unless
                     // they already use it.
                     if (r.material.shader.name.Contains("Luffy/add"))
                    {
                        if (r.material.shader.name == shaderAry[0].name)
                        {
                            continue;
                        }
                        r.material.shader = shaderAry[0];
                        Debug.Log("切换shader"+r.gameObject.name);
                    }

                }
                // The whole hierarchy moves to the UI model layer so the panel's model camera can
                // render it.
                Helper.ChangeRenderLayer(fabaoModel.transform, GameDefine.LayerDefine.UIModelLayer);
                fabaoModel.SetActive(true);
               
                Helper.AddChild(modelPos.transform, fabaoModel.transform);
                // The anchor's position comes from the definition's m_uiModelPos, so each model
                // can be placed by its config.
                modelPos.transform.localPosition = UITools.Vector3Parse(def.m_uiModelPos);
                SkinnedMeshRenderer rend = fabaoModel.GetComponentInChildren<SkinnedMeshRenderer>(true);
                fabaoModel.transform.position = Vector3.zero;
                fabaoModel.transform.localPosition = Vector3.zero;
                // Shifting by the negative of the skinned mesh's local offset brings the mesh onto
                // the anchor; this needs a SkinnedMeshRenderer in the model.
                fabaoModel.transform.localPosition-=(rend.transform.localPosition);

                Animator ani = fabaoModel.GetComponent<Animator>();
                if (ani != null)
                {
                    // The Animator is turned off so it does not fight the tween on the root bone.
                    ani.enabled = false;
                }
                var dollSkinAni = fabaoModel.GetComponentInChildren<SkinnedMeshRenderer>();
                // The root bone turns 360 degrees every 7 seconds, looping forever at constant
                // speed.
                Tweener t = dollSkinAni.rootBone.DOLocalRotate(new Vector3(0, 360, 0), 7f, RotateMode.WorldAxisAdd).SetLoops(-1).SetEase(Ease.Linear);
            }, true);

        }
    }

    //----------------右侧的刷新完了

    //---------------------------左侧
    private void OnClickTips(GameObject obj)
    {
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }
    public void RefreshLeftItem()
    {
        List<Fa_bao_transformDef> list = Util.SingleInstance.SingleInstance<Fa_bao_transformDefManager>.instance.GetTransformItem();//列表
        int listCount = 0;
        // Counted before the loop, so clones made in the loop are not counted here.
        int contentCount = mContent.transform.childCount;
        // listCount starts at 0, so any non-empty list loops over list.Count rows, reusing
        // existing children and cloning the template for the rest. An empty list loops over the
        // existing children and hides each one.
        if (list.Count > listCount)
        {
            listCount = list.Count;
        }
        else
        {
            listCount = contentCount;
        }
        Fa_bao_transformDef shenqi = null;
        // The template stays hidden, and clones are activated only when they get data.
        mFaBaoRow.gameObject.SetActive(false);
        FaBaoIllusionRow crow = null;
        FaBaoIllusionRow crow2 = null;
        for (int i = 0; i < listCount; i++)
        {
            GameObject go = null;
            if (i < contentCount)
            {
                go = mContent.transform.GetChild(i).gameObject;
            }
            else
            {
                go = GameObject.Instantiate(mFaBaoRow.gameObject);
                go.transform.SetParent(mContent.transform);
                go.transform.localScale = Vector3.one;
            }
            if (i < list.Count)
            {
                shenqi = list[i];
                crow2 = go.GetComponent<FaBaoIllusionRow>();
                go.SetActive(true);
                crow2.Refresh(shenqi);
            }
            else
            {
                go.SetActive(false);
            }
            if (i == 0)
            {
                // crow keeps the row at index 0, or null if the list is empty, and becomes the
                // default selection.
                crow = crow2;
            }
        }
        if (crow != null && isSelect)
        {
            // All toggles are cleared first, so the next isOn = true always counts as a change and
            // the row's listener refreshes the right side.
            Toggle[] toggles = mContent.transform.GetComponentsInChildren<Toggle>(true);
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].isOn = false;
            }
            Toggle to = crow.GetComponent<Toggle>();
            to.isOn = true;
            to.OnPointerUp(new PointerEventData(EventSystem.current));
            // The group is told so that it treats the first row as its active toggle.
            to.group.NotifyToggleOn(to);
        }
    }
    //----------------右侧
    private void RefreshProperty(FabaoIllusionPanelPOD pod)
    {
        Fa_bao_transformDef def = Util.SingleInstance.SingleInstance<Fa_bao_transformDefManager>.instance.GetDataByID(pod.transformId);
        // Attribute names come from language keys at this base plus the attribute id; for example
        // id 3 reads key 10010003.
        int attributeStartId = 10010000;
        string[] attrArry;
        // m_transform_ability is a comma list of "id_value" pairs; for example "1_50,3_20" fills
        // two property slots.
        attrArry = def.m_transform_ability.Split(',');
        // Slots with no matching pair are hidden, and extra pairs beyond the slot count are not
        // shown.
        for (int count = mPropertyList.Count, i = 0; i < count; i++)
        {
            if (i >= attrArry.Length)
            {
                mPropertyList[i].gameObject.SetActive(false);
            }
            else
            {
                string[] s = attrArry[i].Split('_');
                int attrId = 0;
                int attrValue = 0;
                if (s.Length >= 2)
                {
                    int.TryParse(s[0], out attrId);
                    int.TryParse(s[1], out attrValue);

                    string str = Helper.GetLanguage(attributeStartId + attrId);
                    // Once active, the value shows as current with the next column hidden (isMax).
                    // Before that, current is 0 and the value shows as the upcoming gain.
                    if (pod.isActivity)
                    {
                        RefreshAttr(i, str, attrValue, 0, true, attrId);
                    }
                    else
                    {
                        RefreshAttr(i, str, 0, attrValue, false, attrId);
                    }
                }
                else
                {
                    mPropertyList[i].gameObject.SetActive(false);
                }
            }

        }
    }
    private void RefreshAttr(int index, string attrName, float value, float nextValue, bool isMax, int attrId)
    {
        Transform attr = mPropertyList[index].transform;
        mPropertyList[index].gameObject.SetActive(true);
        Text cur = attr.Find("curText").GetComponent<Text>();
        Text next = attr.Find("upText").GetComponent<Text>();
        Transform picAttr = attr.Find("arrow");
        Transform up = attr.Find("arrow2");
        Transform down = attr.Find("arrow2");
        up.gameObject.SetActive(false);
        down.gameObject.SetActive(false);
        // Equal values count as an increase, so 0 to 0 still shows the upward arrow.
        if (nextValue >= value)
        {
            up.gameObject.SetActive(true);
        }
        else
        {
            down.gameObject.SetActive(true);
        }
        // Values are cut to int before formatting, so fractional values are dropped.
        string curValue = GameDefine.GetShowAttrStr(attrId, (int)value);
        string upValue = GameDefine.GetShowAttrStr(attrId, (int)nextValue);
        cur.text = attrName + "+" + curValue;
        next.text = upValue;
        next.gameObject.SetActive(true);
        picAttr.gameObject.SetActive(true);
        // At max, the next text, arrows and link icon are hidden, leaving only the current value.
        if (isMax)//到顶级    
        {
            next.text = Helper.GetLanguage(50010271);
            up.gameObject.SetActive(false);
            down.gameObject.SetActive(false);
            next.gameObject.SetActive(false);
            picAttr.gameObject.SetActive(false);
        }
    }
    //---------右下角
    private void OnClickItem(Button go)
    {
    }

    private void OnClickBtnActive(Button go)
    {
        if (pod == null)
        {
            Debug.Log("先选择一个法宝");
            return;
        }

        // Already-active entries are rejected locally before any request is sent.
        if (pod.isActivity)
        {
            Debug.Log("已经激活");
            return;
        }
        int hasNum = ItemBagPack.instance.GetItemNumber(itemId, Bag_Type.Bag);
        // The bag count is compared with the needed count cached by RefreshRightInfo; too few
        // items raises a floating tip instead.
        if (hasNum >= needNum)
        {
            FaBaoTransformOpenRequest request = new FaBaoTransformOpenRequest();
            // The request carries the cost item id cached from m_cost. OnActiveFaBao matches the
            // response's itemModelId against pod.transformId.
            request.itemModelId = itemId;
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.FaBaoTransformOpenReq, request);
        }
        else
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010115));
        }

    }
    /// <summary>
    /// Both buttons send the same put request; what it does is decided by the response.
    /// </summary>
    private void OnClickBtnIllusionUp(Button go)//装备和脱下
    {
        SendFaboTransform();
    }
    private void OnClickBtnIllusionDown(Button go)
    {
        SendFaboTransform();
    }
    /// <summary>
    /// 收回法宝
    /// </summary>
    public void SendFaboTransform()
    {
        Debug.Log("收回法宝");
        if (pod == null)
        {
            return;
        }
        FaBaoTransformPutRequest request = new FaBaoTransformPutRequest();
        // The request carries the transformation id, and OnUpAndDecorate matches the response
        // against it.
        request.itemModelId = pod.transformId;
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.FaBaoTransformPutReq, request);

    }

    private void OnClickBtnProperty(Button go)//点开属性
    {
        Debug.Log("打开");
        mAttrTips.gameObject.SetActive(true);
        Dictionary<int, Fa_bao_transformDef> dic = Util.SingleInstance.SingleInstance<Fa_bao_transformDefManager>.instance.data;
        StringBuilder sb = new StringBuilder();
        Dictionary<int, int> attrDic = new Dictionary<int, int>();
        // Only activated transformations add to the totals.
        foreach (KeyValuePair<int, Fa_bao_transformDef> kvp in dic)
        {
            bool isActivity = FaBaoManager.instance.IsTransformActivity(kvp.Value.m_id);
            if (isActivity)
            {
                string transform_ability = kvp.Value.m_transform_ability;
                sb.AppendLine(transform_ability);

                string[] attrArry = transform_ability.Split(',');
                for (int i = 0; i < attrArry.Length; i++)
                {
                    string[] s = attrArry[i].Split('_');
                    int attrId = 0;
                    int attrValue = 0;
                    if (s.Length >= 2)
                    {
                        int.TryParse(s[0], out attrId);
                        int.TryParse(s[1], out attrValue);
                        // Values for the same attribute id are added together; for example active
                        // entries "1_50" and "1_20,2_10" give attribute 1 = 70 and attribute 2 =
                        // 10.
                        if (attrDic.ContainsKey(attrId))
                        {
                            attrDic[attrId] += attrValue;
                        }
                        else
                        {
                            attrDic[attrId] = attrValue;
                        }
                    }
                }
            }
        }
        List<AttrData> list = new List<AttrData>();
        foreach (KeyValuePair<int, int> kv in attrDic)
        {
            list.Add(new AttrData { id = kv.Key, value = kv.Value });
        }
        int childCount = mAttrTipsContent.transform.childCount;
        int listCount = attrDic.Count;
        // The loop runs over whichever is larger, existing rows or totals, so extra rows get
        // hidden and missing ones get created.
        int maxCount = childCount >= listCount ? childCount : listCount;

        const int attributeStartId = 10010000;
        for (int i = 0; i < maxCount; i++)
        {
            GameObject attrObj = null;
            if (i >= mAttrTipsContent.transform.childCount)
            {
                // New rows are cloned from the first child, so mAttrTipsContent must keep at least
                // one child as a template.
                Transform sturcTs = mAttrTipsContent.transform.GetChild(0);
                attrObj = GameObject.Instantiate(sturcTs.gameObject);
                attrObj.transform.SetParent(mAttrTipsContent.transform);
                attrObj.transform.localPosition = Vector3.zero;
                attrObj.transform.position = Vector3.zero;
                attrObj.transform.localScale = Vector3.one;

            }
            else
            {
                attrObj = mAttrTipsContent.transform.GetChild(i).gameObject;
            }
            // Rows past the totals are hidden, not destroyed, so later openings can reuse them.
            if (i < list.Count)
            {
                TextAttributeValue proper = attrObj.GetComponent<TextAttributeValue>();
                attrObj.gameObject.SetActive(true);
                int attrId = list[i].id;
                int attrValue = list[i].value;
                string str = Helper.GetLanguage(attributeStartId + attrId);
                proper.UpdateUI(0, str, "+" + GameDefine.GetShowAttrStr(attrId, attrValue));
            }
            else
            {
                attrObj.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Called once from Awake; each listener passes its own button to the handler.
    /// </summary>
    public void InitUI()//获得组件
    {
        mItem.onClick.AddListener(() => { OnClickItem(mItem); });
        mBtnIllusionUp.onClick.AddListener(() => { OnClickBtnIllusionUp(mBtnIllusionUp); });
        mBtnIllusionDown.onClick.AddListener(() => { OnClickBtnIllusionDown(mBtnIllusionDown); });
        mBtnActive.onClick.AddListener(() => { OnClickBtnActive(mBtnActive); });

        mBtnProperty.onClick.AddListener(() => { OnClickBtnProperty(mBtnProperty); });



    }


    /// <summary>
    /// One summed attribute total for the property panel, keyed by attribute id.
    /// </summary>
    public class AttrData
    {
        public int id;
        public int value;
    }

    /// <summary>
    /// Replacement assets for RefreshModel's particle swap; only element 0 of each array is used.
    /// </summary>
    public Material[] materialAry = new Material[0];
    public Shader[] shaderAry = new Shader[0];

}
