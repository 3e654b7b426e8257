/*
 * Turns WASD keys into a movement direction for the main character each frame, published through
 * GameGlobalData.moveControlDir.
 */
namespace Game
{
    using UnityEngine;
    using Util.SingleInstance;
    using AI;

    /// <summary>
    /// 键盘移动控制
    /// </summary>
    internal class KeyBoardContrller : MonoBehaviour
    {
        private Vector3 m_dir;
        private Vector3 m_input = Vector3.zero;

        void Update()
        {
            if (SingleInstance<SceneManager>.instance.CurScene == null)
            {
                return;
            }

            m_input = Vector3.zero;
            // When both keys of a pair are held, W wins over S and A wins over D.
            if (Input.GetKey(KeyCode.W))
            {
                m_input.z = 1f;
            }
            else if (Input.GetKey(KeyCode.S))
            {
                m_input.z = -1f;
            }

            if (Input.GetKey(KeyCode.A))
            {
                m_input.x = -1f;
            }
            else if (Input.GetKey(KeyCode.D))
            {
                m_input.x = 1f;
            }

            if (!MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.IsMoveAble)
            {
                m_input = Vector3.zero;
            }

            // The direction is written only when it changes, normalized so W plus D gives about
            // (0.707, 0, 0.707); zero stays zero when movement is blocked.
            if (!m_dir.Equals(m_input))
            {
                m_dir = m_input;
                GameGlobalData.moveControlDir = m_dir.normalized;
            }

            // Any held direction zeroes MainCharacterAIHelper.lastControlDeltaTime each frame.
            if (!m_input.Equals(Vector3.zero))
            {
                MainCharacterAIHelper.lastControlDeltaTime = 0f;
            }
        }
    }
}
