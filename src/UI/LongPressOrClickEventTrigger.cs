/*
 * Tells a click from a long press by timing from pointer down and checking the elapsed time once
 * per frame in Update.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI
{
    /// <summary>
    /// One press on the object: held for durationThreshold seconds it fires onLongPress once,
    /// released sooner it fires onClick. onPointerUp runs on every release.
    /// </summary>
    public class LongPressOrClickEventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        public float durationThreshold = 0.5f;
        public UnityEvent onClick = new UnityEvent();
        public UnityEvent onLongPress = new UnityEvent();
        public Action onPointerUp;

        private bool isPointerDown;
        private bool longPressTriggered;
        private float pressTime;

        private void Update()
        {
            // With pressTime 10.0 and threshold 0.5, the long press fires on the first frame whose
            // Time.time is at least 10.5; Time.time is scaled, so a timeScale of 0 holds it off.
            if (isPointerDown && !longPressTriggered && Time.time - pressTime >= durationThreshold)
            {
                longPressTriggered = true;
                onLongPress.Invoke();
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            isPointerDown = true;
            longPressTriggered = false;
            pressTime = Time.time;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // After a long press, or after the pointer left and cleared isPointerDown, no click is
            // sent.
            if (isPointerDown && !longPressTriggered)
            {
                onClick.Invoke();
            }
            isPointerDown = false;
            if (onPointerUp != null)
            {
                onPointerUp();
            }
        }

        /// <summary>
        /// Leaving the object cancels both the pending long press and the click, though onPointerUp
        /// still runs on release.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            isPointerDown = false;
        }
    }
}
