/*
 * Shared base for main character states: by default movement follows the character's flag-state
 * permission, and skills are refused until a subclass allows them.
 */
using Game;

namespace Game
{
    public class MainCharacterStatesBase : CharacterState<CharacterStateType, MainCharacterBase, MainCharacterInfo>
    {
        public MainCharacterStatesBase()
        { }

        public virtual bool IsCanMove()
        {
            if (!MainCharacterBase.instance.mInfo.IsFlagStateMoveEnable())
            {
                return false;
            }
            return true;
        }

        public virtual bool IsCanSkill() { return false; }
    }
}
