/*
 * A portal that sits at a server-supplied spot and, on each physics step, checks how far the main
 * character is from it. When the character steps inside its radius, it sends the server a transmit
 * request carrying the portal id. m_enter acts as a latch, so only one request goes out per entry,
 * and it clears once the character is outside the radius again. InitPos supplies the id and radius
 * and registers the portal with MapCollector.
 */
using UnityEngine;
using Util;
using Util.Network;
namespace Game
{
    public class Portal : GameObjectUnit
    {
        int m_id;
        /// <summary>
        /// Latch that is set on entering the radius and cleared on leaving it, so the request is
        /// not resent every step while the character stands inside.
        /// </summary>
        bool m_enter;
        public PortalInfo m_info;
        float m_radius = 2f;
        bool m_working = true;
        public void InitPos(PortalInfo info)
        {
            m_transform.position = NavPathControl.GetSamplePosition(info.position, 5f);
            m_radius = info.radius;
            // Radii below 1 fall back to 2. For example, info.radius 0.5 gives 2, while 1 stays 1.
            if (m_radius < 1)
            {
                m_radius = 2;
            }
            m_id = info.id;
            m_info = info;
            float dis = Vector3.Distance(m_transform.position, MainCharacterBase.instance.m_transform.position);
            // If the character is already inside when the portal is placed, the latch is set now,
            // so no request is sent until they leave and walk back in.
            if (!m_enter)
            {
                if (dis <= m_radius)
                {
                    m_enter = true;
                }
            }
            MapCollector.instance.AddPortal(this);
        }

        void Awake()
        {
            base.Awake();
            LoadResource("FX_scene_chuansongmen_01_b");
        }

        void FixedUpdate()
        {
            if (m_transform == null)
            {
                return;
            }

            float dis = Vector3.Distance(m_transform.position, MainCharacterBase.instance.m_transform.position);
            // While the character is in SKILL_STATE no request is sent and the latch stays clear,
            // so the check runs again on the next step.
            if (!m_enter && dis <= m_radius &&
                MainCharacterBase.instance.GetState() != CharacterStateType.SKILL_STATE)
            {

                if (MainCharacterBase.instance.moveControl != null)
                {
                    MainCharacterBase.instance.moveControl.ChangeState(MoveStateEnum.None);
                }

                m_enter = true;
                ProtoMessage.ReqTransmitMessage message = new ProtoMessage.ReqTransmitMessage();
                message.transmitId = m_id;
                TCPConnection.instance.Send(message.msgID, message);
            }
            else if (m_enter && dis > m_radius)
            {
                m_enter = false;
            }
        }
    }

}
