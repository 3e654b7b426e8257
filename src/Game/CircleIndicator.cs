/*
 * Draws a circular skill marker that the player drags away from a caster. Show sizes the Normal
 * and Cancel child images from the effect radius. Move turns a stick direction and ratio into an
 * offset inside MaxRange, and Update keeps the root on the caster while re-applying that offset.
 * OnCancelState swaps which child is visible, and vector3 hands the current offset to callers.
 */
using UnityEngine;
using Util.SingleInstance;

namespace Game
{
    public class CircleIndicator : SkillIndicatorBase
    {
        Transform imgNormal;
        Transform imgCancel;

        public float m_attDis;

        public override Vector3 vector3
        {
            get { return offsetPos; }
        }
        [HideInInspector]
        public Vector3 offsetPos = Vector3.zero;

        public CircleIndicator(SkillIndicatorType _type)
            : base(_type)
        {
        }

        /// <summary>
        /// args[0] is the caster Transform, args[1] the effect radius and args[2] the drag limit;
        /// both floats must be boxed float values, since unboxing another numeric type throws.
        /// </summary>
        public override void Show(params object[] _args)
        {
            m_origin = _args[0] as Transform;
            m_attDis = (float) _args[1];
            MaxRange = (float) _args[2];
            m_go.transform.localScale = Vector3.one;

            CheckValid();
            imgNormal.localScale = Vector3.one * m_attDis;
            imgCancel.localScale = Vector3.one * m_attDis;

            base.Show(_args);
        }

        public override void OnCancelState(bool isCancel)
        {
            base.OnCancelState(isCancel);

            CheckValid();

            imgCancel.gameObject.SetActive(isCancel);
            imgNormal.gameObject.SetActive(!isCancel);
        }

        public override void Move(Vector3 dir, float ratio)
        {
            base.Move(dir, ratio);

            // For dir (1,0,0), ratio 0.5 and MaxRange 8, the offset is (4,0,0).
            offsetPos = dir * ratio * MaxRange;

            m_go.transform.position = m_origin.position;
            imgNormal.localPosition = offsetPos;
            imgCancel.localPosition = offsetPos;
        }

        /// <summary>
        /// Finds the Normal and Cancel children once; the null check on imgNormal stops later calls
        /// from searching again.
        /// </summary>
        void CheckValid()
        {
            if (imgNormal == null)
            {
                imgNormal = m_go.transform.Find("Normal");
                imgCancel = m_go.transform.Find("Cancel");
            }
        }

        public override void Update()
        {
            base.Update();
            m_go.transform.position = m_origin.position;
            imgNormal.localPosition = offsetPos;
            imgCancel.localPosition = offsetPos;
        }
    }
}
