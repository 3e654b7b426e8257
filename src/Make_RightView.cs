/*
 * Drives the right-hand detail pane for one selected skill type. Show receives a def and type from
 * the FuseSelectUpdate event, stores them, and redraws the experience block and the two
 * description columns. UpdateExp fills the level, progress slider, currency cost and material cost
 * from the LifeskillsDef for the current level. It also caches the Lifeskills record in data so
 * that bag updates can redraw it. Exp broadcasts and bag updates are handled only while the object
 * is enabled, whereas the selection event stays subscribed from Awake until OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util;
using ProtoMessage;
using Util.Resources;
using UIFrameWork;
using DG.Tweening;
using Util.SingleInstance;

public class Make_RightView : MonoBehaviour
{
    Text desc;
    Text desc1;
    Text title;
    Slider slider;

    SecondaryManager.Type type;

    LifeskillsrefinerDef def;

    GameObject levelUp;

    Text levelDesc;
    Text expLabel;
    Text expConsumeDesc;
    Text expConsume;

    Image consumeIcon;

    Transform consumeMat;

    /// <summary>
    /// Last record passed to UpdateExp, null included; UpdateMaterail redraws from it.
    /// </summary>
    Lifeskills data;

    GameObject max;
    GameObject expView;

    GetWay add;

    /// <summary>
    /// Finds each widget by child name anywhere in the subtree, so these names must match the
    /// prefab hierarchy.
    /// </summary>
    void Awake()
    {
        consumeMat = UITools.RecursionSearch(transform, "ConsumeMaterail");
        expConsume = UITools.RecursionSearch(transform, "ExpConsume").GetComponent<Text>();
        expConsumeDesc = UITools.RecursionSearch(transform, "ExpConsumeDesc").GetComponent<Text>();
        levelDesc = UITools.RecursionSearch(transform, "LevelLabel").GetComponent<Text>();
        slider = UITools.RecursionSearch(transform, "Slider").GetComponent<Slider>();
        expLabel = UITools.RecursionSearch(transform, "ExpLabel").GetComponent<Text>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
        desc1 = UITools.RecursionSearch(transform, "Desc1").GetComponent<Text>();
        title = UITools.RecursionSearch(transform, "Title").GetComponent<Text>();

        consumeIcon = UITools.RecursionSearch(transform, "ConsumeIcon").GetComponent<Image>();
        levelUp = UITools.RecursionSearch(transform, "LevelUp").gameObject;

        max = UITools.RecursionSearch(transform, "Max").gameObject;
        expView = UITools.RecursionSearch(transform, "ExpView").gameObject;

        add = UITools.RecursionSearch(transform, "ImageAdd").GetComponent<GetWay>();

        // Subscribed here rather than in OnEnable, so a selection made while the pane is hidden
        // still updates type and def; it is removed in OnDestroy.
        GameEventManager.Instance.AddEvent<LifeskillsrefinerDef, SecondaryManager.Type>(GameEventEnum.FuseSelectUpdate, Show);
    }

    void Start()
    {
        // Reads type at click time, so the request targets the type most recently passed to Show.
        UIEventListener.Get(levelUp).OnClick = g =>
        {
            BaseManager<SecondaryManager>.instance.SendLevelUP((int)type);
        };
    }

    void OnEnable()
    {
        GameEventManager.instance.AddEvent<LifeskillsCollectResponse>(GameEventEnum.SecondaryExp, OnExpChange);
        GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateMaterail);
    }
    void OnDisable()
    {
        GameEventManager.instance.RemoveEvent<LifeskillsCollectResponse>(GameEventEnum.SecondaryExp, OnExpChange);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateMaterail);
    }

    /// <summary>
    /// Bag contents changed: redraws from the cached record so the owned material count, its colour
    /// and the add button reflect the new amount.
    /// </summary>
    void UpdateMaterail()
    {
        UpdateExp(data);
    }

    /// <summary>
    /// A response may carry several skills; only entries whose type equals the stored type are
    /// drawn.
    /// </summary>
    void OnExpChange(LifeskillsCollectResponse msg)
    {
        foreach (var item in msg.lifeskillsList)
        {
            if (item.type == (int)type)
            {
                UpdateExp(item);
            }
        }
    }

    /// <summary>
    /// Stores data before the null check, so a null record also clears the cache used by
    /// UpdateMaterail.
    /// </summary>
    void UpdateExp(Lifeskills data)
    {
        this.data = data;
        if (data == null)
            return;
        LifeskillsDef next = BaseManager<SecondaryManager>.instance.GetLifeSkillDef(data.type, data.level);
        // Fraction of the level's experience cap, e.g. 30 of 120 gives 0.25.
        slider.value = data.experience / (float)next.m_expMax;

        string name, desce;
        StringMananger.instance.GetSecondaryTitle(data.type, out name, out desce);
        levelDesc.text = name + Helper.GetLanguage(50010439) + ":" + data.level;
        expLabel.text = string.Format("{0}/{1}", data.experience, next.m_expMax);

        // m_consume holds two cost groups separated by ';', each as id,amount: for "3,200;1001,5"
        // the currency is id 3 costing 200 and the material is id 1001 needing 5.
        string[] consumes = next.m_consume.Split(';');
        string[] currencyCost = consumes[0].Split(',');
        string[] materialCost = consumes[1].Split(',');
        // The currency name comes from the id in the first group, while the shown cost is that
        // group's second field as raw text.
        expConsumeDesc.text = string.Format(Helper.GetLanguage(840) + "{0}:", GameDefine.GetCurrencyName(int.Parse(currencyCost[0])));
        expConsume.text = currencyCost[1];
        GoodsDef goods = SingleInstance<GoodsDefManager>.Instance.GetDataByID(int.Parse(currencyCost[0]));
        // The icon loads asynchronously; the callback assigns the sprite once it arrives.
        ResourceManager.Instance.LoadSpriteAsset(goods.m_icon, s =>
        {
            consumeIcon.sprite = s;
        });

        GoodsDef itemDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(int.Parse(materialCost[0]));
        ResourceManager.Instance.LoadSpriteAsset(itemDef.m_icon, s =>
        {
            consumeMat.Find("Icon").GetComponent<Image>().sprite = s;
        });

        // Enough when the bag holds at least the amount given in the second field of the material
        // group.
        bool enough = BaseManager<ItemBagPack>.instance.GetItemNumber(itemDef.m_id, Bag_Type.Bag) >= int.Parse(materialCost[1]);
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(itemDef.m_quality), s =>
        {
            consumeMat.Find("Quality").GetComponent<Image>().sprite = s;
        });
        // Shows owned/required with the owned number tinted by the first colour when enough and
        // the second otherwise, e.g. owning 3 of 5 uses the second.
        consumeMat.Find("Consume").GetComponent<Text>().text = string.Format("<color=#{0}>{1}</color>/{2}", enough ? "08EB06" : "eb0606", BaseManager<ItemBagPack>.instance.GetItemNumber(itemDef.m_id, Bag_Type.Bag), materialCost[1]);
        // The handler is replaced on every redraw, so the tip shows the material of the latest
        // record.
        UIEventListener.Get(consumeMat.Find("Icon").gameObject).OnClick = (o) =>
        {
            UIItemSimpleTips.Show(itemDef.m_id);
        };

        // The add button appears only when the material is short, and is then pointed at that
        // material's id.
        add.gameObject.SetActive(!enough);
        if (!enough)
        {
            add.itemID = itemDef.m_id;
        }

        // A next id of 0 marks the last level: the experience block is hidden and the max marker
        // shown instead.
        expView.SetActive(next.m_next_id != 0);
        max.SetActive(!expView.activeSelf);
    }

    void OnDestroy()
    {
        GameEventManager.Instance.RemoveEvent<LifeskillsrefinerDef, SecondaryManager.Type>(GameEventEnum.FuseSelectUpdate, Show);
    }

    /// <summary>
    /// Type and def are stored first because OnExpChange and SetDesc read these fields.
    /// </summary>
    void Show(LifeskillsrefinerDef def, SecondaryManager.Type type)
    {
        this.type = type;
        this.def = def;
        UpdateExp(BaseManager<SecondaryManager>.Instance.GetExpData((int)type));
        // Both columns are cleared before the null check, so a null def leaves them empty instead
        // of showing the previous selection.
        desc.text = string.Empty;
        desc1.text = string.Empty;
        if (def == null) return;

        // LQ builds the columns from attribute ranges; other types split the text found by
        // m_descID.
        if (type == SecondaryManager.Type.LQ)
        {
            SetDesc();
        }
        else
        {
            // Literal backslash-n sequences become '|' separators, and each piece splits at ':'
            // into the two columns: for Speed:5 followed by Note, desc gets Speed and Note on
            // separate lines while desc1 gets only 5, so a piece without ':' adds nothing on the
            // right.
            string[] descs = Helper.GetLanguage(def.m_descID).Replace("\\n", "|").Split('|');
            foreach (var item in descs)
            {
                string[] split = item.Split(':');
                desc.text += split[0] + "\n";
                desc1.text += split.Length > 1 ? split[1] + "\n" : string.Empty;
            }
        }

        // Types not listed keep whatever title was last shown.
        switch (type)
        {
            case SecondaryManager.Type.LQ:
                title.text = Helper.GetLanguage(50010440);
                break;
            case SecondaryManager.Type.LY:
                title.text = Helper.GetLanguage(50010441);
                break;
            case SecondaryManager.Type.LJ:
                title.text = Helper.GetLanguage(50010442);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Looks up the attribute row named by def.m_targetID and appends one line per non-empty
    /// attribute. Each value is a min,max pair shown as a range, e.g. "10,20" becomes 10-20, with
    /// the label in desc and the range in desc1 so the rows line up.
    /// </summary>
    void SetDesc()
    {
        Equip_base_attributeDef attributeDef = SingleInstance<Equip_base_attributeDefManager>.Instance.GetDataByID(def.m_targetID);
        if (!string.IsNullOrEmpty(attributeDef.m_hp))
        {
            string[] hp = attributeDef.m_hp.Split(',');
            desc.text += Helper.GetLanguage(50010443) + ":\n";
            desc1.text += hp[0] + "-" + hp[1] + "\n";
        }
        if (!string.IsNullOrEmpty(attributeDef.m_phy_attack))
        {
            string[] phy = attributeDef.m_phy_attack.Split(',');
            desc.text += Helper.GetLanguage(50010444) + ":\n";
            desc1.text += phy[0] + "-" + phy[1] + "\n";
        }
        if (!string.IsNullOrEmpty(attributeDef.m_magic_attack))
        {
            string[] magic = attributeDef.m_magic_attack.Split(',');
            desc.text += Helper.GetLanguage(50010445) + ":\n";
            desc1.text += magic[0] + "-" + magic[1] + "\n";
        }
        if (!string.IsNullOrEmpty(attributeDef.m_phy_defence))
        {
            string[] pDefence = attributeDef.m_phy_defence.Split(',');
            desc.text += Helper.GetLanguage(50010446) + ":\n";
            desc1.text += pDefence[0] + "-" + pDefence[1] + "\n";
        }
        if (!string.IsNullOrEmpty(attributeDef.m_magic_defence))
        {
            string[] mDef = attributeDef.m_magic_defence.Split(',');
            desc.text += Helper.GetLanguage(50010447) + ":\n";
            desc1.text += mDef[0] + "-" + mDef[1] + "\n";
        }
        if (!string.IsNullOrEmpty(attributeDef.m_hit))
        {
            string[] hit = attributeDef.m_hit.Split(',');
            desc.text += Helper.GetLanguage(50010448) + ":\n";
            desc1.text += hit[0] + "-" + hit[1] + "\n";
        }
        if (!string.IsNullOrEmpty(attributeDef.m_dodge))
        {
            string[] dodge = attributeDef.m_dodge.Split(',');
            desc.text += Helper.GetLanguage(50010449) + ":\n";
            desc1.text += dodge[0] + "-" + dodge[1] + "\n";
        }
        if (!string.IsNullOrEmpty(attributeDef.m_crit))
        {
            string[] crit = attributeDef.m_crit.Split(',');
            desc.text += Helper.GetLanguage(50010450) + ":\n";
            desc1.text += crit[0] + "-" + crit[1] + "\n";
        }
        if (!string.IsNullOrEmpty(attributeDef.m_resist))
        {
            string[] resist = attributeDef.m_resist.Split(',');
            desc.text += Helper.GetLanguage(50010451) + ":\n";
            desc1.text += resist[0] + "-" + resist[1] + "\n";
        }
    }
}
