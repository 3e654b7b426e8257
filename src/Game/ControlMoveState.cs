/*
 * Moves the main character on the ground from player input: each frame the input is rotated by the
 * camera, flattened, normalized and passed to the base move helper. Enter ends the current skill;
 * release sends a stop message at the current position.
 */
using UnityEngine;

namespace Game
{
    public class ControlMoveState : MoveControlStateBase
    {

        public ControlMoveState()
        {
        }

        public override void Enter(CharacterUnitBase character, params object[] args)
        {
            Reset();
            character.GetSkillControl().EndSkill();
        }

        public override bool KindOf(MoveStateEnum e)
        {
            return e == MoveStateEnum.ControlMove;
        }

        public override void OnRelease(CharacterUnitBase character, params object[] args)
        {
            SendMessage(character, character.m_transform.position, Vector3.zero, character.m_transform.position);
            sendTime = GameDefine.MOVE_SENDMESSAGE_INTERVAL * 0.8f;
        }

        public override void Update(CharacterUnitBase character)
        {
            if (Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance() == null)
                return;

            Vector3 dir = Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance().mTransform.localRotation * GameGlobalData.moveControlDir;
            // Zeroing y before normalizing keeps ground speed the same whatever the camera pitch;
            // no input gives a zero vector and no move.
            dir.y = 0;
            dir.Normalize();

            if (!dir.Equals(Vector3.zero))
            {
                MainCharacterMoveByDirection(dir,false);
            }
        }
    }

}
