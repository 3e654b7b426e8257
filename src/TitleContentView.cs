/*
 * Shows the details of the title chosen through TitleManager.OnItem: its name and colour,
 * description, remaining time, bonus rows, and a button that sends a take request. A
 * TitleSingleUpdate event carrying the same model id re-renders the stored title. Both
 * placeholders are shown on each enable until an item arrives, and a null item shows the default
 * title text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleContentView : MonoBehaviour
{
    GameObject empty;
    GameObject empty1;
    Text title;
    ScrollRect view;
    Text desc;
    Text time;
    GameObject button;

    /// <summary>
    /// The title currently displayed. Null means nothing is selected, and the button then ignores
    /// clicks.
    /// </summary>
    TitleManager.Title data;

    private void Awake()
    {
        empty = UITools.RecursionSearch(transform, "Empty").gameObject;
        empty1 = UITools.RecursionSearch(transform, "Empty1").gameObject;
        button = UITools.RecursionSearch(transform, "Button").gameObject;
        title = UITools.RecursionSearch(transform, "CurrentTitle").GetComponent<Text>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Image_Text>();
        time = UITools.RecursionSearch(transform, "Time").GetComponent<Text>();
        view = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        // Subscribed in Awake and removed in OnDestroy, so selections still arrive while this view
        // is disabled.
        Util.BaseManager<TitleManager>.Instance.OnItem += OnItem;
    }

    private void Start()
    {
        UIEventListener.Get(button).OnClick = OnClickButton;
    }

    /// <summary>
    /// Status 2 sends the request with true, and every other state sends it with false.
    /// </summary>
    private void OnClickButton(GameObject obj)
    {
        if (data == null) return;
        if (data.data != null && (int)data.data.status == 2)
        {
            Util.BaseManager<TitleManager>.Instance.SendTakeTileRequest(data.def.m_id,true);
        }
        else
        {
            Util.BaseManager<TitleManager>.Instance.SendTakeTileRequest(data.def.m_id, false);
        }
    }

    private void OnEnable()
    {
        Game.GameEventManager.Instance.AddEvent<ProtoMessage.Title>(Game.GameEventEnum.TitleSingleUpdate, UpdateShow);
        empty.SetActive(true);
        empty1.SetActive(true);
    }

    private void OnDisable()
    {
        Game.GameEventManager.Instance.RemoveEvent<ProtoMessage.Title>(Game.GameEventEnum.TitleSingleUpdate, UpdateShow);
    }

    /// <summary>
    /// Updates for other titles are ignored. A match re-runs OnItem with the stored title object.
    /// </summary>
    private void UpdateShow(ProtoMessage.Title obj)
    {
        if (data != null && obj.modelId == data.def.m_id)
        {
            OnItem(data);
        }
    }

    private void OnDestroy()
    {
        Util.BaseManager<TitleManager>.Instance.OnItem -= OnItem;
    }

    /// <summary>
    /// The button turns black with a white label and stops receiving raycasts when nothing is
    /// shown, the title has no server data, or the status is 1. Otherwise it is white with a brown
    /// label and clickable. The label text depends only on whether the status is 3. All bonus rows
    /// are hidden first and rebuilt below.
    /// </summary>
    void OnItem(TitleManager.Title data)
    {
        this.data = data;
        empty.SetActive(data == null);
        empty1.SetActive(data == null);
        button.GetComponent<Image>().color = empty.activeSelf || data.data == null || (int)data.data.status == 1 ? Color.black : Color.white;
        button.GetComponentInChildren<Text>().color = empty.activeSelf || data.data == null || (int)data.data.status == 1 ? Color.white : new Color(0.38f,0.27f,0.18f);
        button.GetComponent<Image>().raycastTarget = !(empty.activeSelf || data.data == null || (int)data.data.status == 1);
        desc.gameObject.SetActive(!empty.activeSelf);
        button.GetComponentInChildren<Text>().text = (data != null && data.data != null && (int)data.data.status == 3) ? Util.Helper.GetLanguage(50010144) : Util.Helper.GetLanguage(50010145);
        foreach (Transform item in view.content)
        {
            item.gameObject.SetActive(false);
        }
        if (empty.activeSelf)
        {
            title.text = Util.Helper.GetLanguage(50020018);
            title.color = Color.white;
        }
        else
        {
            // When both bonus strings are empty, the second placeholder is shown instead of any
            // rows.
            if (string.IsNullOrEmpty(data.def.m_property_des) && string.IsNullOrEmpty(data.def.m_attribute_percent))
            {
                empty1.SetActive(true);
            }
            else
            {
                empty1.SetActive(false);
                int index = 0;
   
                if (!string.IsNullOrEmpty(data.def.m_property_des))
                {
                    // Entries are comma-separated "attribute_value" pairs, and the language id is
                    // 10010000 plus the attribute. For example, "3_50" reads id 10010003 and shows
                    // "+50". The index carries over to the percent loop, so percent rows follow
                    // the flat rows.
                    var split = data.def.m_property_des.Split(',');
                    foreach (var item in split)
                    {
                        var child = UITools.InstantiateChild(index, view.content);
                        UITools.AddChild(child.gameObject, view.content);
                        child.gameObject.SetActive(true);
                        string[] p = item.Split('_');
                        int id = 10010000 + int.Parse(p[0]);
                        child.Find("Label").GetComponent<Text>().text = string.Format("{0}\t\t\t  +{1}",Util.Helper.GetLanguage(id),p[1]);
                        index++;
                    }
                }
                if (!string.IsNullOrEmpty(data.def.m_attribute_percent))
                {
                    var split = data.def.m_attribute_percent.Split(',');
                    foreach (var item in split)
                    {
                        var child = UITools.InstantiateChild(index, view.content);
                        UITools.AddChild(child.gameObject, view.content);
                        child.gameObject.SetActive(true);
                        string[] p = item.Split('_');
                        int id = 10010000 + int.Parse(p[0]);
                        // The value is in hundredths of a percent. For example, 250 becomes 2.5
                        // and shows "+2.5%", while 1000 shows "+10%" because the 0.## format drops
                        // trailing zeros.
                        int value = int.Parse(p[1]);
                        child.Find("Label").GetComponent<Text>().text = string.Format("{0}\t\t\t  +{1}", Util.Helper.GetLanguage(id),string.Format("{0:0.##}%",value/100f));
                        index++;
                    }
                }
                
            }
            title.text = Util.Helper.GetLanguage(data.def.m_name);
            title.color = UITools.ColorParse(data.def.m_color_rgb);
            desc.text = Util.Helper.GetLanguage(data.def.m_desc);
            // The time text is empty when there is no server data or the status is 1. Otherwise it
            // is a prefix followed by a fixed text when remainDays is -1, or by the day count and
            // a suffix.
            time.text = ((data.data != null && (int)data.data.status == 1) || data.data == null ) ? string.Empty : (Util.Helper.GetLanguage(50010146) + (data.data.remainDays == -1 ? Util.Helper.GetLanguage(50010147) : data.data.remainDays+Util.Helper.GetLanguage(50020005)));
        }
    }
}
