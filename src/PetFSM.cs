using Game;

/// <summary>
/// A pet's state machine: the pet's own idle, move, skill, fight-idle and death states under the
/// usual character state ids, in place of the shared ones.
/// </summary>
public class PetFSM : MessageCharacterMachine
{
    public PetFSM(MessageCharacterType type, MessageCharacter character) : base(type, character)
    {
        m_dic[CharacterStateType.IDLE_STATE] = new Pet_IdleState();
        m_dic[CharacterStateType.MOVE_STATE] = new Pet_MoveState();
        m_dic[CharacterStateType.SKILL_STATE] = new Pet_SkillState();
        m_dic[CharacterStateType.FIGHTIDLE_STATE] = new Pet_FightIdle();
        m_dic[CharacterStateType.DEAD_STATE] = new Pet_DieState();
    }
}
