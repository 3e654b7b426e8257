/*
 * Declares a panel type that adds no behaviour of its own to UIBase.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIFabaoPanel : UIBase
    {
    }
}
