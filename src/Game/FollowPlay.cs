/*
 * Moves its object from where it started to the target's position plus offset, shrinking child
 * particle systems on the way, then destroys the object unless dontDestroyed is set.
 * DropItemPlayer adds it to picked and locally dropped items.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// 飞向目标点
    /// </summary>
    public class FollowPlay : MonoBehaviour
    {
        public Vector3 originPos;       //起始位置
        public Transform target;        //目标位置
        public float speed = 4f;        //飞行加速度倍数，值越大，飞的越快
        public Vector3 offset = Vector3.up;
        public bool dontDestroyed = false;  //目标点就是image，不能删除

        [HideInInspector]
        public float delayTime = 0;     //延时播放延迟时间
        private float deltaTime = 0;    //位移差值
        private bool motionCompleted = false;

        ParticleSystem[] psList;

        void Start()
        {
            originPos = transform.position;     //记录起始位置
            psList = transform.GetComponentsInChildren<ParticleSystem>();
        }

        void Update()
        {
            // Motion waits while delayTime is not negative, so a delay of 0 still holds it for one
            // frame: the first Update pushes the value below zero and returns.
            if (delayTime >= 0)
            {
                delayTime = delayTime - Time.deltaTime;
                return;
            }

            if (motionCompleted)
                return;

            // With no target, progress stops and the object stays where it is.
            if (target != null)
            {
                // Progress grows by frame time times speed. With speed 4 the trip takes 0.25 s,
                // and at 0.125 s progress is 0.5, so particles are at half scale.
                deltaTime = deltaTime + Time.deltaTime * speed;
                Vector3 v = Vector3.one * (1.0f - deltaTime);//特效缩小
                for (int i = 0; i < psList.Length; i++)
                {
                    psList[i].transform.localScale = v;
                }

                // The target is read every frame, so a moving target is followed. Lerp clamps
                // progress at 1, so the final frame lands exactly on target plus offset.
                transform.position = Vector3.Lerp(originPos, target.position + offset, deltaTime);

                if(deltaTime >= 1.0f)
                {
                    motionCompleted = true;
                    if(!dontDestroyed)
                        Destroy(this.gameObject);
                }
            }
        }
    }
}
