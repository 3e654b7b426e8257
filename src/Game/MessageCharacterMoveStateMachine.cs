/*
 * Movement sub-machine for a character, registering the no-movement, skill movement, path walk,
 * path flight and path fall states, with MoveStateEnum as key. The character states above drive it
 * through ChangeState and Update on moveControl.
 */
using Util;

namespace Game
{
    public class MessageCharacterMoveStateMachine : FSMMachine<CharacterUnitBase, MoveControlStateBase, MoveStateEnum>
    {
        public MessageCharacterMoveStateMachine(CharacterUnitBase character)
        {
            // The owner is stored first, so it is set before any state is registered or entered.
            m_character = character;
            m_dic.Add(MoveStateEnum.None, new NoMoveState());
            m_dic.Add(MoveStateEnum.SkillMove, new SkillMoveState());
            m_dic.Add(MoveStateEnum.PathMove, new PathMoveState());
            m_dic.Add(MoveStateEnum.PathFly, new PathFlyState());
            m_dic.Add(MoveStateEnum.PathFall, new PathFallState());
            // Starts in None, so the machine has a current state before its first update.
            ChangeState(MoveStateEnum.None);
        }

        /// <summary>
        /// Exposes the base class's m_data under this name; only the constructor can set it.
        /// </summary>
        public CharacterUnitBase m_character
        {
            get { return m_data; }
            private set { m_data = value; }
        }
    }
}
