/*
 * Declares an empty panel deriving from UIBase, with no members.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIPetTipsPanel : UIBase
    {
    }
}
