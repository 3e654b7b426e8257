/*
 * Arena ready-check panel holding two arrays of team nodes, a name, tips and two buttons. Closing
 * and giving up both end in HideSelf. The serialized nodes and texts are not written by the
 * methods here.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Game;
namespace UI
{
    public class UIArenaReadyPanel : UIBase
    {
        [SerializeField]
        private TeamReadyNode[] m_playerNodeA;
        [SerializeField]
        private TeamReadyNode[] m_playerNodeB;

        [SerializeField]
        private UnityEngine.UI.Text m_name = null;
        [SerializeField]
        private UnityEngine.UI.Text m_tips = null;
        [SerializeField]
        private UnityEngine.UI.Text m_giveUpButtonText = null;

        [SerializeField]
        private UnityEngine.UI.Button m_giveUp = null;

        [SerializeField]
        private UnityEngine.UI.Button m_ready = null;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length==1)
            {
             
            }
        }

        public override void OnLoaded()
        {
           
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
           
        }
        /// <summary>
        /// 退出
        /// </summary>
        public void OnClose()
        {
            HideSelf();
        }

        public void OnReady()
        {
        }

        /// <summary>
        /// Giving up goes through OnClose, so both buttons share the one hide path.
        /// </summary>
        public void OnGiveUp()
        {
            OnClose();
        }
    }
}
