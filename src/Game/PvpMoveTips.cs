/*
 * Shows kill notices from battle beat messages one at a time. While this object is enabled, each
 * message from GameEventManager goes into a queue. Update takes one message off the queue whenever
 * the time counter reads more than 3, and puts it on a node under this transform. Each node plays
 * its own enter and exit animation and then calls the static RemoveNode. RemoveNode destroys the
 * node and pushes its reference onto a stack shared by every PvpMoveTips. GetNode pops from that
 * stack before it creates a new node.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using System.Timers;

namespace Game
{
    public class PvpMoveTips : UIBase
    {
        [SerializeField]
        private PvpMoveTipsNode m_node;
        /// <summary>
        /// Created in Start. ShowNode does nothing until it exists, and ShowNode resets it after
        /// each notice so later notices are spaced out.
        /// </summary>
        private FloatTimeCounter m_timeCounter;
        /// <summary>
        /// Static, so all instances share it. It holds references to nodes that RemoveNode has
        /// already destroyed.
        /// </summary>
        static Stack<PvpMoveTipsNode> m_nodeList = new Stack<PvpMoveTipsNode>();
        /// <summary>
        /// Show adds messages here, and ShowNode takes at most one per interval.
        /// </summary>
        Queue<BattleBeatResponse> m_queue = new Queue<BattleBeatResponse>(); // 击杀玩家信息
        private Canvas layerControl;
        private bool isShowLoading = false;

        void Start()
        {
            m_timeCounter = new FloatTimeCounter();
        }

        void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable means messages are only queued while
            // the object is enabled, and no handler stays registered after it is disabled.
            SingleInstance<GameEventManager>.instance.AddEvent<BattleBeatResponse>(GameEventEnum.Update_BattleBeatResponse, UpdateBattleBeatResponse);
        }

        void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent<BattleBeatResponse>(GameEventEnum.Update_BattleBeatResponse, UpdateBattleBeatResponse);
        }

        private void UpdateBattleBeatResponse(BattleBeatResponse msg)
        {
            Show(msg);
        }

        private void Show(BattleBeatResponse msg)
        {
            m_queue.Enqueue(msg);
            // The Canvas is looked up once, on the first message. Its sorting order is set again
            // on every message.
            if (layerControl == null)
                layerControl = GetComponent<Canvas>();
            layerControl.sortingOrder = 8000;
        }

        void Update()
        {
            // This runs every frame, but the timer check in ShowNode limits output. A burst of
            // three messages becomes three notices, each more than 3 counter units apart.
            if (m_queue.Count > 0)
            {
                ShowNode();
            }

        }

        void ShowNode()
        {
            if (m_timeCounter == null)
            {
                return;
            }
            if (m_timeCounter.GetPassTime() > 3)
            {
                // The message is dequeued before a node is fetched. If GetNode returns null, the
                // message is dropped and the timer is still reset.
                BattleBeatResponse msg = m_queue.Dequeue();

                PvpMoveTipsNode node = GetNode();
                if (node != null)
                {
                    node.gameObject.SetActive(true);
                    node.SetInfo(msg);
                }

                m_timeCounter.ResetCounter();
            }
        }

        PvpMoveTipsNode GetNode()
        {
            if (m_nodeList.Count > 0)
            {
                PvpMoveTipsNode node = m_nodeList.Pop();
                // A popped reference counts as non-null only if Unity has not yet finished
                // destroying it. A live node is moved to the last sibling so it draws on top of
                // the others.
                if (node != null)
                {
                    node.transform.SetAsLastSibling();
                }
                else
                {
                    // The reference was destroyed, so a new copy of the template is set up here,
                    // the same way as the empty-stack branch below.
                    node = GameObject.Instantiate(m_node);
                    if (node != null)
                    {
                        node.gameObject.SetActive(true);
                        node.transform.SetParent(this.transform);
                        // New nodes start at anchored (0, 80) with unit scale, under this
                        // transform.
                        node.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 80f);
                        node.transform.localScale = Vector3.one;
                    }
                }
                return node;
            }
            else
            {
                PvpMoveTipsNode node = GameObject.Instantiate(m_node);
                if (node != null)
                {
                    node.gameObject.SetActive(true);
                    node.transform.SetParent(this.transform);
                    node.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 80f);
                    node.transform.localScale = Vector3.one;
                }
                return node;
            }
        }

        /// <summary>
        /// Nodes call this when their animation ends or when the loading panel is shown. It
        /// destroys the node before pushing it.
        /// </summary>
        public static void RemoveNode(PvpMoveTipsNode node)
        {
            GameObject.Destroy(node.gameObject);
            m_nodeList.Push(node);
        }
    }

    /// <summary>
    /// One kill notice: killer and victim names and heads, a transform-state icon, and a connecting
    /// line.
    /// </summary>
    public class PvpMoveTipsNode : MonoBehaviour
    {
        [SerializeField]
        private Text textKillName;
        [SerializeField]
        private Image iconKill;
        [SerializeField]
        private Text textKillState;
        [SerializeField]
        private Text textKilledName;
        [SerializeField]
        private Image iconKilled;
        [SerializeField]
        private Image iconState;
        [SerializeField]
        private Image iconLine;
        [SerializeField]
        private GameObject kill;
        [SerializeField]
        private GameObject killed;

        void Awake()
        {

        }

        void Start()
        {

        }

        public void SetInfo(BattleBeatResponse msg)
        {
            textKilledName.text = msg.killedPlayerName;
            // Head sprites load through callbacks, so the icons appear whenever loading finishes.
            // The names appear immediately.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((Career_Type)(msg.killedPlayerJob), (Sex_Type)(msg.killedPlayerSex)), delegate (Sprite sprite)
            {
                iconKilled.enabled = true;
                iconKilled.sprite = sprite;
            });

            textKillName.text = msg.killPlayerName;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((Career_Type)(msg.killPlayerJob), (Sex_Type)(msg.killPlayerSex)), delegate (Sprite sprite)
            {
                iconKill.enabled = true;
                iconKill.sprite = sprite;
            });

            // Only the six listed TransformType values pick a state sprite name. Any other type
            // leaves imgName empty, and that empty name is still passed to the load below.
            string imgName = string.Empty;
            switch (msg.type)
            {
                case (int)TransformType.Ban:
                    imgName = "jibaile";
                    break;
                case (int)TransformType.Liuzhubajie:
                    imgName = "wrnd";
                    break;
                case (int)TransformType.Monkey_jsws:
                    imgName = "jsws";
                    break;
                case (int)TransformType.Monkey_sdss:
                    imgName = "sdss";
                    break;
                case (int)TransformType.Monkey_xfe:
                    imgName = "tsxf";
                    break;
                case (int)TransformType.Monkey_Yellow_Super:
                    imgName = "bzjl";
                    break;
            }
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(imgName, delegate (Sprite sprite)
            {
                iconState.gameObject.SetActive(true);
                iconState.sprite = sprite;
                iconState.SetNativeSize();
            });

            // Both panels slide apart for 0.3: the killer to x −135 and the victim to x +135. When
            // the victim slide ends, the state and line icons fade in over 0.5. After a delay of
            // 2, the node fades and shrinks, and after a second delay of 2 it removes itself.
            kill.transform.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-135f, 0f), 0.3f);
            killed.transform.GetComponent<RectTransform>().DOAnchorPos(new Vector2(135f, 0f), 0.3f).OnComplete(() =>
            {
                iconState.DOFade(1, 0.5f);
                iconLine.DOFade(1, 0.5f);
                Helper.AddDelayAction(2f, () =>
                {
                    // GetComponents returns only the Image components on this GameObject itself,
                    // not on its children.
                    Image[] images = this.transform.GetComponents<Image>();
                    foreach (var img in images)
                    {
                        img.DOFade(0, 0.35f);
                    }
                    // Scaling both axes to 0 over 0.25 collapses the node before RemoveNode runs.
                    this.transform.DOScaleY(0, 0.25f);
                    this.transform.DOScaleX(0, 0.25f);
                    Helper.AddDelayAction(2f, () =>
                    {
                        PvpMoveTips.RemoveNode(this);
                    });

                });

            });
        }

        public void Update()
        {
            // While the loading panel is shown, the node removes itself instead of waiting for its
            // animation to finish.
            if (UIManager.Instance.IsShowPanel("ui_loading_panel"))
            {
                PvpMoveTips.RemoveNode(this);
            }
        }
    }
}
