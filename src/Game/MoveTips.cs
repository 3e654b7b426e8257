/*
 * Shows queued text tips one at a time on screen. Callers raise the MoveTips event, and Show
 * queues the text and raises the Canvas sorting order. Update then takes one message each time the
 * counter passes 0.4, but not while the loading panel is reported as showing. Each message goes to
 * a MoveTipsNode from a static pool. The node animates itself and hands itself back through
 * RemoveNode when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util.SingleInstance;
using UIFrameWork;

namespace Game
{
	public class MoveTips : UIBase
    {


        [SerializeField]
        private MoveTipsNode m_node;

        /// <summary>
        /// Static, so every MoveTips instance shares one pool. Nodes pushed here stay parented
        /// under whichever MoveTips created them.
        /// </summary>
        static Stack<MoveTipsNode> m_nodeList = new Stack<MoveTipsNode>();

        /// <summary>
        /// Created in Start. Until then ShowNode returns early, so messages raised before the first
        /// frame wait in the queue.
        /// </summary>
        FloatTimeCounter m_timeCounter;

        Queue<string> m_queue = new Queue<string>();

        Canvas layerControl;
        bool isShowLoading;
        void Start()
        {
            m_timeCounter = new FloatTimeCounter();
        }

        void OnEnable()
        {
            SingleInstance<GameEventManager>.instance.AddEvent<string>(GameEventEnum.MoveTips, Show);
            SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.Show_Loading, OnLoadingShow);
        }

        void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent<string>(GameEventEnum.MoveTips, Show);
            SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.Show_Loading, OnLoadingShow);
        }

        void OnLoadingShow(bool state)
        {
            isShowLoading = state;
        }

        private void Show(string str)
        {           
            // Only queues the text here; Update shows it later at the paced rate. A burst of N
            // calls therefore takes about N × 0.4 to drain.
            m_queue.Enqueue(str);
            if (layerControl == null)
            {
                layerControl = GetComponent<Canvas>();
            }
            // Raised on every call, which keeps the tips above other canvases that use a lower
            // sorting order.
            layerControl.sortingOrder = 8000;
        }

        void Update()
        {
            if (m_queue.Count > 0 && !isShowLoading)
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
            // Rate limit: at most one message leaves the queue per interval. The counter is reset
            // only after one is shown.
            if (m_timeCounter.GetPassTime() > 0.4f)
            {
                var str = m_queue.Dequeue();
                var node = GetNode();
                if (node != null)
                {
                    node.gameObject.SetActive(true);
                    node.SetInfo(str);
                }
                m_timeCounter.ResetCounter();
            }
        }
         
        private MoveTipsNode GetNode()
        {
            if (m_nodeList.Count > 0)
            {
                var node = m_nodeList.Pop();
                // A pooled node whose GameObject was destroyed compares equal to null in Unity, so
                // a fresh one is instantiated instead.
                if (node != null)
                {
                    // Reused nodes are already parented, so they only move to the end to draw
                    // above sibling tips.
                    node.transform.SetAsLastSibling();
                }
                else
                {
                    node = Object.Instantiate(m_node);
                    if (node != null)
                    {
                        node.transform.SetParent(transform);
                        node.transform.localScale = Vector3.one;
                    }
                }
               
                return node;
            }
            else
            {
                var node = Object.Instantiate(m_node);
                if (node != null)
                {
                    node.transform.SetParent(transform);
                    node.transform.localScale = Vector3.one;
                }                
                return node;
            }
           
        }

        public static void RemoveNode(MoveTipsNode node)
        {
            node.gameObject.SetActive(false);
            m_nodeList.Push(node);
        }
    }
}
