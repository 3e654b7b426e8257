/*
 * Shows the reward items of an achievement's box in a popup, and the popup hides itself when it is
 * clicked. Show looks up the box by the achievement's box id and turns its reward string into
 * items. It fills one grid child per item through SetItem, then hides any grid children left over
 * from a longer earlier list, so rows are reused between calls.
 */
using Util;
using Util.Resources;
using Util.SingleInstance;
using ProtoMessage;
using Game;
using UnityEngine;
using UnityEngine.UI;

public class Achievement_BoxPreview : MonoBehaviour {

    Transform grid;

    void Awake()
    {
        grid = UITools.RecursionSearch(transform, "Grid");
    }

    void Start()
    {
        UIEventListener.Get(gameObject).OnClick = (GameObject go) =>
        {
            gameObject.SetActive(false);
        };
    }

    public void Show(AchievementDef def)
    {
        gameObject.SetActive(true);
        int num = 0;
		BoxDef tmpBox = SingleInstance<BoxDefManager>.Instance.GetDataByID(def.m_boxID);
        Game.Item[] items = BaseManager<AchievementManager>.Instance.GetItemIDByRewardString(tmpBox.m_reward);
		foreach (Item item in items) 
        {
            // The row index follows num, so three rewards fill children 0 to 2 and the loop below
            // hides child 3 onward.
            Transform t = UITools.InstantiateChild(num, grid, true);
            t.gameObject.SetActive(true);
            SetItem(t, item);
            num++;
        }

        for (int i = num; i < grid.childCount; i++)
        {
            grid.GetChild(i).gameObject.SetActive(false);
        }
    }

    void SetItem(Transform t, Game.Item item)
    {
        GoodsDef def = item.m_defInfo;
        // An item without a goods definition leaves its row active but unfilled.
        if (def == null) return;
        Image icon = t.Find("Icon").GetComponent<Image>();
        Image quality = t.Find("Quality").GetComponent<Image>();
        Text name = t.Find("Name").GetComponent<Text>();
        Text count = t.Find("Count").GetComponent<Text>();

		UIEventListener.Get(icon.gameObject).OnClick = (GameObject g) =>
		{
			UIItemSimpleTips.Show(def.m_id);
		};


        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, (s) => { icon.sprite = s; }, true);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(def.m_quality), (s) => { quality.sprite = s; }, true);
        name.text = def.m_name;
        // The count has an X prefix; for example, 5 items shows "X5".
        count.text = "X" + item.number.ToString();
    }
}
