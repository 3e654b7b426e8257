// Stand-in for DOTween's DOTweenAnimation and DOTweenPath components (DOTween is not served by a registry).
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>A tween set up on the component: it moves, rotates or scales its own transform to endValueV3.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType { None, Move, LocalMove, Rotate, LocalRotate, Scale }

        public AnimationType animationType;
        public float duration = 1f, delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public Vector3 endValueV3;
        Tween tween;

        Tween Create()
        {
            Tweener t;
            switch (animationType)
            {
                case AnimationType.Move: t = transform.DOMove(endValueV3, duration); break;
                case AnimationType.LocalMove: t = transform.DOLocalMove(endValueV3, duration); break;
                case AnimationType.Rotate: t = transform.DORotate(endValueV3, duration); break;
                case AnimationType.LocalRotate: t = transform.DOLocalRotate(endValueV3, duration); break;
                case AnimationType.Scale: t = transform.DOScale(endValueV3, duration); break;
                default: return null;
            }
            return t.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType);
        }

        public void DOPlay()
        {
            if (tween == null) tween = Create();
            else tween.Play();
        }

        /// <summary>Plays again from the start values, or from where the transform is now with fromHere.</summary>
        public void DORestart(bool fromHere = false)
        {
            if (tween == null || fromHere)
            {
                tween?.Kill();
                tween = Create();
            }
            else
                tween.Restart();
        }
    }

    /// <summary>Marks an object that follows a path set up in the editor.</summary>
    public class DOTweenPath : MonoBehaviour
    {
    }
}
