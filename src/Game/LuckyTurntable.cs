/*
 * After SetTime, spins the point transform about z at Speed degrees per second for ContinuousTime
 * seconds, then hands it to a one-second DOTween rotation that ends at Angle.
 */
using DG.Tweening;
using UnityEngine;

namespace Game
{
    public class LuckyTurntable : MonoBehaviour
    {
        public Transform point;

        bool _isRotate;

        /// <summary>
        ///角度
        /// </summary>
        public float Angle;

        /// <summary>
        /// 速度
        /// </summary>
        public float Speed = 2000;

        /// <summary>
        ///持久时间
        /// </summary>
        public float ContinuousTime = 2;

        private float _time;

        private void Update()
        {
            if (!_isRotate)
                return;

            if (Time.time < _time)
            {
                point.transform.Rotate(Vector3.forward * Speed * Time.deltaTime);
            }
            else
            {
                //停住
                point.transform.DORotate(new Vector3(0, 0, 360 + Angle), 1, RotateMode.FastBeyond360);
                _isRotate = false;
            }
        }

        public void SetTime()
        {
            _time = Time.time + ContinuousTime;
            _isRotate = true;
        }

        public void SetAngle(float angle)
        {
            Angle = angle;
        }
    }
}
