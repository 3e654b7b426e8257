/*
 * Lets dragging this UI object spin a target transform about its local Y axis, 10 degrees per drag
 * event regardless of drag length. Y decreases for rightward drags and increases otherwise; drags
 * do nothing until SetTarget supplies a target.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ModelRotate : MonoBehaviour
{
    private Transform mTarget;

    void Start()
    {
        UIFrameWork.UIBase.AddEventTrigger(gameObject, EventTriggerType.BeginDrag, OnBeginDrag);
        UIFrameWork.UIBase.AddEventTrigger(gameObject, EventTriggerType.Drag, OnDrag);
        UIFrameWork.UIBase.AddEventTrigger(gameObject, EventTriggerType.EndDrag, OnDragEnd);
    }

    public void SetTarget(Transform target)
    {
        mTarget = target;
    }

    void OnBeginDrag(BaseEventData _data)
    {
       
    }

    void OnDrag(BaseEventData _data)
    {
        PointerEventData eventData = _data as PointerEventData;
        if (mTarget == null)
        {
            return;
        }
        // A zero horizontal delta falls into the else branch and still rotates.
        if (eventData.delta.x > 0)
        {
            mTarget.localEulerAngles -= new Vector3(0, 10, 0);
        }
        else
        {
            mTarget.localEulerAngles += new Vector3(0, 10, 0);
        }
    }

    void OnDragEnd(BaseEventData _data)
    {

    }
}
