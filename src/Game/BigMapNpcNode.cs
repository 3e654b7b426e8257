using UnityEngine;
using Util.Pool;
using UnityEngine.UI;

namespace Game
{
    class BigMapNpcNode : MonoBehaviour, IPoolObjectBase
    {
        [SerializeField]
        Text m_name = null;

        [SerializeField]
        Image m_image = null;
        /// <summary>
        /// Pooled list row.
        /// </summary>
        public BigMapNpcNode()
        {
        }

        /// <summary>
        /// Replaces the listener added by any earlier call, so a reused row fires only its
        /// current action. The action runs only when the toggle turns on.
        /// </summary>
        public void Set(string name, bool show, System.Action action)
        {
            m_name.text = name;
            m_image.enabled = show;
            Toggle toggle = GetComponent<Toggle>();
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener((bool value) =>
            {
                if (value)
                {
                    action();
                }
            });
        }

        public void PoolInitObject()
        {
            gameObject.SetActive(true);
        }

        public void PoolUnInitObject()
        {
            gameObject.SetActive(false);
        }
    }
}
