/*
 * Shows a straight line marker from the caster. Show stretches the Normal and Cancel sprites to
 * MaxRange in length, Move points the root along the given direction, and Update keeps the root on
 * the caster. OnCancelState toggles which sprite is shown, and vector3 returns the root's forward
 * axis as the aimed direction.
 */
using UnityEngine;
using Util.SingleInstance;

namespace Game
{
    public class DirectionIndicator : SkillIndicatorBase
    {
        Transform imgNormal;
        Transform imgCancel;

        public override Vector3 vector3
        {
            get { return m_go.transform.forward; }
        }

        public DirectionIndicator(SkillIndicatorType _type)
            : base(_type)
        {
        }

        /// <summary>
        /// args[0] is the caster Transform and args[1] a boxed float; the sprite size (1, MaxRange)
        /// gives width 1 and length MaxRange.
        /// </summary>
        public override void Show(params object[] _args)
        {
            m_origin = _args[0] as Transform;
            MaxRange = (float) _args[1];

            var backImg = m_go.transform.GetChild(0);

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

        public override void Update()
        {
            base.Update();
            m_go.transform.position = m_origin.position;
        }
    }
}
