using UnityEngine;

namespace Game
{
    /// <summary>
    /// Skill camera effects on the main camera, applied in LateUpdate on top of the position
    /// CameraContrller sets each frame: Shake jitters the camera, ZoomIn / ZoomOut move it along
    /// its view and come back after autoRecoverDelay, Recover returns to the preset distance.
    /// </summary>
    public class ShakeCamera : MonoBehaviour
    {
        private CameraShakeInfo info = new CameraShakeInfo();
        private float shakeStart = -1f;
        private float nextShakeTime;
        private Vector3 shakeOffset;
        private float zoomFrom;
        private float zoomTo;
        private float zoomStart = -1f;
        private float recoverTime = -1f;
        private float zoom;
        private Vector3 applied;
        private Vector3 lastSet;

        public void UpdateInfo(CameraShakeInfo shakeInfo)
        {
            info = shakeInfo;
        }

        public void Shake()
        {
            shakeStart = Time.time + info.delayTime;
            nextShakeTime = shakeStart;
        }

        public void ZoomIn()
        {
            StartZoom(info.zoomIntensity * Random.Range(info.zoomRandomRate, 1f));
            recoverTime = Time.time + info.zoomDuration + info.autoRecoverDelay;
        }

        public void ZoomOut()
        {
            StartZoom(-info.zoomIntensity * Random.Range(info.zoomRandomRate, 1f));
            recoverTime = Time.time + info.zoomDuration + info.autoRecoverDelay;
        }

        public void Recover()
        {
            StartZoom(0f);
            recoverTime = -1f;
        }

        private void StartZoom(float target)
        {
            zoomFrom = zoom;
            zoomTo = target;
            zoomStart = Time.time;
        }

        private void LateUpdate()
        {
            Camera cam = Camera.main;
            if (cam == null)
            {
                return;
            }
            float now = Time.time;
            if (recoverTime > 0f && now >= recoverTime)
            {
                Recover();
            }
            if (zoomStart >= 0f)
            {
                float t = info.zoomDuration > 0f ? Mathf.Clamp01((now - zoomStart) / info.zoomDuration) : 1f;
                zoom = Mathf.Lerp(zoomFrom, zoomTo, t);
                if (t >= 1f)
                {
                    zoomStart = -1f;
                }
            }
            shakeOffset = Vector3.zero;
            if (shakeStart >= 0f && now >= shakeStart)
            {
                if (now > shakeStart + info.shakeDuration)
                {
                    shakeStart = -1f;
                }
                else if (now >= nextShakeTime)
                {
                    nextShakeTime = now + 1f / Mathf.Max(1, info.shakeFps);
                    shakeOffset = Random.insideUnitSphere * (info.shakeIntensity * 0.01f);
                }
            }
            // The offset is applied on the position CameraContrller set this frame; when nothing
            // moved the camera since the last frame, the old offset is taken off first.
            Vector3 basePos = cam.transform.position == lastSet ? lastSet - applied : cam.transform.position;
            applied = cam.transform.forward * zoom + shakeOffset;
            lastSet = basePos + applied;
            cam.transform.position = lastSet;
        }
    }
}
