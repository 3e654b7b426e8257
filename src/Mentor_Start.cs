/*
 * The mentor intro panel shows three description texts, reward grids for master (job 0) and pupil
 * (job 1), and an entry button. Clicking the entry hides this panel and opens the list panel with
 * the stored type. Show forces OnEnable to run again. If the list panel is already open, this
 * panel hides itself at once. Type 7 makes the entry look disabled and stops it receiving clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util;
using ProtoMessage;
using Util.Resources;
using UI;

public class Mentor_Start : MonoBehaviour
{
    GameObject entry;
    Text desc1, desc2, desc3;
    Transform master;
    GameObject achievetitle;
    Transform pupil;
    int type;
    Mentor_Register registerPanel;
    MentorListPanel mentorListPanel;
    void Awake()
    {
        entry = UITools.RecursionSearch(transform, "Entry").gameObject;
        desc1 = UITools.RecursionSearch(transform, "Desc1").GetComponent<Text>();
        desc2 = UITools.RecursionSearch(transform, "Desc2").GetComponent<Text>();
        desc3 = UITools.RecursionSearch(transform, "Desc3").GetComponent<Text>();
        master = UITools.RecursionSearch(transform, "Master");
        achievetitle = UITools.RecursionSearch(master, "Achievetitle").gameObject;
        pupil = UITools.RecursionSearch(transform, "Pupil");
        registerPanel = UITools.RecursionSearch(transform.parent, "Register").GetComponent<Mentor_Register>();
        mentorListPanel = UITools.RecursionSearch(transform.parent, "ListPanel").GetComponent<MentorListPanel>();
    }

    void Start()
    {
        UIEventListener.Get(entry).OnClick = OnClickEntry;
        // The title icon's tip uses a description record built here rather than looked up;
        // clicking Achievetitle shows it.
        GoodsDef def = new GoodsDef();
        def.m_name = "称号";
        def.m_type = -1;
        def.m_quality = 4;
        def.m_icon = "chenhao";
        def.m_uselevel = 1;
        def.m_detail_des = Helper.GetLanguage(1391020);
        UIEventListener.Get(achievetitle).OnClick = delegate(GameObject go) {
            UIItemSimpleTips.Show(def);
        };
    }

    void OnClickEntry(GameObject obj)
    {
        gameObject.SetActive(false);
        mentorListPanel.Show(type);
    }

    void OnEnable()
    {
        if(mentorListPanel.gameObject.activeSelf)
        {
            gameObject.SetActive(false);
            return;
        }
        Text entryText = entry.transform.GetChild(0).GetComponent<Text>();
        // Type 1 selects label 50010392; every other type uses 50010393.
        entryText.text = type == 1 ? Helper.GetLanguage(50010392) : Helper.GetLanguage(50010393);
        entryText.color = type == 7 ? Color.gray : new Color(0.3764706f, 0.19215687f, 0.18039216f);
        Image entryImg = entry.GetComponent<Image>();
        entryImg.color = type == 7 ? Color.black : Color.white;
        // With raycastTarget off the entry gets no clicks, so type 7 cannot open the list.
        entryImg.raycastTarget = type == 7 ? false : true;
        desc1.text = Helper.GetLanguage(1380001);
        desc2.text = Helper.GetLanguage(1380002);
        desc3.text = Helper.GetLanguage(1380003);
        SetRewardGrid(0);
        SetRewardGrid(1);
    }

    void SetRewardGrid(int job)
    {
        // Job 0 fills the master grid; any other value fills the pupil grid.
        Transform grid = job == 0 ? master : pupil;
        int i = 0;
        var lst = Util.BaseManager<MentorManager>.Instance.GetRewards(job);
        foreach (var data in lst)
        {
            Transform child = UITools.InstantiateChild(i, grid);
            child.gameObject.SetActive(true);
            SetItem(child, data);
            i++;
        }
        // The loop stops at childCount-1, so the grid's last child is never hidden here.
        for (int j = i; j < grid.childCount-1; j++)
        {
            grid.GetChild(j).gameObject.SetActive(false);
        }
    }

    void SetItem(Transform t, Item item)
    {
        Image icon = t.Find("Icon").GetComponent<Image>();
        Image quality = t.Find("Quality").GetComponent<Image>();
        Text text = t.Find("Text").GetComponent<Text>();
        // Rewards without a definition show the exp icon and get no click handler.
        if (item.m_defInfo != null)
        {
            ResourceManager.Instance.LoadSpriteAsset(item.m_defInfo.m_icon, delegate(Sprite s) {
                icon.sprite = s;
            });
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality), delegate (Sprite s) {
                quality.sprite = s;
            });
            UIEventListener.Get(icon.gameObject).OnClick = delegate (GameObject g) {
                UIItemSimpleTips.Show(item.m_defInfo.m_id);
            };
        }
        else
        {
            ResourceManager.Instance.LoadSpriteAsset("icon_exp_da", delegate (Sprite s) {
                icon.sprite = s;
            });
        }
        // Amounts of 10000 or more are divided by 10000 and followed by a suffix text; for
        // example, 25000 shows as "2.5" plus the suffix and 9999 shows as "9999".
        text.text = item.number >= 10000 ? string.Format("{0}" + Helper.GetLanguage(50010394), item.number / 10000f) : item.number.ToString();
    }

    /// <summary>
    /// 根据打开类型，刷新界面
    /// </summary>
    /// <param name="type"></param>
    public void Show(int type)
    {
        // type is set before the off-and-on toggle so OnEnable reads the new value.
        this.type = type;
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
