/*
 * Static helpers for Unity UI. They add components only when missing, find descendants by name,
 * and clone and parent child nodes. They also size and position ScrollRect content, parse
 * comma-separated vectors and colors, and look up VIP colors through VipManager. Others convert
 * Unix time stamps and format byte counts. No helper keeps state between calls.
 */
using System;
using DG.Tweening;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util;

public class UITools
{
    public static T AddMissComponent<T>(GameObject go) where T : Component
    {
        T t = go.GetComponent<T>();
        if (t == null)
        {
            t = go.AddComponent<T>();
        }
        return t;
    }
    public static T AddMissComponent<T>(GameObject go, string className) where T : Component
    {
        // Type.GetType resolves className, which needs an assembly-qualified name unless the type
        // lives in the calling assembly or mscorlib. The "as T" cast yields null if the component
        // is not a T.
        Type type = Type.GetType(className);
        T t = go.GetComponent(type) as T;
        if (t == null)
        {
            t = go.AddComponent(type) as T;
        }
        return t;
    }

    /// <summary>
    /// 遍历节点
    /// </summary>
    /// <param name="t"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static Transform RecursionSearch(Transform t, string name)
    {
        // This is a depth-first, pre-order search: t itself is checked first, then each child
        // subtree in order, and the first match is returned.
        if (t.name == name)
        {
            return t;
        }


        if (t.childCount == 0)
        {
            return null;
        }
        Transform childTransform = null;
        for (int i = 0; i < t.childCount; i++)
        {
            var child = t.GetChild(i);
            childTransform = RecursionSearch(child, name);
            if (childTransform != null)
            {
                break;
            }
        }
        return childTransform;
    }



    /// <summary>
    /// 克隆节点 - 如果节点已经生成则直接使用，如果没有则使用idx = 0的节点克隆
    /// </summary>
    /// <param name="idx"></param>
    /// <param name="parent"></param>
    /// <param name="isReset">是否初始化</param>
    public static Transform InstantiateChild(int idx, Transform parent, bool isReset = true)
    {
        if (parent.childCount == 0)
        {
            Debug.Log(string.Format("this [{0}] childcount must greater than 0", parent.name));
        }
        // An existing child at idx is reused. For an idx past the last child, a copy of child 0 is
        // made, so child 0 serves as the template.
        Transform trans = idx < parent.childCount ? parent.GetChild(idx) :
            UnityEngine.GameObject.Instantiate(parent.GetChild(0));
        // Reused children are also re-parented and reset, not only new clones.
        AddChild(trans.gameObject, parent, isReset);
        return trans;
    }

