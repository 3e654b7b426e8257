/*
 * Shows a skill's name in 【】 brackets and its description, looked up by the skill id passed as the
 * only argument; with any other argument count, the texts are left unchanged.
 */
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UISkillTipPanel : UIBase
    {
        [SerializeField] private Text textTitle;

        [SerializeField] private Text textDesc;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length == 1)
            {
                int skillId = (int) _args[0];
                var skillInfo = SingleInstance<SkillDefManager>.instance.GetDataByID(skillId);
                textTitle.text = string.Format("【{0}】", skillInfo.m_name);
                textDesc.text = skillInfo.m_des;
            }
        }
    }
}
