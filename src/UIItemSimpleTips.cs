/*
 * Shows a floating tooltip for a goods definition. OnLoaded finds child widgets by name and
 * records the description's starting height and the Point panel's y and height, which Fit uses to
 * grow the panel with its text. OnShow positions the panel, stores optional extra text and calls
 * View, which fills in name, type, level and a description built per item type. The static Show
 * overloads resolve a GoodsDef and open the panel through UIManager. Clicking the panel hides it
 * and passes the click to what lies underneath.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using UnityEngine.EventSystems;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine.Events;
using System.Text;
using System.Collections.Generic;
using Game;

public class UIItemSimpleTips : UIBase
{
    private Image quality1;
    private Image quality2;
    private Image icon;
    private Text name;
    private Text type;
    private Text desc;
    private Text level;
    private RectTransform point;
    /// <summary>
    /// Padding of the Point panel beyond the description text; Fit keeps it constant.
    /// </summary>
    private float offsetHeight;
    /// <summary>
    /// Preferred height of the description in the prefab, used as the baseline for growth.
    /// </summary>
    private float textHeight;
    /// <summary>
    /// y of the panel before growth; OnShow records it again after positioning.
    /// </summary>
    private float point_Pos_Y;
    private string appendStr = string.Empty;

    /// <summary>
    /// True when View is called with isOutside set; this turns off click-to-close and Fit's
    /// repositioning.
    /// </summary>
    private bool isOutside = false;//在外面显示

    public override void OnLoaded()
    {
        base.OnLoaded();

        quality1 = UITools.RecursionSearch(base.transform, "Quality1").GetComponent<Image>();
        quality2 = UITools.RecursionSearch(base.transform, "Quality2").GetComponent<Image>();
        icon = UITools.RecursionSearch(base.transform, "Icon").GetComponent<Image>();
        name = UITools.RecursionSearch(base.transform, "Name").GetComponent<Text>();
        type = UITools.RecursionSearch(base.transform, "Type").GetComponent<Text>();
        desc = UITools.RecursionSearch(base.transform, "Desc").GetComponent<Text>();
        level = UITools.RecursionSearch(base.transform, "Level").GetComponent<Text>();
        point = UITools.RecursionSearch(base.transform, "Point").GetComponent<RectTransform>();

        textHeight = desc.preferredHeight;
        point_Pos_Y = point.anchoredPosition.y;
        offsetHeight = (point.sizeDelta.y - textHeight);

        // A click hides the tooltip, raycasts at the pointer and sends a click to the first hit,
        // so the tap is not swallowed by the tooltip.
        AddEventTrigger(this.gameObject, EventTriggerType.PointerClick, delegate (BaseEventData arg0)
        {
            if (isOutside)
                return;
            HideSelf();
            PointerEventData pointerData = arg0 as PointerEventData;
            List<RaycastResult> list = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerData, list);
            GameObject obg = pointerData.pointerCurrentRaycast.gameObject;
            if (list.Count > 0)
            {
                ExecuteEvents.Execute<IPointerClickHandler>(list[0].gameObject, pointerData, ExecuteEvents.pointerClickHandler);
            }
        }

        );
    }

    /// <summary>
    /// Resizes and shifts the panel to fit the text. Example: textHeight 100, offsetHeight 40,
    /// point_Pos_Y -300 and a preferred height of 160 give a height of 200 and a y of -300 + 30 =
    /// -270.
    /// </summary>
    private void Fit()
    {

        Vector2 s = point.sizeDelta;
        s.y = desc.preferredHeight + offsetHeight;
        point.sizeDelta = s;
        if (isOutside)
            return;
        Vector2 p = point.anchoredPosition;
        p.y = (point_Pos_Y + (desc.preferredHeight - textHeight) / 2);
        point.anchoredPosition = p;
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        GoodsDef def = _args[0] as GoodsDef;
        if (_args.Length > 1)
        {
            // A second argument must be a boxed Vector3, or the unboxing cast throws.
            point.localPosition = (Vector3)_args[1];
        }
        else
        {
            point.localPosition = new Vector3(0, -292.8f, 0);
        }
        // Taken after positioning, because Fit offsets the panel from this y.
        point_Pos_Y = point.anchoredPosition.y;

        if (_args.Length > 2)
        {
            // The extra text is prepended to m_detail_des, but only in the fallback branch of
            // View.
            appendStr = (string)_args[2];//额外添加内容
        }
        else
        {
            appendStr = string.Empty;
        }

        // Opened through the panel manager, so it always runs with isOutside false.
        View(def, false);
    }

    /// <summary>
    /// Fills every field from the definition and then fits the panel; the text must be set before
    /// Fit reads preferredHeight.
    /// </summary>
    public void View(GoodsDef def,  bool isOutside = false)
    {
        this.isOutside = isOutside;
        string quality1Path = ItemBagPack.GetItemQualityTopRes(def.m_quality);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(quality1Path, (Sprite s) =>
        {
            quality1.sprite = s;
        });

        string quality2Path = ItemBagPack.GetItemQualityRes(def.m_quality);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(quality2Path, (Sprite s) =>
        {
            quality2.sprite = s;
        });
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (Sprite s) =>
        {
            // If the icon fails to load, the previous sprite is kept.
            if (s != null)
            {
                icon.sprite = s;
            }
        });
        name.text = def.m_name;
        // Type -1 uses a fixed language entry; every other type goes through GetItemTypeContent.
        type.text = def.m_type == -1?Helper.GetLanguage(50010064)/*"货币"*/: ItemBagPack.GetItemTypeContent(def.m_type);
        level.text = def.m_uselevel + Helper.GetLanguage(50020002)+ Helper.GetLanguage(50010065);

        StringBuilder sbDesc = new StringBuilder();
        // Equipment also shows its career in the type line and builds a description of base
        // attributes, an enhancement cap and an optional detail block.
        if (def.m_type == (int)ProtoMessage.Item_MainType.Equip)
        {
            type.text = string.Format("{0}({1})",ItemBagPack.GetItemTypeContent(def.m_type), SingleInstance<StringMananger>.instance.GetCareerName((ProtoMessage.Career_Type)def.m_career));
            level.text = def.m_uselevel+ Helper.GetLanguage(50020002);

            sbDesc.AppendLine(string.Format("<color=#3BA8E6FF>{0}</color>", Helper.GetLanguage(50010066)));
            Equip_base_attributeDef attrDef = SingleInstance<Equip_base_attributeDefManager>.instance.GetDataByID(def.m_id);
            List<string> attrList = BaseManager<EquipSlotManager>.instance.GetBaseAttrValue(attrDef);
            foreach (var item in attrList)
            {
                sbDesc.AppendLine(item);
            }

            sbDesc.AppendLine(string.Format("<color=#3BA8E6FF>{0}</color>", Helper.GetLanguage(50010067)));
            string[] plusArr = SingleInstance<GlobalDefManager>.Instance.GetDataByID(140).m_value.Split(',');//每阶强化上限
            // The cap is picked by quality: quality 3 reads plusArr[2], so quality must be at
            // least 1 and within the list's length.
            sbDesc.AppendLine(string.Format("<color=#19DD3A>" + Helper.GetLanguage(50010068) + "</color>", plusArr[def.m_quality - 1]));//"强化上限:+{0}"
            // The detail block, with its header taken from m_des or a fallback language entry, is
            // added only when m_detail_des is not empty.
            if (!string.IsNullOrEmpty(def.m_detail_des))
            {
                if(!string.IsNullOrEmpty(def.m_des))
                {
                    sbDesc.AppendLine(string.Format("<color=#3BA8E6FF>{0}</color>", def.m_des));
                }
                else
                {
                    sbDesc.AppendLine(string.Format("<color=#3BA8E6FF>{0}</color>", Helper.GetLanguage(50010305)));
                }
                
                sbDesc.AppendLine(def.m_detail_des);
            }
        }
        else if (def.m_type == (int)ProtoMessage.Item_MainType.JEWEL)
        {
            string[] attributeArr = BaseManager<JewelManager>.instance.GetAttributeByType(def.m_id);
            foreach (var str in attributeArr)
            {
                // Each entry has the form "id_value". Example: "3_50" becomes attribute 3's name
                // followed by " +50".
                string[] params1 = str.Split('_');
                int attrId;
                int.TryParse(params1[0], out attrId);
                string attrName = BaseManager<JewelManager>.instance.GetAttributeNameByType(attrId);
                sbDesc.AppendLine(attrName + " +" + params1[1]);
            }
        }
        else if (def.m_type == (int)ProtoMessage.Item_MainType.FA_BAO)
        {
            Fa_bao_transformDef transformDef = SingleInstance<Fa_bao_transformDefManager>.instance.GetDataByID(def.m_id);
            // Same "id_value" format as jewels, but separated by commas within
            // m_transform_ability.
            string[] attributeArr = transformDef.m_transform_ability.Split(',');
            foreach (var str in attributeArr)
            {
                string[] params1 = str.Split('_');
                int attrId;
                int.TryParse(params1[0], out attrId);
                string attrName = BaseManager<JewelManager>.instance.GetAttributeNameByType(attrId);
                sbDesc.AppendLine(attrName + " +" + params1[1]);
            }
        }
        else
        {
            if (string.IsNullOrEmpty(appendStr))
            {
                sbDesc.AppendLine(def.m_detail_des);                
            }
            else
            {
                sbDesc.AppendLine(appendStr+def.m_detail_des);
            }
        }

        desc.text = sbDesc.ToString() ;
        Fit();
    }


    public static void Show(int itemConfigId)
    {
        // An unknown id logs a message and opens nothing.
        GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(itemConfigId);
        if (def == null)
        {
            Debug.Log("not existence id " + itemConfigId + " in item.xlxs!!!!");
            return;
        }
        UIManager.Instance.ShowUI("ui_item_simple_tips_panel", def);
    }

    public static void Show(int itemConfigId, string addend)
    {
        GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(itemConfigId);
        if (def == null)
        {
            Debug.Log("not existence id " + itemConfigId + " in item.xlxs!!!!");
            return;
        }
        UIManager.Instance.ShowUI("ui_item_simple_tips_panel", def);
    }

    /// <summary>
    /// 直接显示Tips
    /// </summary>
    /// <param name="def"></param>
    public static void Show(GoodsDef def)
    {
        UIManager.Instance.ShowUI("ui_item_simple_tips_panel", def);
    }



    public static void Show(int itemConfigId,Vector3 pointVector3)
    {
        GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(itemConfigId);
        if (def == null)
        {
            Debug.Log("not existence id " + itemConfigId + " in item.xlxs!!!!");
            return;
        }
        // The position is passed as the second argument, which OnShow applies as the panel's local
        // position.
        UIManager.Instance.ShowUI("ui_item_simple_tips_panel", def, pointVector3);
    }
}
