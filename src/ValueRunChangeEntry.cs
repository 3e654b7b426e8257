/*
 * Animates a number changing from an old value to a new one, with a sliding background, a bobbing
 * arrow and a fade out. Resources for each direction come from inspector arrays of names and are
 * matched by name against the icons and fonts arrays. Each Show first kills the previous tweens
 * and resets positions, so a new change can interrupt one already running. The tweens are chained:
 * slide in, then count up or down with the arrow bobbing, then fade out and deactivate.
 */
using Util;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Game;
using System.Collections.Generic;

public class ValueRunChangeEntry : MonoBehaviour {
    public Sprite[] icons;
    public Font[] fonts;
    /// <summary>
    /// Per direction: index 0 names the background sprite, 1 the arrow sprite and 2 the font.
    /// Shorter arrays leave the rest unchanged.
    /// </summary>
    public string[] UpResource;
    public string[] DownResource;
	
	private Text power;
	private Image bg;
    private Image arrow;
    private Vector2 orginal;
    private Tweener loop;
    public bool hideArrow = false;
    public Dictionary<Type, string[]> dic = new Dictionary<Type, string[]>();
    /// <summary>
    /// The resource arrays are read into dic here, so they must be assigned in the inspector before
    /// Awake runs.
    /// </summary>
    void Awake()
    {
        dic.Add(Type.Up, UpResource);
        dic.Add(Type.Down, DownResource);
        power = UITools.RecursionSearch(transform, "Power").GetComponent<Text>();
        bg = UITools.RecursionSearch(transform, "Bg").GetComponent<Image>();
        arrow = UITools.RecursionSearch(transform, "Arrow").GetComponent<Image>();
        orginal = arrow.rectTransform.anchoredPosition;    
    }
    private Tween pos,run,fade;
    public void Show(Type type, long old, long current)
    {

        // Killing without completing keeps the old OnComplete callbacks from firing, so a stale
        // chain cannot hide the object mid-animation.
        if (pos != null)
            pos.Kill(false);
        if (run != null)
            run.Kill(false);
        if (fade != null)
            fade.Kill(false);
        if (loop != null)
            loop.Kill(false);
        arrow.rectTransform.anchoredPosition = orginal;
        bg.GetComponent<CanvasGroup>().alpha = 0;
        //背景初始化
        bg.rectTransform.anchoredPosition = Vector2.up * (int)type;
        // The enum value doubles as a vertical offset: the background starts at y = -52 for Up and
        // y = 0 for Down.
        if (dic[type].Length > 0)
            bg.sprite = GetSprite(dic[type][0]);
        if (dic[type].Length > 1)
            arrow.sprite = GetSprite(dic[type][1]);
        arrow.gameObject.SetActive(false);
        if (dic[type].Length > 2)
            power.font = GetFont(dic[type][2]);
        //内容
        power.text = old.ToString();
        //战力变化
        bg.GetComponent<CanvasGroup>().alpha = 1;
        // The slide targets the opposite offset, so Up moves from -52 to 0 and Down from 0 to -52,
        // over 0.35 seconds.
        pos = bg.rectTransform.DOAnchorPos(Vector2.up * (type == (int)Type.Down ? (int)Type.Up : 0), 0.35f)
            .OnComplete(() =>
            {
                if (!hideArrow)
                {
                    arrow.gameObject.SetActive(true);
                    // The arrow bobs 6 units in the direction of the change and loops forever (-1
                    // loops, yoyo) until it is killed after the fade.
                    float arrowPos = type == Type.Up ? arrow.rectTransform.anchoredPosition.y + 6 : arrow.rectTransform.anchoredPosition.y - 6;
                    loop = arrow.rectTransform.DOAnchorPosY(arrowPos, 0.35f)
                        .SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                }

                // Tweens the captured old value towards current over one second and writes it into
                // the text on every update.
                run = DOTween.To(() => old, x => old = x, current, 1f)
                    .OnUpdate(() =>
                    {
                        power.text = old.ToString();
                    })
                    .OnComplete(() =>
                    {
                        fade = bg.GetComponent<CanvasGroup>().DOFade(0, 0.5f).SetEase(Ease.InQuad)
                            .OnComplete(() =>
                            {
                                if (!hideArrow)
                                {
                                    loop.Kill(false);
                                    arrow.rectTransform.anchoredPosition = orginal;
                                }
                                gameObject.SetActive(false);
                            });
                    });
            });
    }
    public enum Type
    {
        Up = -52,
        Down = 0
    }
  
    /// <summary>
    /// Returns the first non-null sprite whose name matches, or null; a null result leaves the
    /// target sprite empty.
    /// </summary>
    Sprite GetSprite(string iconName)
    {
        foreach (var _sprite in icons)
        {
           
                if (_sprite != null && _sprite.name == iconName)
                    return _sprite;
        }
        return null;
    }
    Font GetFont(string fontName)
    {
        foreach (var _font in fonts)
        {
 
                if (_font != null && _font.name == fontName)
                    return _font;       
          
        }
        return null;
    }
}
