using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// One notice: it rises 100 units over MAX_TIME seconds, then hides and returns itself to the
    /// MoveTips pool.
    /// </summary>
    public class MoveTipsNode : MonoBehaviour
    {
        [SerializeField]
        public Text m_text;

        [SerializeField]
        private RectTransform m_transform;

        bool m_isWorking;

        FloatTimeCounter m_time;

        readonly float MAX_TIME = 1.0f;
        Vector2 m_startPos;
        Vector2 m_endPos;

        void Awake()
        {
            // The start position is captured once in Awake, so each reuse restarts from the same
            // spot.
            m_endPos = m_startPos = m_transform.anchoredPosition;
            m_endPos.y += 100;
            m_time = new FloatTimeCounter();
        }

        void Start()
        {

        }

        public void SetInfo(string str)
        {
            m_text.text = str;
            m_isWorking = true;
            m_time.ResetCounter();
            m_transform.anchoredPosition = m_startPos;
        }

        // Update is called once per frame
        public void Update()
        {
            if (m_isWorking)
            {
                if (m_time.GetPassTime() > MAX_TIME)
                {
                    m_transform.gameObject.SetActive(false);
                    m_isWorking = false;
                    MoveTips.RemoveNode(this);
                }
                else
                {
                    m_transform.anchoredPosition = Vector2.Lerp(m_startPos, m_endPos, m_time.GetPassTime() / MAX_TIME);
                }
                
            }
            // If the loading panel shows up, the text is re-raised as a new MoveTips event so it
            // reappears after loading instead of being lost. This runs only while the node is working.
            var isSHow = UIManager.Instance.IsShowPanel("ui_loading_panel");
            if (m_isWorking && isSHow)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, m_text.text);
                m_transform.gameObject.SetActive(false);
                m_isWorking = false;
                MoveTips.RemoveNode(this);
            }
        }
    }
}
