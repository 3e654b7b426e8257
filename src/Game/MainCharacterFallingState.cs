/*
 * Falling state. On Enter it goes straight to DEAD_STATE if the character is dead; otherwise it
 * reports the Falling mount state when the character is not already falling and plays the fall
 * animation. Each Update advances moveControl and forces ControlFall unless AutoFly is active, and
 * moving and skills are blocked throughout.
 */
namespace Game
{
    public class MainCharacterFallingState : MainCharacterStatesBase
    {
        public MainCharacterFallingState()
        {

        }

        /// <summary>
        /// Supplies the state type through this override; the constructor does not set m_type.
        /// </summary>
        public override CharacterStateType GetType()
        {
            return CharacterStateType.FALLING_STATE;
        }

        public override void Enter(MainCharacterBase character, params object[] args) {
            base.Enter(character, args);
            if (MainCharacterBase.instance.mInfo.isDead)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
                return;
            }
            if(character.mInfo.ActionState!=CharacterMountStateType.Falling)
            {
                MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.Falling);
            }
            character.meshControl.SetState(AnimatorStateEnum.Animator_Fall);
        }

        public override bool IsCanMove() {
            return false;
        }

        public override bool IsCanSkill() {
            return false;
        }

        public override void Update(MainCharacterBase character) {
            character.moveControl.Update();
            if (!character.moveControl.GetState().KindOf(MoveStateEnum.AutoFly))
            {
                character.moveControl.ChangeState(MoveStateEnum.ControlFall);
            }
        }
    }
}
