/*
 * Holds the tuning values the camera controller instantiates from the CameraDefaultParams resource
 * and reads every frame. Distances are world units, and angles are degrees compared against
 * eulerAngles.x.
 */
using UnityEngine;

namespace Game
{
    public class CameraDefaultParams : MonoBehaviour
    {
        public float defaultRotateHorizol;

        [Header("相机智能校正")]
        public bool isAutoFixed;
        public AnimationCurve curveFixedRotateSpeed;

        [Header("旋转部分")]
        public float maxAngle = 45f;
        public float minAngle = 5f;
        public float rotateSpeedX = 10f;
        public float rotateSpeedY = 5f;
        public Vector3 offset = Vector3.up;
        public float defaultRotateVerticle = 35f;

        [Header("缩放部分")]
        public float zoomSpeed = 1f;
        public float zoomAtten = 3f;
        public float maxDistance = 10;
        public float minDistance = 2f;
        public float defaultDistance = 7f;

        public float colliderHeightOffset = 2f;


        public float autoRotateSpeed = 80f;

        [Header("飞行状态参数")]
        public float flyMaxAngle = 45f;
        /// <summary>
        /// 315 reads as 45 degrees above the horizon in the 0..360 eulerAngles range; while flying,
        /// pitches between flyMaxAngle and flyMinAngle are rejected.
        /// </summary>
        public float flyMinAngle = 315f;
     
    }
}
