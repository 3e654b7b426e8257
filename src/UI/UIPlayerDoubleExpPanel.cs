/*
 * Closes the panel through HideSelf when its close button is clicked; nothing else is defined
 * here.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIPlayerDoubleExpPanel : UIBase
    {
        [SerializeField] private Button buttonClose;

        public override void OnLoaded()
        {
            base.OnLoaded();
            // The listener is attached once, in OnLoaded.
            buttonClose.onClick.AddListener(() =>
            {
                HideSelf();
            });
        }

        
    }
}
