/*
 * Registers the main character's AI states in the FSM by type and starts in None. Its Update runs
 * the shared MainCharacterAIHelper update before the base machine updates the current state.
 */
using Game;
using Util;
namespace AI
{
    public class MainCharacterAIStateMachine : FSMMachine<MainCharacterBase, MainCharacterAIStatesBase, MainCharacterAIStateType>
    {
        CharacterSkillMoveData skillMoveData = new CharacterSkillMoveData();

        public MainCharacterAIStateMachine(CharacterUnitBase character)
        {
            // Each state type maps to the one instance created here, so a state's fields hold
            // their values between visits.
            m_dic.Add(MainCharacterAIStateType.None, new AI.AINoneState());
            m_dic.Add(MainCharacterAIStateType.AutoMapInstance, new AIAutoMapInstanceState());
            m_dic.Add(MainCharacterAIStateType.AutoTask, new AIAutoTaskState());
            m_dic.Add(MainCharacterAIStateType.AutoFight, new AIAutoFightState());
            m_dic.Add(MainCharacterAIStateType.AutoFollowFight, new AIAutoFollowFightState());
            m_dic.Add(MainCharacterAIStateType.AutoTraining, new AIAutoTrainingState());
            m_dic.Add(MainCharacterAIStateType.AutoHunt, new AIAutoHuntState());
            m_dic.Add(MainCharacterAIStateType.AutoFollowTarget, new AIFollowTargetState());
            m_dic.Add(MainCharacterAIStateType.AutoMapMoving, new AIAutoMapMoving());
            m_dic.Add(MainCharacterAIStateType.PuzzleState, new AIPuzzleState());

            // Starts in None so a current state exists before the first Update.
            ChangeState(MainCharacterAIStateType.None);
        }

        public override void Update()
        {
            // The helper runs first, so states updated in the same frame see its results.
            BaseManager<MainCharacterAIHelper>.instance.Update();
            base.Update();
        }
    }
}
