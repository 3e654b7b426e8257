using OrbCreationExtensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Util.SingleInstance;

public class SkillIconLockTip : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    //Target
    [HideInInspector] public int targetId;

    [HideInInspector] public GameObject fxPress;

    private void Awake()
    {
        // Resolved once by child name, so both pointer handlers depend on a child named
        // FX_Press_Lock being present.
        fxPress = transform.FindFirstChildWithName("FX_Press_Lock").gameObject;
    }

    public void CallTips()
    {
        // targetId is looked up as the skill's initial position; if no definition matches, no tip
        // is raised.
        SkillDef data = SkillDefManager.instance.GetDataByInitPos(targetId);
        if (data != null)
        {
            // The skill's required level fills a localized format string, which is sent as a
            // MoveTips event.
            Game.GameEventManager.instance.OnEvent(Game.GameEventEnum.MoveTips,
                string.Format(Util.Helper.GetLanguage(33), data.m_needLevel));
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The press effect stays visible only between pointer down and pointer up.
        fxPress.SetActive(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        fxPress.SetActive(false);
    }
}
