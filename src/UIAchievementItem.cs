/*
 * Renders one achievement row. Show stores an Achievement record and/or an AchievementDef and
 * activates the object, and OnEnable then fills in the name, one progress bar per condition, the
 * status widgets, the completion date and the reward icons. With a record, the definition is
 * looked up from its modelId; with only a definition, everything shows as not started. Text rows,
 * bars and reward slots reuse grid children by index and hide the surplus. Unity calls OnEnable
 * only when the object turns active, so calling Show on a row that is already active does not
 * redraw it.
 */
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;
using UnityEngine.Events;
using Util;
using Util.SingleInstance;
using Game;
using System;
using ProtoMessage;

public class UIAchievementItem : MonoBehaviour
{

    private Achievement data;

    private AchievementDef def;

    private Text name;

    private Text time;

    private Transform descGrid;

    private Transform progressGrid;

    private Transform grid;

    private GameObject get;

    private GameObject complete;

    private GameObject uncomplete;

    private void Awake()
    {
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        time = UITools.RecursionSearch(transform, "Time").GetComponent<Text>();
        descGrid = UITools.RecursionSearch(transform, "DescribeGrid");
        grid = UITools.RecursionSearch(transform, "Grid");
        progressGrid = UITools.RecursionSearch(transform, "ProgressGrid");
        get = UITools.RecursionSearch(transform, "Get").gameObject;
        complete = UITools.RecursionSearch(transform, "Complete").gameObject;
        uncomplete = UITools.RecursionSearch(transform, "Uncomplete").gameObject;
    }

    private void Start()
    {
        // The Get button sends a claim request for data.modelId; it is visible only when a record
        // is set and its status is 2.
        UIEventListener.Get(get).OnClick = OnClickGet;
    }


    private void OnClickGet(GameObject obj)
    {
        BaseManager<AchievementManager>.Instance.SendAchievementAchievementGetBoxRequest(data.modelId);
    }



    private void OnClickChest(GameObject obj)
    {
        BaseManager<AchievementManager>.Instance.ShowBoxView(def);
    }

    private void OnEnable()
    {
        // A row enabled before Show has nothing to draw.
        if (data == null && def == null)
        {
            return;
        }
        if (data != null)
        {
            def = SingleInstance<AchievementDefManager>.Instance.GetDataByID(data.modelId);
        }
        name.text = Helper.GetLanguage(def.m_name);
        int i = 0;
        // Condition texts and m_totalValue entries are paired by index, and the second comma field
        // of each total entry is the target: "x,10" with alreadyNum 4 gives slider 0.4 and label
        // "4/10". A record with fewer condition entries than texts throws on condtionList[i].
        string[] conditions = Helper.GetLanguage(def.m_condition).Split(';');
        string[] cons = def.m_totalValue.Split(';');
        foreach (var condition in conditions)
        {
            Transform t = UITools.InstantiateChild(i, descGrid);
            t.GetComponent<RectTransform>().sizeDelta = new Vector2(245.52f, 7.0f);
            t.gameObject.SetActive(true);
            t.GetComponent<Text>().text = condition;
            Transform p = UITools.InstantiateChild(i, progressGrid);
            UITools.AddChild(p.gameObject, progressGrid);
            p.gameObject.SetActive(true);
            if (data == null)
            {
                p.GetComponent<Slider>().value = 0;
                p.Find("Label").GetComponent<Text>().text = string.Format("{0}/{1}", 0, cons[i].Split(',')[1]);
            }
            else
            {
                p.GetComponent<Slider>().value = data.condtionList[i].alreadyNum / (float.Parse(cons[i].Split(',')[1]));
                p.Find("Label").GetComponent<Text>().text = string.Format("{0}/{1}", data.condtionList[i].alreadyNum, cons[i].Split(',')[1]);
            }
            i++;
        }
        for (int j = i; j < descGrid.childCount; j++)
        {
            descGrid.GetChild(j).gameObject.SetActive(false);
        }

        for (int j = i; j < progressGrid.childCount; j++)
        {
            progressGrid.GetChild(j).gameObject.SetActive(false);
        }

        // Status 1 shows the in-progress view with bars, 2 adds the Get button and 3 the Complete
        // mark; both 2 and 3 show the date. Having no record counts as in progress.
        time.gameObject.SetActive(data != null && data.status != 1);
        get.SetActive(data != null && data.status == 2);
        complete.SetActive(data != null && data.status == 3);
        uncomplete.SetActive(data == null || data.status == 1);
        progressGrid.gameObject.SetActive(data == null || data.status == 1);
        if (data != null)
        {
            switch (data.status)
            {
                case 1:
                    i = 0;
                    string[] cs;
                    // For status 1 the bars are rewritten in the order SortCondition returns,
                    // using the target strings it reorders into cs, so bar i and cs[i] stay
                    // paired.
                    var conds = BaseManager<AchievementManager>.Instance.SortCondition(def, data.condtionList, out cs);
                    foreach (var con in conds)
                    {
                        Transform p = UITools.InstantiateChild(i, progressGrid);

                        float t = float.Parse(cs[i].Split(',')[1]);
                        p.GetComponent<Slider>().value = con.alreadyNum / t;
                        p.Find("Label").GetComponent<Text>().text = string.Format("{0}/{1}", con.alreadyNum, cs[i].Split(',')[1]);
                        i++;
                    }
                    for (int j = i; j < progressGrid.childCount; j++)
                    {
                        progressGrid.GetChild(j).gameObject.SetActive(false);
                    }
                    break;
                case 2:
                case 3:
                    time.text = "完成时间:" + UITools.UnixToDateTime(data.getTime).ToString("yyyy-MM-dd");
                    break;
            }
        }
        ShowReward(def);
    }

    private void ShowReward(AchievementDef def)
    {
        int i = 0;
        // Rewards come from the box definition's reward string; slots are filled by index and the
        // extras hidden.
        BoxDef box = SingleInstance<BoxDefManager>.Instance.GetDataByID(def.m_boxID);
        Item[] items = BaseManager<AchievementManager>.Instance.GetItemIDByRewardString(box.m_reward);
        foreach (var item in items)
        {
            Transform t = UITools.InstantiateChild(i, grid);
            t.gameObject.SetActive(true);
            SetItem(t, item);
            i++;
        }
        for (int j = i; j < grid.childCount; j++)
        {
            grid.GetChild(j).gameObject.SetActive(false);
        }
    }

    private void SetItem(Transform t, Item item)
    {
        GoodsDef goods = item.m_defInfo;
        // An item without a goods definition leaves its slot's contents as they were, though the
        // slot stays active.
        if (goods == null)
        {
            return;
        }
        Image icon = t.Find("Icon").GetComponent<Image>();
        Image quality = t.Find("Quality").GetComponent<Image>();
        Text priceLabel = t.Find("Count").GetComponent<Text>();
        UIEventListener.Get(icon.gameObject).OnClick = delegate (GameObject g) { UIItemSimpleTips.Show(goods.m_id); };
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goods.m_icon, delegate (Sprite sprite) { icon.sprite = sprite; });
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goods.m_quality), delegate (Sprite sprite) { quality.sprite = sprite; });
        priceLabel.text = Helper.FormatCopper(item.number);
    }


    public void Show(Achievement data, AchievementDef def = null)
    {
        this.data = data;
        this.def = def;
        // The object is named by definition id only when a definition is passed; a row built from
        // a record alone keeps its name.
        if (def != null)
        {
            gameObject.name = def.m_id.ToString();
        }
        gameObject.SetActive(true);
    }


}
