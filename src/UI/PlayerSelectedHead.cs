/*
 * Shows the name and head icon of the OtherPlayer passed as the first show argument. Clicking the
 * header opens the interactive panel for that player's ID with the scene filter, then hides this
 * panel.
 */
using UIFrameWork;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using Game;
using Util;
using Util.SingleInstance;
using Util.Resources;
using ProtoMessage;


namespace UI
{
    public class PlayerSelectedHead : UIBase
    {
        [SerializeField]
        private Image m_head;
        [SerializeField]
        private Text m_name;
        private OtherPlayer m_character;

        public override void OnLoaded()
        {
            base.OnLoaded();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // When _args is null or empty, the condition is false, so the name and head stay
            // unchanged and m_character keeps the player from the previous show.
            if (_args?.Length > 0)
            {
                // The first argument is expected to be an OtherPlayer. The cast yields null for
                // any other type.
                this.m_character = _args[0] as OtherPlayer;
                m_name.text = m_character.mInfoBase.Name;
                // The head sprite is chosen by career and sex and arrives later through the
                // callback.
                SingleInstance<ResourceManager>.instance.LoadSpriteAsset(UIHelper.GetRectHeadIconName(m_character.m_info.Career, m_character.m_info.Sex), (Sprite sprite) =>
                {
                    m_head.sprite = sprite;
                });
            }
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        public void OnClick()
        {
            // This uses the player stored by the latest OnShow that had arguments.
            UIManager.Instance.ShowUI("ui_interactive_panel", m_character.m_info.ID, GameDefine.INTERACTIVE_FILTER.Scene);
            CloseClick();
        }


        public void CloseClick()
        {
            HideSelf();
        }

    }
}
