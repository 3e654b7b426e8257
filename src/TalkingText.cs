/*
 * Reveals one line of dialogue at a time by widening a RectTransform from zero to the line's
 * measured width. CalculateString fits as many leading characters as the Text width allows, shows
 * them, resets the reveal and returns the rest. StartAnimation then restarts the timer, and Update
 * grows the rect each frame. When the time is used up, Update asks the talk panel for the next
 * string.
 */
using Game;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;

public class TalkingText : MonoBehaviour
{
    [SerializeField]
    private Text m_text;
    [SerializeField]
    private RectTransform m_rect;
    [SerializeField]
    private UITalkPanel m_talkPanel;

    /// <summary>
    /// Divisor that turns the measured width into the reveal duration: a width of 300 gives 300 /
    /// 10000 = 0.03, in the units that FloatTimeCounter.GetPassTime returns.
    /// </summary>
    private const float m_animationSpeed = 10000f;
    private float m_animationTime;

    private Font m_font;
    private int m_fontSize;
    private float m_width;
    private float m_stringWidth;
    private bool m_bAnimation;

    private FloatTimeCounter m_counter;
    private bool m_bAnimationOver = true;

    protected void Awake()
    {
        m_counter = new FloatTimeCounter();
        m_width = m_text.rectTransform.sizeDelta.x;
        m_font = m_text.font;
        m_fontSize = m_text.fontSize;
    }

    private void Update()
    {
        if (m_bAnimation)
        {
            float value = m_counter.GetPassTime() / m_animationTime;
            if (value > 1f)
            {
                value = 1f;
                m_bAnimation = false;
                m_bAnimationOver = true;

                m_talkPanel.NextString();
            }
            m_rect.sizeDelta = new Vector2(value * m_stringWidth, m_rect.sizeDelta.y);
        }

    }

    /// <summary>
    /// 获得分割后的字符
    /// </summary>
    public string CalculateString(string str)
    {
        int totalLen = 0;
        m_font.RequestCharactersInTexture(str, m_fontSize);
        CharacterInfo ch;

        int i = 0;
        for (; i < str.Length; i++)
        {
            m_font.GetCharacterInfo(str[i], out ch, m_fontSize);
            totalLen += ch.advance;
            // The character that crosses the width is added to totalLen, but the loop exits before
            // i advances, so that character goes into the returned remainder.
            if (totalLen > m_width)
            {
                break;
            }
        }
        m_bAnimation = false;
        m_bAnimationOver = true;
        m_text.text = str.Substring(0, i);
        // Adds 5 per shown character on top of the font advances; for example, 3 characters of
        // advance 20 give 60 + 15 = 75.
        m_stringWidth = totalLen + i * 5;
        m_rect.sizeDelta = new Vector2(0, m_rect.sizeDelta.y);
        m_animationTime = m_stringWidth / m_animationSpeed;
        return str.Remove(0, i);
    }

    /// <summary>
    /// 开始动画
    /// </summary>
    public void StartAnimation()
    {
        m_bAnimation = true;
        m_counter.ResetCounter();
        m_bAnimationOver = false;
    }
    
}