    /// <summary>
    /// 增加子节点
    /// </summary>
    /// <param name="go">目标节点</param>
    /// <param name="parent">父节点</param>
    /// <param name="isReset">是否初始化</param>
    public static void AddChild(GameObject go, Transform parent, bool isReset = true)
    {
        // Scale, rotation and position are set locally right after SetParent, so the world
        // placement that SetParent keeps is replaced.
        go.transform.SetParent(parent);
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localPosition = Vector3.zero;
        RectTransform rectTrans = go.GetComponent<RectTransform>();
        // isReset only affects the RectTransform. Zeroing sizeDelta makes the rect match its
        // anchors.
        if (rectTrans != null && isReset)
        {
            rectTrans.anchoredPosition3D = Vector3.zero;
            rectTrans.sizeDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// 设置滚动区域
    /// </summary>
    /// <param name="scroll"></param>
    public static void SetScrollViewArea(ScrollRect scroll, int activeCount = -1)
    {
        //设置滚动框的content长度
        GridLayoutGroup groupGrid = scroll.content.GetComponent<GridLayoutGroup>();
        if (groupGrid == null)
        {
            Debug.Log("ScrollRect.content must be require component GridLayoutGroup");
            return;
        }
        RectTransform scrollRect = scroll.GetComponent<RectTransform>();
        RectTransform groupRect = groupGrid.GetComponent<RectTransform>();
        if (activeCount != -1)
        {

            // With a fixed column or row count, an item count becomes a line count. For example,
            // 10 items in 3 columns give ceil(10/3) = 4.
            if (groupGrid.constraint == GridLayoutGroup.Constraint.FixedColumnCount ||
                groupGrid.constraint == GridLayoutGroup.Constraint.FixedRowCount)
            {
                activeCount = Mathf.CeilToInt(activeCount / (float)groupGrid.constraintCount);
            }
        }
        // Without activeCount the raw child count is used, and it is not divided by the
        // constraint.
        int childCount = activeCount == -1 ? groupRect.childCount : activeCount;
        // Along the scroll axis the size is (cell + spacing) * count, minus the viewport size,
        // minus one spacing; the other axis is set to 0. Vertical example: cell 100, spacing 10, 4
        // lines and a 300 viewport give 110*4-300-10 = 130.
        groupRect.sizeDelta = (scroll.horizontal ? Vector2.right : Vector2.up) * ((
            (scroll.horizontal ? groupGrid.cellSize.x : groupGrid.cellSize.y) +
            (scroll.horizontal ? groupGrid.spacing.x : groupGrid.spacing.y)) * childCount
            - (scroll.horizontal ? scrollRect.rect.width : scrollRect.rect.height)
            - (scroll.horizontal ? groupGrid.spacing.x : groupGrid.spacing.y));
    }
    /// <summary>
    /// 滚动条设置位置到最顶部
    /// </summary>
    /// <param name="scrollRect"></param>
    public static void ScrollToTop(ScrollRect scrollRect)
    {
        // In normalizedPosition, y 1 is the top and x 0 the left edge.
        scrollRect.normalizedPosition = new Vector2(0, 1);
    }

    /// <summary>
    /// 滚动条设置位置到底部
    /// </summary>
    /// <param name="scrollRect"></param>
    public static void ScrollToBottom(ScrollRect scrollRect)
    {
        scrollRect.normalizedPosition = new Vector2(0, 0);
    }

    public static void OnCenterChild(ScrollRect scroll, int index)
    {
        int behindWidthIndex = 0;
        // Counts the leading children whose anchored x is less than the viewport width, and stops
        // at the first child beyond it.
        foreach (RectTransform node in scroll.content)
        {
            if (node.anchoredPosition3D.x < scroll.GetComponent<RectTransform>().rect.width)
            {
                behindWidthIndex++;
            }
            else
            {
                break;
            }
        }

        // If every child falls within that width, the method returns without scrolling.
        if (scroll.content.childCount == behindWidthIndex)
        {
            return;
        }
        // one is the normalized step per remaining child. With 10 children and 4 counted, one =
        // 1/6 and the half offset = ceil(4/2)/6 = 2/6, so index 5 tweens to 1 - 2/6 ≈ 0.67 over
        // 0.3 seconds.
        float one = 1.0f / (scroll.content.childCount - behindWidthIndex);
        float onwHalfWidth = Mathf.Ceil(behindWidthIndex / 2f) * one;

        scroll.DOHorizontalNormalizedPos(Mathf.Clamp((one * (index + 1)) - onwHalfWidth, 0, 1), 0.3f);
    }

    public static Vector3 Vector3Parse(string value)
    {
        // Needs at least three comma-separated parts. float.Parse uses the current culture and
        // throws on bad input.
        string[] vecStrArr = value.Split(',');
        float x = float.Parse(vecStrArr[0]);
        float y = float.Parse(vecStrArr[1]);
        float z = float.Parse(vecStrArr[2]);
        return new Vector3(x, y, z);
    }
    public static Color ColorParse(string value)
    {
        // Any failure, such as fewer than three parts or a value above 255, returns white. Alpha
        // is always 255.
        try
        {
            string[] colorStrArr = value.Split(',');
            byte r = byte.Parse(colorStrArr[0]);
            byte g = byte.Parse(colorStrArr[1]);
            byte b = byte.Parse(colorStrArr[2]);
            return new Color32(r, g, b, 255);
        }
        catch (Exception)
        {
        }
        return Color.white;
    }

    /// <summary>
    /// 获取vip默认的颜色
    /// </summary>
    /// <returns></returns>
    public static Color GetVipColor(int vipLevel, Color defaultColor)
    {
        if (vipLevel == 0)
            return defaultColor;

        // Level 0 skips the lookup. Other levels parse the m_color_rgb string from VipManager's
        // definition for that level.
        return ColorParse(VipManager.instance.GetVipDef(vipLevel).m_color_rgb);
    }

    public static string GetVipColor(int vipLevel, string defaultColor)
    {
        if (vipLevel == 0)
            return defaultColor;

        // Produces "#RRGGBB" with no alpha. A failed parse gives "#FFFFFF", because ColorParse
        // falls back to white.
        return "#" + ColorUtility.ToHtmlStringRGB(GetVipColor(vipLevel, Color.white));
    }

    // 颜色转16进制
    public static string ColorToInt(Color c)
    {
        int r = Mathf.RoundToInt(c.r * 255);
        int g = Mathf.RoundToInt(c.g * 255);
        int b = Mathf.RoundToInt(c.b * 255);
        int a = Mathf.RoundToInt(c.a * 255);

        // Produces uppercase RRGGBBAA; for example, opaque red gives FF0000FF.
        string hex = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", r, g, b, a);
        return hex;
    }

    /// <summary>
    /// unix时间戳转换．转成当前时间
    /// </summary>
    /// <param name="unixTimeStamp">时间戳</param>
    /// <param name="type">0是毫秒制　其他为秒</param>
    /// <returns></returns>
    public static DateTime UnixToDateTime(long unixTimeStamp, int type = 0)
    {
        // The epoch is shifted to local time, so the result is local. Type 0 reads the stamp as
        // milliseconds; any other value reads it as seconds.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        switch (type)
        {
            case 0:
                {
                    return startTime.AddMilliseconds(unixTimeStamp);
                }
        }
        return startTime.AddSeconds(unixTimeStamp);
    }

    public static string ConverBytes(long bytes)
    {
        // Uses steps of 1024 and two decimals; for example, 1536 gives "1.50 KB". Negative counts
        // fall into the B branch.
        string size = string.Empty;
        if (bytes < 1 * 1024)
            size = bytes.ToString("F2") + " B";
        else if (bytes >= 1 * 1024 && bytes < 1 * 1024 * 1024)
            size = (bytes / 1024.0).ToString("F2") + " KB";
        else if (bytes >= 1 * 1024 * 1024 && bytes < 1L * 1024 * 1024 * 1024)
            size = ((float)bytes / 1024 / 1024).ToString("F2") + " MB";
        else if (bytes >= 1L * 1024 * 1024 * 1024)
            size = ((float)bytes / 1024 / 1024 / 1024).ToString("F2") + " GB";
        return size;
    }

    /// <summary>
    /// 通过UITools.AddModelShaderAdapter(model);给UI模型添加组件
    /// 该函数会自动查找并添加 shader.texture对应dds纹理
    /// </summary>
    /// <param name="go"></param>
    public static void AddModelShaderAdapter(GameObject go)
    {
        // Adds UIModelShaderAdapter at most once, and ignores a null go.
        if (go != null
            && go.GetComponent<UIModelShaderAdapter>() == null)
        {
            go.AddComponent<UIModelShaderAdapter>();
        }
    }
}
