// Stand-in for DOTween's shortcut tweens on engine objects (DOTween is not served by a registry).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.position;
                return t =>
                {
                    var v = Lerp(from, endValue, t);
                    target.position = snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
                };
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.position.y;
                return t => { var p = target.position; p.y = from + (endValue - from) * t; target.position = p; };
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () => { var from = target.localPosition; return t => target.localPosition = Lerp(from, endValue, t); });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.localPosition.x;
                return t => { var p = target.localPosition; p.x = from + (endValue - from) * t; target.localPosition = p; };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.localPosition.y;
                return t => { var p = target.localPosition; p.y = from + (endValue - from) * t; target.localPosition = p; };
            });
        }

        /// <summary>Moves to endValue in numJumps arcs of height jumpPower.</summary>
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            var jump = new Tweener(target, duration, () =>
            {
                var from = target.localPosition;
                return t =>
                {
                    // With numJumps of 0 the phase is always 0, so this stub moves in a straight
                    // line with no arc, and a negative count dips below that line; DOTween instead
                    // raises any count below 1 to one jump.
                    float phase = t * numJumps % 1f;
                    target.localPosition = Lerp(from, endValue, t) + Vector3.up * (t >= 1f ? 0f : 4f * jumpPower * phase * (1f - phase));
                };
            }).SetEase(Ease.Linear);
            return DOTween.Sequence().Append(jump);
        }

        /// <summary>Fast turns the short way; FastBeyond360 turns through every degree asked; the AxisAdd modes add endValue to the rotation.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, mode, () => target.rotation, q => target.rotation = q);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, mode, () => target.localRotation, q => target.localRotation = q);
        }

        static Tweener Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, Func<Quaternion> get, Action<Quaternion> set)
        {
            return new Tweener(target, duration, () =>
            {
                var from = get();
                var fromEuler = from.eulerAngles;
                switch (mode)
                {
                    case RotateMode.FastBeyond360: return t => set(Quaternion.Euler(Lerp(fromEuler, endValue, t)));
                    case RotateMode.WorldAxisAdd: return t => set(Quaternion.Euler(endValue * t) * from);
                    case RotateMode.LocalAxisAdd: return t => set(from * Quaternion.Euler(endValue * t));
                    default:
                        var to = Quaternion.Euler(endValue);
                        return t => set(Quaternion.Slerp(from, to, t));
                }
            });
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return new Tweener(target, duration, () => { var from = target.rotation; return t => target.rotation = Quaternion.Slerp(from, endValue, t); });
        }

        /// <summary>Turns the transform to face the point towards.</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.rotation;
                var dir = towards - target.position;
                var to = dir == Vector3.zero ? from : Quaternion.LookRotation(dir);
                return t => target.rotation = Quaternion.Slerp(from, to, t);
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () => { var from = target.localScale; return t => target.localScale = Lerp(from, endValue, t); });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.localScale.x;
                return t => { var s = target.localScale; s.x = from + (endValue - from) * t; target.localScale = s; };
            });
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.localScale.y;
                return t => { var s = target.localScale; s.y = from + (endValue - from) * t; target.localScale = s; };
            });
        }

        public static Tweener DOFade(this Material target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.color.a;
                return t => { var c = target.color; c.a = from + (endValue - from) * t; target.color = c; };
            });
        }

        /// <summary>Kills the tweens running on this target.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
