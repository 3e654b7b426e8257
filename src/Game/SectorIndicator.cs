/*
 * Shows a cone marker from the caster, drawn from one of two artwork sets chosen by the angle
 * passed to Show. Show reads range and angle, clears the cancel flag and calls SwitchShowSize.
 * OnCancelState stores the flag and calls SwitchShowSize again, so the active child follows both
 * the angle and the cancel state. Move aims the root along the given direction, Update keeps it on
 * the caster, and vector3 returns the forward axis.
 */
using UnityEngine;

namespace Game
{
    public class SectorIndicator : SkillIndicatorBase
    {
        float m_angle;

        Transform m_image90Normal;
        Transform m_image90Cancel;
        Transform m_image120Normal;
        Transform m_image120Cancel;

        /// <summary>
        /// Remembered so that SwitchShowSize can pick the matching child; Show resets it to false.
        /// </summary>
        bool m_isCancel = false;

        public override Vector3 vector3
        {
            get { return m_go.transform.forward; }
        }
        public SectorIndicator(SkillIndicatorType _type)
            : base(_type)
        {
        }

        /// <summary>
        /// args[0] is the caster Transform, args[1] the range and args[2] the angle, both boxed
        /// floats.
        /// </summary>
        public override void Show(params object[] _args)
        {
            m_origin = _args[0] as Transform;
            MaxRange = (float) _args[1];
            m_angle = (float) _args[2];

            CheckValid();

            m_isCancel = false;
            SwitchShowSize();

            base.Show(_args);
        }

        public override void OnCancelState(bool isCancel)
        {
            base.OnCancelState(isCancel);

            m_isCancel = isCancel;

            CheckValid();
            SwitchShowSize();
        }

        /// <summary>
        /// The four children are looked up once, keyed on the 90 Normal image still being null.
        /// </summary>
        void CheckValid()
        {
            if (m_image90Normal == null)
            {
                m_image90Normal = m_go.transform.Find("90");
                m_image90Cancel = m_go.transform.Find("90_cancel");

                m_image120Normal = m_go.transform.Find("120");
                m_image120Cancel = m_go.transform.Find("120_cancel");
            }
        }

        /// <summary>
        /// Angles of exactly 120 or 180 use the 120 images and hide the 90 pair. Exactly 90 uses
        /// the 90 images and hides the 120 pair. Any other angle leaves every child as it was. The
        /// tests use exact float equality, so 119.9 matches no branch.
        /// </summary>
        void SwitchShowSize()
        {
            if (m_angle == 120 || m_angle == 180)
            {
                if (m_isCancel)
                {
                    m_image120Cancel.gameObject.SetActive(true);
                    m_image120Normal.gameObject.SetActive(false);

                    // The scale is MaxRange × 0.41, so a range of 10 gives 4.1.
                    m_image120Cancel.transform.localScale = Vector3.one*MaxRange*0.41f;
                }
                if (!m_isCancel)
                {
                    m_image120Cancel.gameObject.SetActive(false);
                    m_image120Normal.gameObject.SetActive(true);

                    m_image120Normal.transform.localScale = Vector3.one*MaxRange*0.41f;
                }
                m_image90Cancel.gameObject.SetActive(false);
                m_image90Normal.gameObject.SetActive(false);
            }
            else if (m_angle == 90)
            {
                m_image120Cancel.gameObject.SetActive(false);
                m_image120Normal.gameObject.SetActive(false);

                if (m_isCancel)
                {
                    m_image90Cancel.gameObject.SetActive(true);
                    m_image90Normal.gameObject.SetActive(false);

                    m_image90Cancel.transform.localScale = Vector3.one*MaxRange*0.41f;
                }
                if (!m_isCancel)
                {
                    m_image90Cancel.gameObject.SetActive(false);
                    m_image90Normal.gameObject.SetActive(true);

                    m_image90Normal.transform.localScale = Vector3.one*MaxRange*0.41f;
                }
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
