/*
 * Panel with no content logic of its own: after the base load step, a click on its root object
 * closes it.
 */
using ProtoMessage;
using UIFrameWork;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class UIPlayerSuitSwitchPanel : UIBase
    {
        public override void OnLoaded()
        {
            base.OnLoaded();

            AddEventTrigger(gameObject, EventTriggerType.PointerClick, (data) =>
            {
                HideSelf();
            });
        }
    }
}
