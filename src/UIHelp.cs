/*
 * Stateless UI utilities. They duplicate a GameObject beside its source, turn coloured spans in a
 * rich-text Text into clickable areas and underlines, format millisecond durations, and add an
 * invisible full-size mask that reports pointer-down events. New GameObjects are placed in the
 * hierarchy next to or under the object passed in.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.DebugTools;
using Util.Resources;

public static class UIHelp
{
    /// <summary>
    /// 克隆对象
    /// </summary>
    public static GameObject CloneAsObj(GameObject _Obj)
    {
        // The copy takes the source's parent, local scale and local position, becomes the last
        // sibling, and is activated even if the source is inactive.
        GameObject newObj = GameObject.Instantiate(_Obj);
        newObj.transform.SetParent(_Obj.transform.parent);
        newObj.transform.localScale = _Obj.transform.localScale;
        newObj.transform.localPosition = _Obj.transform.localPosition;
        newObj.transform.SetAsLastSibling();
        newObj.SetActive(true);
        return newObj;
    }

    /// <summary>
    /// 尝试对label添加点击事件：富文本里有着色为按钮
    /// </summary>
    /// <param name="_txt"> Text </param>
    /// <param name="_CallBack"> 回调（文本内容，颜色） </param>
    /// <param name="_IsLine"> 是否添加下划线 </param>
    /// <param name="_IsClick"> 是否可点击 </param>
    /// <param name="_LineH"> 下划线的高度 </param>
    public static void TrySetButtonByColorText(Text _txt, UnityAction<string, Color> _CallBack, bool _IsLine = true, bool _IsClick = true, float _LineH = 1)
    {
        #region 检测是否有匹配的标记            
        // Forces a canvas update so the text generator measures the current text and size.
        Canvas.ForceUpdateCanvases();
        string verifyText = _txt.text;
        // Group 1 holds the opening tag body, such as color=#FF0000, and group 2 the inner text.
        // Lazy matching finds each coloured span separately; with no match the method returns
        // without creating anything.
        var matches = System.Text.RegularExpressions.Regex.Matches(verifyText, "<(color.*?)>(.*?)</color>",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (matches.Count <= 0) return;
        #endregion
        #region 需要的组件
        var generator = _txt.cachedTextGeneratorForLayout;
        var generatorSettings = _txt.GetGenerationSettings(Vector2.zero);
        RectTransform rectTransform = _txt.gameObject.GetComponent<RectTransform>();
        #endregion
        #region 遍历 
        foreach (System.Text.RegularExpressions.Match item in matches)
        {
            //解析颜色
            Color color;
            // Stripping "color=" leaves the value for TryParseHtmlString. A span whose value the
            // parser rejects gets neither a button nor a line.
            string colorStr = item.Groups[1].ToString().Replace("color=", string.Empty);
            if (!ColorUtility.TryParseHtmlString(colorStr, out color)) continue;
            //计算按钮位置跟大小
            float width = generator.GetPreferredWidth(item.Value, generatorSettings) / _txt.pixelsPerUnit;
            float height = rectTransform.sizeDelta.y;
            string verifyToIndex = verifyText.Remove(item.Index);
            float startX = generator.GetPreferredWidth(verifyToIndex, generatorSettings) / _txt.pixelsPerUnit;
            if (_IsClick == true)
            {
                //添加点击区域GameObject
                GameObject clickGo = new GameObject(string.Format("{0}_TextBtn", _txt.gameObject.name));
                clickGo.transform.SetParent(_txt.transform);
                clickGo.transform.localScale = Vector3.one;
                clickGo.transform.SetAsLastSibling();
                clickGo.SetActive(true);
                //配置RectTransform，锚点、大小、位置
                RectTransform clickGoRectTransform = clickGo.AddComponent<RectTransform>();
                // A left pivot makes startX the left edge of the span.
                clickGoRectTransform.pivot = new Vector2(0, 0.5f);
                clickGoRectTransform.sizeDelta = new Vector2(width, height);
                clickGoRectTransform.localPosition = new Vector3(startX, 0, 0);
                //添加图片以便射线检测
                Image image = clickGo.AddComponent<Image>();
                // Alpha 0 hides the image, while raycastTarget keeps it hit-testable so the Button
                // receives clicks.
                image.color = new Color(255, 255, 255, 0);
                image.raycastTarget = true;
                //添加点击事件
                Button clickBtn = clickGo.AddComponent<Button>();
                // The callback gets the span's inner text and its parsed colour, and is checked
                // for null only when clicked.
                clickBtn.onClick.AddListener(() =>
                {
                    //回调参数：标签内容，标签颜色
                    if (_CallBack != null)
                        _CallBack(item.Groups[2].ToString(), color);
                });
            }
            if (_IsLine == true)
            {
                //下划线
                GameObject lineGo = new GameObject(string.Format("{0}_TextLine", _txt.gameObject.name));
                lineGo.transform.SetParent(_txt.transform);
                lineGo.transform.localScale = Vector3.one;
                lineGo.transform.SetAsLastSibling();
                lineGo.SetActive(true);
                //配置RectTransform，锚点、大小、位置
                RectTransform lineGoRectTransform = lineGo.AddComponent<RectTransform>();
                lineGoRectTransform.pivot = new Vector2(0, 0.5f);
                lineGoRectTransform.sizeDelta = new Vector2(width, _LineH);
                // The underline sits a third of the text height below the Text's vertical origin
                // and uses the span's own colour.
                lineGoRectTransform.localPosition = new Vector3(startX, -height / 3, 0);
                //添加颜色
                Image image = lineGo.AddComponent<Image>();
                image.color = color;
            }
        }
        #endregion
    }

    /// <summary>
    /// 显示时间
    /// </summary>
    /// <param name="_time"> 时间 </param>
    /// <param name="_IsDayF"> 是否把天单独显示出来 </param>
    public static string ShowTime(long _time, bool _IsDayF = false)
    {
        #region 时间单位各进位
        // Splits milliseconds into hours, minutes and seconds. For example, 3,725,000 gives 1, 2
        // and 5, shown as "01:02:05", while 65,000 gives 0, 1 and 5, shown as "01:05" because a
        // zero hour is dropped.
        long t_hour = (_time / 60 / 1000) >= 60 ? (_time / 60 / 60000) : 0;
        long t_min = (_time - t_hour * 60 * 60000) >= 60 ? (_time - t_hour * 60 * 60000) / 60000 : 0;
        long t_secon = (_time - t_hour * 60 * 60000 - t_min * 60000) / 1000;
        #endregion
        if (_IsDayF == true)
        {
            // Whole days are split off and hours reduced modulo 24. Zero days or zero hours drop
            // their part, while minutes and seconds always show as two digits followed by
            // localized unit text.
            long t_day = (t_hour >= 24) ? (t_hour / 24) : 0;
            t_hour = t_hour % 24;
            string t_day_str = t_day > 0 ? t_day.ToString() + Helper.GetLanguage(50020005) : string.Empty;
            string t_hour_str = t_hour > 0 ? t_hour.ToString().PadLeft(2, '0') + Helper.GetLanguage(50010360) : string.Empty;
            return string.Format("{0}{1}{2}{3}{4}{5}", t_day_str, t_hour_str, t_min.ToString().PadLeft(2, '0'), Helper.GetLanguage(50020007), t_secon.ToString().PadLeft(2, '0'), Helper.GetLanguage(50020008));
        }
        string t_hour_str2 = t_hour > 0 ? t_hour.ToString().PadLeft(2, '0') + ":" : string.Empty;
        return string.Format("{0}{1}:{2}", t_hour_str2, t_min.ToString().PadLeft(2, '0'), t_secon.ToString().PadLeft(2, '0'));
    }

    /// <summary>
    /// 显示遮罩
    /// </summary>
    public static void ShowUIEventMask(GameObject _root, UnityAction<BaseEventData> _CallBack)
    {
        if (null == _root) { return; }
        RectTransform root = _root.GetComponent<RectTransform>();
        if (null == root) { return; }
        // The mask stretches over the root through 0-to-1 anchors and ends as the last child. It
        // therefore draws above the root's other children, and its transparent raycast image
        // catches pointer-down before them.
        var mask = new GameObject("Mask");
        mask.transform.SetParent(root);
        mask.transform.SetAsFirstSibling();
        Image maskImage = mask.AddComponent<Image>();
        maskImage.raycastTarget = true;
        maskImage.color = new Color(255, 255, 255, 0);
        RectTransform maskRect = mask.GetComponent<RectTransform>();
        maskRect.anchorMin = Vector2.zero;
        maskRect.anchorMax = Vector2.one;
        maskRect.localPosition = Vector3.zero;
        maskRect.SetAsLastSibling();
        EventTrigger et = mask.AddComponent<EventTrigger>();
        et.triggers = new List<EventTrigger.Entry>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(_CallBack);
        et.triggers.Add(entry);
    }
}
