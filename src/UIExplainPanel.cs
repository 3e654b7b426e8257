/*
 * Shows explanatory text as a list of rows sized to their content. PreShow takes the text and,
 * optionally, x and y coordinates for the dialog. RefreshRow treats the text as a JSON array with
 * one row per element, or as a single row when it is not valid JSON. It then resizes the
 * background and scroll view to the total row height, capped at 450.
 */
using Game;
using LitJson;
using System;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

public class UIExplainPanel : UIBase
{
    public Text textTitle;
    public GameObject row;
    public RectTransform content;
    public RectTransform bgRect;
    public RectTransform scrollView;


    public override void OnLoaded()
    {
        base.OnLoaded();
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        //_args[0] 说明文本
        //_args[1] _args[2] 对话框坐标
        if (_args.Length >= 3)
        {
            // The position is applied only when both coordinates are passed; otherwise the dialog
            // keeps where it is.
            RectTransform dialogGo = base.transform.Find("ImageBg") as RectTransform;
            dialogGo.anchoredPosition = new Vector2(Convert.ToSingle(_args[1]), Convert.ToSingle(_args[2]));
        }

        string desc = string.Empty;
        desc = _args[0] as string;
        row.SetActive(false);
        RefreshRow(desc);
    }

    public override void OnHide(UIBase _next_ui)
    {
    }

    public void RefreshRow(string desc)
    {
        JsonData result = null;
        int count = 0;
        try
        {
            // CRLF line breaks are removed before parsing, and if parsing fails the raw text
            // becomes a single row.
            result = JsonMapper.ToObject(desc.Replace("\r\n",string.Empty));
            count = result.Count;
        }
        catch (Exception e)
        {
            result = new JsonData();
            result.SetJsonType(JsonType.Array);
            result.Add(desc);
            count = result.Count;
        }
        // Old rows are destroyed, except the template and children named InfoItem. Unity defers
        // Destroy to the end of the frame, so the indices stay valid during the loop.
        for (int i = 0; i < content.transform.childCount; i++)
        {
            if (row.GetInstanceID() == content.transform.GetChild(i).GetInstanceID())
            {
                continue;
            }
            else if (content.transform.GetChild(i).name == "InfoItem")
            {
                continue;
            }
            GameObject.Destroy(content.transform.GetChild(i).gameObject);
        }

        float _fSum = 0;
        for (int i = 0; i < count; ++i)
        {
            GameObject go = GameObject.Instantiate(row);
            go.transform.SetParent(content.transform);
            go.transform.localScale = Vector3.one;
            go.gameObject.SetActive(true);
            Image line = go.transform.Find("ImageLine").GetComponent<Image>();
            Text text = go.transform.Find("TextContent").GetComponent<Text>();
            text.text = result[i].ToString();

            Vector2 sizeDelta = text.rectTransform.sizeDelta;
            sizeDelta.y = text.preferredHeight;
            text.rectTransform.sizeDelta = sizeDelta;

            RectTransform rectTransform = go.GetComponent<RectTransform>();
            Vector2 size = rectTransform.sizeDelta;
            // Each row is 14 units taller than its text.
            size.y = text.preferredHeight + 14;
            rectTransform.sizeDelta = size;

            _fSum += size.y;
        }
        // For example, rows of 200 and 300 sum to 500, which is capped to 450, giving a background
        // of 530 and a scroll view of 470.
        _fSum = Math.Min(_fSum, 450);
        Vector2 sizeDelta1 = bgRect.sizeDelta;
        sizeDelta1.y = _fSum + 80;
        bgRect.sizeDelta = sizeDelta1;

        sizeDelta1 = scrollView.sizeDelta;
        sizeDelta1.y = _fSum + 20;
        scrollView.sizeDelta = sizeDelta1;
    }

    void OnEnable()
    {
	}
}
