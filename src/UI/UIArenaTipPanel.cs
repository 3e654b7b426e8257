/*
 * Arena tip panel whose Leave button, wired once in OnLoaded, opens a simple tips dialog with a
 * localized message and a result callback.
 */
using System;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
namespace UI
{
    public class UIArenaTipPanel : UIBase
    {
        [SerializeField]
        private Button btnLeave;

        static Action<bool> callback;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
        }
        public override void OnLoaded()
        {
            btnLeave.onClick.AddListener(OnClickLeave);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        void OnClickLeave()
        {
            
            UITipsPanel.DoSimple(Helper.GetLanguage(50010174), true, (bool b) =>
            {
               
            });
        }
    }
}
