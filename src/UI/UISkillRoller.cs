/*
 * Serializable holder for one skill slot of the skill roller. It groups the slot's images, effect
 * objects, CD text, two effect scales and the roller's start position. It has no behavior, and
 * Unity serializes its public fields inline in any component that holds it.
 */
using System;
using UIFrameWork;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
using ProtoBuf;
using ProtoMessage;
using Util.Network;
using Util.SingleInstance;
using Util.Resources;
using Game;
using DG.Tweening;

namespace UI
{
    /// <summary>
    /// 技能轮盘类
    /// </summary>
    [Serializable]
    public class UISkillRoller
    {
        /// <summary>
        /// skillId and RollerInitPos are hidden from the inspector and start at 0 and zero.
        /// </summary>
        [UnityEngine.HideInInspector]
        public int skillId = 0;
        public UnityEngine.UI.Image ImageMask = null;
        public UnityEngine.UI.Image ImageSkill = null;
        public UnityEngine.UI.Image ImageCd = null;
        public UnityEngine.UI.Image ImageRange = null;
        public UnityEngine.UI.Image ImageRoller = null;
        public UnityEngine.UI.Image ImageSilence = null;
        public UnityEngine.UI.Image ImageForbidden = null;
        public UnityEngine.GameObject ImageLevelLock = null;
        public UnityEngine.GameObject fxClick = null;
        public UnityEngine.GameObject fxCompleted = null;
        public UnityEngine.GameObject fxPress = null;
        public UnityEngine.UI.Text textCD = null;

        /// <summary>
        /// Default scales for the click and completed effects. Values set in the inspector replace
        /// them.
        /// </summary>
        public float scaleFxClick = 4.9f;
        public float scaleFxCompleted = 4.5f;

        [UnityEngine.HideInInspector]
        public UnityEngine.Vector2 RollerInitPos = UnityEngine.Vector2.zero;
    }
}
