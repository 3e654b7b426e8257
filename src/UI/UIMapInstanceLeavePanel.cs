/*
 * Shows a countdown for leaving an instance. PreShow reads the display time from the current
 * instance definition and creates a FloatTimeCounter. Update then counts down and hides the panel
 * when the time is up. LeaveMapinstance sends the leave request straight away and hides the panel.
 */
using UIFrameWork;
using UnityEngine.UI;
using Game;
using Util;
using ProtoMessage;

namespace UI
{
    public class UIMapInstanceLeavePanel : UIBase
    {
        public Text textTime;
        private FloatTimeCounter m_Counter;
        private int m_time;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (BaseManager<MapInstanceData>.Instance.m_curDef != null)
            {
                // m_result_show_time is in milliseconds and integer division truncates, so 4500
                // gives 4 seconds. When m_curDef is null, m_Counter is never created and Update
                // hides the panel.
                m_time = BaseManager<MapInstanceData>.Instance.m_curDef.m_result_show_time / 1000;
                // Definition type 6 hides the panel at once, although the counter below is still
                // created.
                if (BaseManager<MapInstanceData>.Instance.m_curDef.m_type == 6)
                {
                    HideSelf();
                }
                m_Counter = new FloatTimeCounter();
            }
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
        }

        private void Update()
        {
            if (m_Counter == null)
            {
                HideSelf();
                return;
            }
            if (m_Counter.GetPassTime() < m_time)
            {
                // Shows whole seconds left. With m_time 4 and 1.3 seconds passed, (int)1.3 is 1,
                // so 3 is shown.
                textTime.text = string.Format(Helper.GetLanguage(50010323)+"({0}s)", (m_time - (int)m_Counter.GetPassTime()));
            }
            else
            {
                HideSelf();
            }
        }

        /// <summary>
        /// 离开副本
        /// </summary>
        public void LeaveMapinstance()
        {
            // The leave request is sent before hiding, so leaving does not wait for the countdown.
            BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
            HideSelf();
        }
    }
}
