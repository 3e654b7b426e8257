/*
 * When the main character enters, deactivates every object in disableObjs and then activates every
 * object in enableObjs, so an object listed in both ends up active.
 */
using Game;
using UnityEngine;

namespace SingleMode
{
    /// <summary>
    /// 当主角进入一个区域
    /// disableObjs: 进入将会禁用的物体
    /// enableObjs: 进入将会启用的物体
    /// </summary>
    public class SingleModeTriggerForGameObject : MonoBehaviour
    {
        public GameObject[] disableObjs;
        public GameObject[] enableObjs;

        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<MainCharacterBase>() != null)
            {
                foreach (GameObject go in disableObjs)
                {
                    go.SetActive(false);
                }

                foreach (GameObject go in enableObjs)
                {
                    go.SetActive(true);
                }

                // Removing only the collider makes the swap happen once while the component stays
                // on the object.
                Destroy(GetComponent<Collider>());
            }
        }
    }
}
