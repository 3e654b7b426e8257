/*
 * Shows a timed banner for a newly opened function. PreShow hides the canvas group and loads the
 * icon, and once the icon is loaded it starts QueuePlay. QueuePlay fades the banner in after the
 * definition's delay, allows click-to-skip, and hides it after GameDefine.OpenExistenceTime.
 * Show_Function_Open is raised with true on show and false on hide.
 */
using UIFrameWork;
using Util;
using Util.Resources;
using DG.Tweening;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIFunctionOpenTips : UIBase {

    private Image icon;
    private Image skillIcon;
    private Image normalIcon;
    private GameObject effect;

    private OpenFunctionDef def;
    private CanvasGroup cg;

    private bool canSkip;
    private void Awake()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        normalIcon = icon;
        skillIcon = UITools.RecursionSearch(transform, "SkillIcon").GetComponent<Image>();
        cg = UITools.RecursionSearch(transform, "UI").GetComponent<CanvasGroup>();
        AddEventTrigger(gameObject, EventTriggerType.PointerClick, data =>
        {
            // Clicks before canSkip is set do nothing.
            if(canSkip)
            {
                StopCoroutine(QueuePlay());
                HideSelf();

            }
        });
    }
    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);

        // With no arguments, the previous definition and visibility are kept.
        if (_args.Length == 0)
        {
            return;
        }
        def = _args[0] as OpenFunctionDef;
        canSkip = false;

        cg.alpha = 0;

        ResourceManager.Instance.LoadSpriteAsset(def.m_iconName, s =>
        {
            if(s != null)
            {
                // Ids from 2001 up use the skill icon slot, lower ids the normal one; icon
                // points at the image last written.
                if(def.m_id < 2001)
                {
                    icon = normalIcon;
                    icon.sprite = s;
                }
                else
                {
                    skillIcon.sprite = s;
                    icon = skillIcon;
                }
            }
            else
            {
                // Without a sprite, the image that icon last pointed to is cleared.
                icon.sprite = null;
            }

            StartCoroutine(QueuePlay());
        },true);

        GameEventManager.Instance.OnEvent(GameEventEnum.Show_Function_Open, true);
    }

    public override void OnHide(UIBase _next_ui)
    {
        GameEventManager.Instance.OnEvent(GameEventEnum.Show_Function_Open, false);
    }

    System.Collections.IEnumerator QueuePlay()
    {
        yield return new WaitForSeconds(def.m_delay);
        cg.alpha = 1;
        // Skipping is allowed after 30% of the display time, and the banner hides after the
        // remaining 70%. With a display time of 10 s, that is 3 s and then 7 s, both counted after
        // def.m_delay.
        yield return new WaitForSeconds(GameDefine.OpenExistenceTime*0.3f);
        canSkip = true;
        yield return new WaitForSeconds(GameDefine.OpenExistenceTime*0.7f);
        ShortcutExtensions46.DOFade(cg, 0, 0.8f);
        HideSelf();
    }
}
