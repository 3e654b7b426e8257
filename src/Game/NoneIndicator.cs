/*
 * Shows a frame around the caster with no aiming offset. Show scales FrameNormal and FrameCancel
 * from MaxRange, Move rotates the root, and Update only follows the caster.
 */
using UnityEngine;
using Util.SingleInstance;

namespace Game
{
    public class NoneIndicator : SkillIndicatorBase
    {
        Transform frameNormal;
        Transform frameCancel;

        public NoneIndicator(SkillIndicatorType _type)
            : base(_type)
        {

        }

        public override void Show(params object[] _args)
        {
            m_origin = _args[0] as Transform;
            MaxRange = (float) _args[1];

            m_go.transform.localScale = Vector3.one;

            CheckValid();
            // MaxRange 10 gives a frame scale of 4.1 on every axis.
            frameNormal.localScale = Vector3.one * MaxRange * 0.41f;
            frameCancel.localScale = Vector3.one * MaxRange * 0.41f;

            base.Show(_args);
        }

        public override void OnCancelState(bool isCancel)
        {
            base.OnCancelState(isCancel);

            CheckValid();

            frameCancel.gameObject.SetActive(isCancel);
            frameNormal.gameObject.SetActive(!isCancel);
        }

        void CheckValid()
        {
            if (frameNormal == null)
            {
                frameNormal = m_go.transform.Find("FrameNormal");
                frameCancel = m_go.transform.Find("FrameCancel");
            }
        }

        public override void Move(Vector3 dir, float ratio)
        {
            base.Move(dir, ratio);

            m_go.transform.position = m_origin.position;

            // Turns the root so its local x axis points along dir after the current scene's
            // control rotation is applied to dir.
            m_go.transform.rotation = Quaternion.FromToRotation(Vector3.right,
                SceneManager.instance.CurScene.GetControlRotoation()*dir);
        }

        /// <summary>
        /// Does not call base.Update, so the base timer and offsetIsValid do not advance for this
        /// type.
        /// </summary>
        public override void Update()
        {
            m_go.transform.position = m_origin.position;
        }
    }
}
