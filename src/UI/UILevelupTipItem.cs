/*
 * Inspector-assigned parts of one level-up tip entry (a CanvasGroup motion anchor and left and
 * right texts), plus a hidden motion state and elapsed time.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using DG.Tweening;
using Game;
using Util.SingleInstance;

namespace UI
{
    [System.Serializable]
    public class UILevelupTipItem
    {
        public CanvasGroup motionAnchor;
        public Text textLeft;
        public Text textRight;
        [HideInInspector]
        public int motionState;
        [HideInInspector]
        public float deltaTime;
    }
}
