/*
 * Shows a talent node identified by aptitude type and cell position, passed as two int arguments,
 * and on Levelup asks SkillTalentInfoManager to upgrade that node. The text field prints the two
 * raw numbers as "type, position".
 */
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    ///     天赋详情界面
    /// </summary>
    public class UITalentTipsPanel : UIBase
    {
        public Button buttonClose;

        public Text textTest;

        /// <summary>
        ///     所属资质
        /// </summary>
        private int type;

        /// <summary>
        ///     所属资质对应格子
        /// </summary>
        private int position;

        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(() => { HideSelf(); });
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // Both arguments must be boxed ints; Levelup uses the values stored here, so it
            // targets whichever node was last shown.
            type = (int) _args[0];
            position = (int) _args[1];
            textTest.text = string.Format("{0}, {1}", (int) _args[0], (int) _args[1]);
        }

        /// <summary>
        /// 天赋点升级
        /// </summary>
        public void Levelup()
        {
            SkillTalentInfoManager.instance.RequestTalentNodeLevelup(type, position);
        }
    }
}
