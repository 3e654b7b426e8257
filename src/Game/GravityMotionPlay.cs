/*
 * Flies the flyer node along a gravity arc from startPos to this object's position in duration
 * seconds, spinning it. It shows the holder node after delay seconds. Once both times have passed
 * and the holder is active, the component removes itself and leaves the nodes in place.
 */
using System.Collections;
using UnityEngine;

namespace Game
{
    public class GravityMotionPlay : MonoBehaviour {
        [Header("飞行节点")]
        [SerializeField]
        public Transform flyer;
        [Header("延时出现节点")]
        [SerializeField]
        public Transform holder;
        [Header("测试用，起始位置")]
        public Vector3 startPos;                    //起始位置
        [Header("飞行参数 ")]
        [Tooltip("飞行时间")]
        public float duration = 0.6f;
        [Tooltip("延时出现时间")]
        public float delay = 0.6f;
        [Tooltip("重力")]
        public float gravity = 10;
        [Tooltip("旋转速度")]
        public float rotateSpeed = 240;

        private float deltaTime = 0;                  //每帧计数

        private Vector3 endPos;                       //结束位置
        private Vector3 speedMotion = Vector3.zero;
        // Use this for initialization
        void Start() {

        }

        private void OnEnable()
        {
            // Without both nodes the component removes itself and does nothing.
            if (flyer == null || holder == null)
            {
                Destroy(this);
                return;
            }

            holder.gameObject.SetActive(false);

            endPos = transform.position;
            float hDis = endPos.y - startPos.y;
            // The height at time d must be start.y + vy·d − ½g·d² = end.y, so vy = (hDis +
            // ½g·d²)/d. With the defaults and a rise of 1: (1 + 1.8)/0.6 ≈ 4.67 per second.
            // Horizontal speeds are distance over duration.
            float vSpeed = hDis + 0.5f * gravity * Mathf.Pow(duration, 2);
            speedMotion.y = vSpeed / duration;
            speedMotion.x = (endPos.x - startPos.x) / duration;
            speedMotion.z = (endPos.z - startPos.z) / duration;
            flyer.position = startPos;
            flyer.LookAt(endPos);
            StartCoroutine(ShowHolder());
        }

        IEnumerator ShowHolder()
        {
            yield return new WaitForSeconds(delay);
            holder.gameObject.SetActive(true);
        }

        // Update is called once per frame
        void Update()
        {
            //计时处理
            deltaTime += Time.deltaTime;
            if (deltaTime >= delay
                && deltaTime >= duration
                && holder.gameObject.activeSelf)
            {
                // Only this component is destroyed, not its GameObject.
                Destroy(this);
            }

            // Gravity lowers the vertical speed each frame before the move. The flyer turns by
            // rotateSpeed degrees per second.
            speedMotion.y -= Time.deltaTime * gravity;
            flyer.position += (Time.deltaTime * speedMotion);
            flyer.Rotate(transform.right, rotateSpeed * Time.deltaTime);
        }
    }

}
