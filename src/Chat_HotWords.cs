/*
 * Shows a chat side panel with two tappable lists: fixed hot phrases read from language data, and
 * the newest-first history of up to ten sent messages. Hot rows are built once, when the panel is
 * first enabled; history rows are rebuilt on every enable and whenever SaveHistory adds an entry
 * while the panel is active. A stored Data keeps the raw json with "/item{id}" and "c{n}"
 * placeholders, plus the goods and contents lists that fill them. Those placeholders are expanded
 * only for display. Tapping a row hands the stored values to Chat_Big.SendLinkItem and closes the
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class Chat_HotWords : MonoBehaviour
{
    GameObject close;
    ScrollRect hot;
    ScrollRect history;
    List<string> hotData;
    List<Data> historyData;
    Chat_Big big;
    /// <summary>
    /// Width of the first history row's Text, read in Awake before any row is resized;
    /// CheckLimitText compares each row's preferred width with it.
    /// </summary>
    float orginalWidth;
    /// <summary>
    /// Cap on history entries; when the list is full, SaveHistory drops the oldest, at index 0.
    /// </summary>
    int maxSaveCount = 10;
    /// <summary>
    /// Created on first access, so SaveHistory and UpdateHistory can run before anything has been
    /// saved.
    /// </summary>
    List<Data> HistoryData
    {
        get 
        {
            if (historyData == null)
            {
                historyData = new List<Data>();                
            }
            return historyData; 
        }
    }
    void Awake()
    {
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        hot = UITools.RecursionSearch(transform, "Hot").GetComponent<ScrollRect>();
        history = UITools.RecursionSearch(transform, "History").GetComponent<ScrollRect>();
        big = transform.parent.GetComponent<Chat_Big>();
        orginalWidth = history.content.GetChild(0).Find("Text").GetComponent<RectTransform>().rect.width;
    }
    void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;       
    }

    void OnEnable()
    {
        // Hot rows are built only on the first enable, or if GetData returned nothing last time,
        // so later enables reuse the existing rows.
        if (hotData == null || hotData.Count == 0)
        {
            hotData = GetData();
            for (int i = 0; i < hotData.Count; i++)
            {
                Transform item = UITools.InstantiateChild(i, hot.content.transform);
                item.Find("Text").GetComponent<Text>().text = hotData[i];
                UIEventListener.Get(item.Find("Button").gameObject).OnClick = OnClickSend;
                item.gameObject.SetActive(true);
            }
            UITools.SetScrollViewArea(hot);
            hot.verticalNormalizedPosition = 1;
        }

        // Runs after the hot list so both lists are filled each time the panel opens.
        UpdateHistory();
    }

    /// <summary>
    /// 更新历史数据
    /// </summary>
    void UpdateHistory()
    {
        // Returns early while the panel is hidden; entries saved in that time are drawn by the
        // UpdateHistory call in OnEnable.
        if(HistoryData.Count == 0 || !gameObject.activeSelf)
        {
            return;
        }
        for(int i = 0;i<HistoryData.Count;i++)
        {
            Transform item = UITools.InstantiateChild(i, history.content.transform);
            // Reverses the order so row 0 shows the newest entry; with 3 entries, row 0 gets
            // HistoryData[2]. OnClickSend uses the same formula to map a row back.
            Data data = HistoryData[HistoryData.Count - i - 1];
            // Data is a struct, so data is a local copy and the replacements below change only the
            // displayed text, not the stored entry that OnClickSend resends.
            if(data.goods != null)
            {
                foreach(var good in data.goods)
                {
                    GoodsDef item_ = GoodsDefManager.Instance.GetDataByID(good.modelId);
                    if (item_ != null)
                    {
                        Color color = Game.ItemBagPack.GetItemQualityColor((item_.m_quality));
                        string hex = UITools.ColorToInt(color);
                        string s = string.Format("<color=#{0}>[{1}]</color>", hex, item_.m_name);
                        // Turns a "/item{id}" marker into the item's name in brackets, coloured by
                        // its quality.
                        data.json = data.json.Replace(string.Format("/item{0}",item_.m_id), s);
                    }
                }
            }
            if (data.contents !=null)
            {
                int index = 0;
                string pattern = string.Empty;
                foreach (string context in data.contents)
                {
                    // Placeholders c0, c1, ... are replaced in one pass, lower index first; "c1" also
                    // matches the start of "c10", so eleven or more pieces would be garbled.
                    pattern += (index == 0 ? string.Empty : "|") + string.Format("c{0}", index);
                    index++;
                }
                List<string> contents = data.contents;
                if (index > 0)
                {
                    // For each match such as "c3", Substring(1) gives "3", so it becomes
                    // contents[3].
                    data.json = Regex.Replace(data.json, pattern, m => contents[int.Parse(m.Value.Substring(1))]);
                }
            }
            Text text = item.Find("Text").GetComponent<Text>();
            text.text = data.json;
            //空格禁止换行
            text.text = text.text.Replace(" ", Image_Text.no_breaking_space);
            item.gameObject.SetActive(true);
            // Runs after the spaces are made non-breaking, so the measured width matches the text
            // as it is shown.
            CheckLimitText(text);
            UIEventListener.Get(item.Find("Button").gameObject).OnClick = OnClickSend;
        }

        // Scroll area is adjusted only from five entries up; the view is always reset to the top,
        // where the newest entry is.
        if (HistoryData.Count >= 5)
        {
            UITools.SetScrollViewArea(history);
        }
        history.verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// 设置Text最大长度
    /// </summary>
    void CheckLimitText(Text t)
    {
        // Fixed size that every history Text is set back to after measuring.
        Vector2 size = new Vector2(170f,22f);
        Vector2 pos = t.rectTransform.anchoredPosition;
        ContentSizeFitter support = t.GetComponent<ContentSizeFitter>();
        if (support == null)
        {
            support = t.gameObject.AddComponent<ContentSizeFitter>();
        }
        support.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        support.SetLayoutHorizontal();
        float realWidth = t.preferredWidth;
        // First child of the Text is shown only when the full text is at least as wide as the
        // template width.
        t.transform.GetChild(0).gameObject.SetActive(realWidth >= orginalWidth);
        // Fit mode is reset and position and size are restored, so measuring never changes the row
        // layout.
        support.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
        t.rectTransform.anchoredPosition = pos;
        t.rectTransform.sizeDelta = size;
    }

    /// <summary>
    /// 获取热词
    /// </summary>
    private List<string> GetData()
    {
        hotData = new List<string>();
        // Reads up to ten consecutive language IDs from this base and stops at the first missing
        // one, so a gap ends the list.
        int i = 6010001;
        for(int j = 0;j<10;j++)
        {
            LanguageDef item = LanguageDefManager.Instance.GetDataByID(i+j);
            if (item != null)
            {
                hotData.Add(item.m_chinese);
            }
            else
            {
                break;
            }
        }
        return hotData;
    }

    void OnClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    void OnClickSend(GameObject obj)
    {
        Data data;
        // Four levels up is the ScrollRect named "Hot" for a hot row; anything else is treated as
        // a history row.
        if (obj.transform.parent.parent.parent.parent.name == "Hot")
        {
            // A hot phrase has no goods or contents; all three fields are set so the struct is
            // fully assigned before use.
            data.json = hotData[obj.transform.parent.GetSiblingIndex()];
            data.goods = null;
            data.contents = null;
            SaveHistory(data);
        }
        else
        {
            data = HistoryData[HistoryData.Count - obj.transform.parent.GetSiblingIndex() - 1];
        }
        big.SendLinkItem(data.json, data.goods, data.contents);
        OnClickClose(close);
    }

    //历史记录
    public void SaveHistory(Data data)
    {
        bool isExist = false;
        // Goes through HistoryData first, which creates the list, so historyData below is not
        // null.
        foreach(var item in HistoryData)
        {
            // Duplicates are detected by json text alone; a repeated message is not moved or
            // re-added.
            if(item.json == data.json)
            {
                isExist = true;
                break;
            }
        }
        if (!isExist)
        {
            // Eviction happens before the empty-text check, so at the cap an empty json still
            // removes the oldest entry.
            if (historyData.Count == maxSaveCount)
            {
                historyData.RemoveAt(0);
            }
            if(data.json == string.Empty)
            {
                return;
            }
            HistoryData.Add(data);
            UpdateHistory();
        }
    }

    public struct Data
    {
        public string json;
        public List<ProtoMessage.GoodsInfo> goods;
        public List<string> contents;
    }
}
