/*
 * Shows the beginner intro panel with its Canvas sortingOrder set to 9500, so it draws above
 * canvases with a lower order.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI
{
    public class UIBeginnerIntroPanel : UIBase
    {
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui,_args);

            GetComponent<Canvas>().sortingOrder = 9500;
        }
    }
}
