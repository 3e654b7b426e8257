using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UIFrameWork
{
    /// <summary>
    /// Base of every panel that UIManager opens by its ui name. The layer, type, destroy and hide
    /// models come from the prefab. UIManager calls OnLoaded once after the panel is created, then
    /// PreShow, OnShow and OnSortingOrderChange on each show, and OnHide on each hide.
    /// </summary>
    public class UIBase : MonoBehaviour
    {
        public UILayer uiLayer = UILayer.Default;
        public UIType uiType = UIType.Window;
        public UIDestroyModel destroyModel = UIDestroyModel.Never;
        public UIHideModel hideModel = UIHideModel.ActiveFalse;

        /// <summary>
        /// The ui name it was opened by, e.g. "ui_login_panel".
        /// </summary>
        public string UIName { get; set; }

        public bool IsShow { get; set; }

        public virtual void OnLoaded()
        {
        }

        public virtual void PreShow(UIBase _pre_ui, params object[] _args)
        {
        }

        public virtual void OnShow(UIBase _pre_ui, params object[] _args)
        {
        }

        public virtual void OnHide(UIBase _next_ui)
        {
        }

        /// <summary>
        /// Applies the order the manager gives this panel to its own Canvas, if it has one.
        /// </summary>
        public virtual void OnSortingOrderChange(int _newOrder)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas != null)
            {
                canvas.overrideSorting = true;
                canvas.sortingOrder = _newOrder;
            }
        }

        /// <summary>
        /// Adds action to go's EventTrigger (made when go has none) for events of type.
        /// </summary>
        public static void AddEventTrigger(GameObject go, EventTriggerType type, UnityAction<BaseEventData> action)
        {
            EventTrigger trigger = go.GetComponent<EventTrigger>();
            if (trigger == null)
            {
                trigger = go.AddComponent<EventTrigger>();
            }
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = type;
            entry.callback.AddListener(action);
            trigger.triggers.Add(entry);
        }

        /// <summary>
        /// As AddEventTrigger, but the event also goes on to the topmost object under the pointer
        /// that is not go or inside it, as the pointer event penetrateType names.
        /// </summary>
        public static void AddEventTriggerPenetrate(GameObject go, EventTriggerType type, UnityAction<BaseEventData> action, PenetrateTrigType penetrateType)
        {
            AddEventTrigger(go, type, (data) =>
            {
                action(data);
                PointerEventData pointer = data as PointerEventData;
                if (pointer == null)
                {
                    return;
                }
                List<RaycastResult> results = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pointer, results);
                foreach (RaycastResult result in results)
                {
                    if (result.gameObject.transform.IsChildOf(go.transform))
                    {
                        continue;
                    }
                    switch (penetrateType)
                    {
                        case PenetrateTrigType.PointDown:
                            ExecuteEvents.ExecuteHierarchy(result.gameObject, pointer, ExecuteEvents.pointerDownHandler);
                            break;
                        case PenetrateTrigType.PointUp:
                            ExecuteEvents.ExecuteHierarchy(result.gameObject, pointer, ExecuteEvents.pointerUpHandler);
                            break;
                        case PenetrateTrigType.Drag:
                            ExecuteEvents.ExecuteHierarchy(result.gameObject, pointer, ExecuteEvents.dragHandler);
                            break;
                        case PenetrateTrigType.EndDrag:
                            ExecuteEvents.ExecuteHierarchy<IEndDragHandler>(result.gameObject, pointer, (h, d) => h.OnEndDrag((PointerEventData)d));
                            break;
                    }
                    return;
                }
            });
        }

        /// <summary>
        /// Drops every entry of go's EventTrigger.
        /// </summary>
        public static void RemoveEventTriggerListener(GameObject go)
        {
            EventTrigger trigger = go.GetComponent<EventTrigger>();
            if (trigger != null)
            {
                trigger.triggers.Clear();
            }
        }

        public void HideSelf()
        {
            UIManager.Instance.HideUI(this);
        }
    }

    /// <summary>
    /// The pointer event AddEventTriggerPenetrate passes on to what lies under the object.
    /// </summary>
    public enum PenetrateTrigType
    {
        PointDown,
        PointUp,
        Drag,
        EndDrag,
    }
}
