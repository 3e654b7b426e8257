/*
 * Panel that only closes itself: once loaded, its serialized close button hides the panel when
 * clicked.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.Network;

namespace UI
{
    public class UIPlayerTitlePanel : UIBase
    {
        [SerializeField]
        Button buttonClose;

        public UIPlayerTitlePanel()
        {

        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(() => { this.HideSelf(); });
        }
    }
}
