/*
 * Shows a line marker from the caster toward a chosen target and switches between the Normal and
 * Cancel sprites as the target crosses the range limit. Show stretches both sprites to MaxRange.
 * Move aims the root, and Update measures the caster-to-target distance every frame while
 * following the caster.
 */
using UnityEngine;

namespace Game
{
    class TargetCircleIndicator : SkillIndicatorBase
    {
        Transform imgNormal;
        Transform imgCancel;

        Transform m_target;

        float m_range;

        /// <summary>
        /// Starts true, so nothing changes until the target first moves beyond MaxRange.
        /// </summary>
        bool m_isInArea = true;

        public TargetCircleIndicator(SkillIndicatorType _type)
            : base(_type)
        {
        }

        /// <summary>
        /// args[0] is the caster, args[1] the range as a boxed float, args[2] the target Transform
        /// and args[3] a second boxed float stored in m_range.
        /// </summary>
        public override void Show(params object[] _args)
        {
            m_origin = _args[0] as Transform;
            MaxRange = (float) _args[1];
            Transform backImg = m_go.transform.GetChild(0);

            m_target = _args[2] as Transform;
            m_range = (float) _args[3];

            CheckValid();
            imgCancel.GetComponent<SpriteRenderer>().size = new Vector2(1, MaxRange);
            imgNormal.GetComponent<SpriteRenderer>().size = new Vector2(1, MaxRange);

            base.Show(_args);
        }

        public override void OnCancelState(bool isCancel)
        {
            base.OnCancelState(isCancel);

            CheckValid();

            imgCancel.gameObject.SetActive(isCancel);
            imgNormal.gameObject.SetActive(!isCancel);
        }

        void CheckValid()
        {
            if (imgNormal == null)
            {
                imgNormal = m_go.transform.Find("Normal");
                imgCancel = m_go.transform.Find("Cancel");
            }
        }

        public override void Move(Vector3 dir, float ratio)
        {
            base.Move(dir, ratio);
            m_go.transform.position = m_origin.position;
            m_go.transform.forward = dir;
        }

        /// <summary>
        /// Sprites change only when the in-range state flips. With MaxRange 6, a distance of 7
        /// switches to Cancel once, and a later distance of 5 switches back to Normal. Does not
        /// call base.Update, so offsetIsValid is not raised here.
        /// </summary>
        public override void Update()
        {
            float delta = Vector3.Distance(m_origin.position, m_target.position);

            if (m_isInArea && delta > MaxRange)
            {
                m_isInArea = false;
                imgCancel.gameObject.SetActive(!m_isInArea);
                imgNormal.gameObject.SetActive(m_isInArea);
            }
            else if (!m_isInArea && delta <= MaxRange)
            {
                m_isInArea = true;
                imgCancel.gameObject.SetActive(!m_isInArea);
                imgNormal.gameObject.SetActive(m_isInArea);
            }

            m_go.transform.position = m_origin.position;
        }
    }
}
