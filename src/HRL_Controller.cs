/*
 * Scrolls announcement text across one of two banner frames, Normal and Senior, which run
 * independently and each have their own coroutine, message queue and fade tween. StartRoll queues
 * the text if that frame is already scrolling. Otherwise it shows the frame, measures the text and
 * starts Roll. Roll moves the text left on each fixed step until it has travelled its width plus
 * the viewport width. It then clears the coroutine field and either starts the next queued message
 * or fades the frame out.
 */
using Game;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using Util.Network;
using UnityEngine;
using UnityEngine.UI;
using Util;
using DG.Tweening;
using System;

//　HorseRace-Light 跑马灯系统

public class HRL_Controller : BaseMonoManager<HRL_Controller>
{
   public enum HRL_Type
    {
        Normal,
        Senior,
    }

    public struct MsgData
    {
        public string content;
        public HRL_Type type;
    }

    /// <summary>
    /// 跑马灯滚动速度
    /// </summary>
    [Header("滚动速度")]
    public float velocity;

    // 两种跑马灯
    private Image normal;
    private Image senior;
    // 两种跑马灯协程
    private Coroutine currentRoll_Normal;
    private Coroutine currentRoll_Senior;
    // 消息队列
    private Queue<MsgData> msgQueue_Normal;
    private Queue<MsgData> msgQueue_Senior;

    // tweeners
    private Tweener tweener_A_Normal;
    private Tweener tweener_A_Senior;

    private new void Awake()
    {
        base.Awake();
        normal = UITools.RecursionSearch(this.transform, "Normal").GetComponent<Image>();
        senior = UITools.RecursionSearch(this.transform, "Senior").GetComponent<Image>();

        msgQueue_Normal = new Queue<MsgData>();
        msgQueue_Senior = new Queue<MsgData>();
    }

    public void StartRoll(string content, HRL_Type type)
    {
        // A non-null coroutine field means that frame is still scrolling, so the message waits its
        // turn in that frame's queue.
        if (currentRoll_Normal != null && type == HRL_Type.Normal)
        {
            msgQueue_Normal.Enqueue(new MsgData()
            {
                content = content,
                type = type
            });
            return;
        }
        else if (currentRoll_Senior != null && type == HRL_Type.Senior)
        {
            msgQueue_Senior.Enqueue(new MsgData() 
            { 
                content = content,
                type = type
            });
            return;
        }

        // Killing the pending fade stops the fade from the previous message from hiding the frame
        // that is about to be shown.
        var tweener = type == HRL_Type.Normal?  tweener_A_Normal : tweener_A_Senior;
        if (tweener != null)
            tweener.Kill();
        SetCurrentHRL(type, content, out Image frame, out ImageTextControl contentText);
        var contentWidth = GetRealWidth(content, contentText);
        var effectWidth = UITools.RecursionSearch(frame.transform, "ViewPort").GetComponent<RectTransform>().sizeDelta.x;
        // The text starts at x = 0; for example, text 300 wide in a 400-wide viewport gives an
        // endPos of 700.
        var endPos = contentWidth + effectWidth;
        if(type == HRL_Type.Normal)
            currentRoll_Normal = StartCoroutine(Roll(endPos, type, frame, contentText));
        else
            currentRoll_Senior = StartCoroutine(Roll(endPos, type, frame, contentText));
    }

    void SetCurrentHRL(HRL_Type type, string content, out Image frame, out ImageTextControl contenText)
    {
        frame = type == HRL_Type.Normal ? normal : senior;
        // Full alpha and raycast blocking undo the state that the fade at the end of Roll leaves
        // behind.
        frame.GetComponent<CanvasGroup>().alpha = 1;
        frame.GetComponent<CanvasGroup>().blocksRaycasts = true;
        contenText = UITools.RecursionSearch(frame.transform, "Content").GetComponent<ImageTextControl>();
        contenText.GetComponent<Text>().raycastTarget = false;
        contenText.GetComponent<Text>().rectTransform.anchoredPosition = Vector2.zero;
        contenText.GetComponent<ImageTextControl>().Text = content;
    }

    private float GetRealWidth(string content, ImageTextControl contenText)
    {
        // Each link is replaced by colored plain text of its label, and that version is measured.
        // The original content, links included, is then put back.
        if(content.Contains("</link>"))
        {
            StringBuilder sb = new StringBuilder();
            int index = 0;
            foreach (Match m in Image_Text._LinkTextTagRegex.Matches(contenText.Text))
            {
                sb.Append(contenText.Text.Substring(index, m.Index - index));
                sb.Append(string.Format("<color={0}>", m.Groups[2]));
                sb.Append(m.Groups[3].Value);
                sb.Append("</color>");
                index = m.Index + m.Length;
            }

            sb.Append(contenText.Text.Substring(index, contenText.Text.Length - index));

            contenText.Text = sb.ToString();
            var width = contenText.GetComponent<Text>().preferredWidth;
            contenText.Text = content;

            return width;
        }
        else
        {
            return contenText.GetComponent<Text>().preferredWidth;
        }
    }

    private IEnumerator Roll(float endPos, HRL_Type type, Image frame, ImageTextControl contenText)
    {
        while (contenText.GetComponent<Text>().rectTransform.anchoredPosition.x > -endPos)
        {
            //实际计算位置
            Vector2 pos = contenText.GetComponent<Text>().rectTransform.anchoredPosition;
            pos.x -= velocity;
            contenText.GetComponent<Text>().rectTransform.anchoredPosition = pos;

            yield return new WaitForFixedUpdate();
        }

        contenText.GetComponent<Text>().raycastTarget = false;
        if (type == HRL_Type.Normal)
            currentRoll_Normal = null;
        else
            currentRoll_Senior = null;

        var msgQueue = type == HRL_Type.Normal ? msgQueue_Normal : msgQueue_Senior;
        if (msgQueue.Count > 0)
        {
            var msg = msgQueue.Dequeue();
            StartRoll(msg.content, msg.type);
        }
        else
        {
            if(type == HRL_Type.Normal)
                tweener_A_Normal = frame.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
            else
                tweener_A_Senior = frame.GetComponent<CanvasGroup>().DOFade(0, 0.5f);

            // Raycasts are released at once, while the alpha fades over half a second.
            frame.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    /// <summary>
    /// 析构函数
    /// </summary>
    public override void Free()
    {

    }
}
