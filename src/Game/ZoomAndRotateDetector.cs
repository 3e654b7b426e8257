/*
 * Turns touch gestures into camera control: one tracked finger rotates the camera around x and y,
 * and two tracked fingers pinch to zoom. The touch count is not read from Input. AddTouch and
 * SubtractTouch keep it, and outside code must call them on each press and release; these calls
 * also record which finger ids to follow. Update reads the tracked fingers each frame and drives
 * the CameraContrller singleton, and does nothing while that singleton is absent. The static
 * isPointDown reports whether any touch is down.
 */
using UnityEngine;
using Util.SingleInstance;

namespace Game
{
    public class ZoomAndRotateDetector : MonoBehaviour
    {
        private int fingerId01;
        private int fingerId02;

        /// <summary>
        /// Kept by AddTouch and SubtractTouch. Update forces it back to 0 whenever Input reports no
        /// touches, so a missed release cannot leave it stuck above zero.
        /// </summary>
        private int touchCount;
        private bool isRotate;


        private float deltaRotateDelay;
        /// <summary>
        /// Static, so all instances share it and it reflects whichever instance updated last.
        /// </summary>
        public static bool isPointDown;
        // 重置旋转效果的延时
        public float delayRotateDuration = 0.1f;

        // x方向旋转的灵敏度
        public float sensiRotateX = 5f;
        // 缩放的灵敏度
        public float sensiZoom = 1f;
        // y方向旋转的灵敏度
        public float sensiRotateY = 20f;
        void Start()
        {
            // Registered here and removed in OnDestroy with the same handler, so the manager drops
            // the handler when the detector is destroyed.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Actor_Select, DisableRotatorForAMonment);
        }

        void OnDestroy()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Actor_Select, DisableRotatorForAMonment);
        }

        public void AddTouch()
        {
            touchCount++;
            // The newest touch is taken as the last entry of Input's touch list. On the second
            // press, the last two entries become the tracked pair.
            if (touchCount == 1 && Input.touchCount >= 1)
            {
                fingerId01 = Input.GetTouch(Input.touchCount - 1).fingerId;
            }
            if (touchCount == 2 && Input.touchCount >= 2)
            {
                fingerId01 = Input.GetTouch(Input.touchCount - 1).fingerId;
                fingerId02 = Input.GetTouch(Input.touchCount - 2).fingerId;
            }
        }

        void DisableRotatorForAMonment()
        {
            // Called on the Actor_Select event. Update resets the value to 0 on any frame whose
            // tracked count is not one.
            deltaRotateDelay = -0.2f;
        }

        public void SubtractTouch()
        {
            touchCount--;
            if (touchCount == 1)
            {
                fingerId02 = 0;
            }
            // When no hardware touches remain, both ids are cleared whatever the counter says.
            if (Input.touchCount == 0)
            {
                fingerId01 = 0;
                fingerId02 = 0;
            }
        }

        void Update()
        {
            if (MonoSingleInstanceNoCreate<CameraContrller>.instance == null)
            {
                return;
            }
            //如果touchCount是0，表示当前没有触控点击，所以直接关掉旋转效果和自动环绕效果
            if (touchCount == 0)
            {
                MonoSingleInstanceNoCreate<CameraContrller>.instance.StopRotate();
                isPointDown = false;
                return;
            }
            else
            {
                isPointDown = true;
            }

            //处理旋转或者缩放
            if (touchCount == 2)
            {
                // Pinch mode cancels any rotation first.
                MonoSingleInstanceNoCreate<CameraContrller>.instance.StopRotate();
                int count = 0;
                float deltaMag = 0;
                Vector2 touchPos01 = Vector2.zero;
                Vector2 touchDelta01 = Vector2.zero;
                Vector2 touchPos02 = Vector2.zero;
                Vector2 touchDelta02 = Vector2.zero;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    //Touch记录了触控的所有信息，包括触控点击位置position，ID编码fingerId
                    Touch tmpTouch = Input.GetTouch(i);
                    if (tmpTouch.fingerId == fingerId01)
                    {
                        touchPos01 = tmpTouch.position;
                        touchDelta01 = tmpTouch.deltaPosition; //deltaPosition指的是触摸记录上一次更新位置到本次更新位置的修正值；
                        count++;
                    }
                    if (tmpTouch.fingerId == fingerId02)
                    {
                        touchPos02 = tmpTouch.position;
                        touchDelta02 = tmpTouch.deltaPosition;
                        count++;
                    }
                }
                // Both tracked fingers must be found this frame, otherwise deltaMag stays 0.
                // Previous positions are rebuilt as position minus deltaPosition.
                if (count == 2)
                { // 测量两次触摸的离开的速度
                    float lastDis = Vector2.Distance(touchPos01 - touchDelta01, touchPos02 - touchDelta02);
                    float currentDis = Vector2.Distance(touchPos01, touchPos02);
                    deltaMag = lastDis - currentDis;
                }
                // Spreading the fingers from 100 to 110 px apart gives deltaMag -10, so Zoom
                // receives 1. The argument is clamped to -1..1, and the change must reach
                // sensiZoom.
                if (Mathf.Abs(deltaMag) >= sensiZoom)
                {
                    MonoSingleInstanceNoCreate<CameraContrller>.instance.Zoom(Mathf.Clamp(-deltaMag, -1, 1));
                }
            }
            if (touchCount == 1)
            {
                Vector2 deltaPos = Vector2.zero;
                int count = 0;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    //Touch记录了触控的所有信息，包括触控点击位置position，ID编码fingerId
                    Touch tmpTouch = Input.GetTouch(i);
                    if (tmpTouch.fingerId == fingerId01)
                    {
                        deltaPos = tmpTouch.deltaPosition;
                        count++;
                    }
                }
                if (count == 1)
                {
                    // Each axis is handled on its own: a drag below its sensitivity stops rotation
                    // on that axis, and a larger drag rotates with the delta clamped to ±20.
                    if (Mathf.Abs(deltaPos.y) >= sensiRotateY)
                    {
                        MonoSingleInstanceNoCreate<CameraContrller>.instance.RotateY(Mathf.Clamp(deltaPos.y, -20f, 20f));
                    }
                    else
                    {
                        MonoSingleInstanceNoCreate<CameraContrller>.instance.StopRotateY();
                    }
                    if (Mathf.Abs(deltaPos.x) >= sensiRotateX)
                    {
                        MonoSingleInstanceNoCreate<CameraContrller>.instance.RotateX(Mathf.Clamp(deltaPos.x, -20f, 20f));
                    }
                    else
                    {
                        MonoSingleInstanceNoCreate<CameraContrller>.instance.StopRotateX();
                    }
                }
            }
            else
            {
                // Runs for every count other than one, including two.
                deltaRotateDelay = 0;
            }


            if (Input.touchCount == 0)
            {
                touchCount = 0;
            }
        }
    }
}
