/*
 * Shows a guild battle intro panel with a close button, plus a view action that opens the guild
 * panel and then hides this panel.
 */
using UnityEngine;

using UIFrameWork;
using UnityEngine.UI;
using Util.Resources;
using Util;
using Game;
using ProtoMessage;

namespace UI
{
    public class UIGuildBattleShowPanel : UIBase
    {


        [SerializeField]
        private Button buttonClose;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
        }

        public override void OnLoaded()
        {

            buttonClose.onClick.AddListener(HideSelf);

        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }



        /// <summary>
        /// The guild panel is shown first and this panel is hidden afterward. Three zero arguments
        /// go to ShowUI.
        /// </summary>
        public void OnClickChaKan()
        {

            UIFrameWork.UIManager.Instance.ShowUI("ui_guild_panel", 0, 0, 0);
            HideSelf();
        }
    }
}
