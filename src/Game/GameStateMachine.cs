/*
 * Builds the game's state machine. The constructor creates the shared GameStateData and registers
 * one state object per key, and those instances are reused on every ChangeState. GSM and both
 * static properties reach the same singleton.
 */
using UIFrameWork;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using Util.Resources;
using Util.Audio;
using ProtoMessage;

namespace Game
{
    public class GSM : SingleInstance<GameStateMachine>
    {
    }

    public class GameStateMachine : FSMMachine<GameStateData, GameState, GameStateEnum>
    {
        public static GameStateMachine Instance { get { return SingleInstance<GameStateMachine>.Instance; } }
        public static GameStateMachine instance { get { return SingleInstance<GameStateMachine>.Instance; } }

        public GameStateMachine() : base(null)
        {
            m_data = new GameStateData();
            // Dictionary.Add throws on a duplicate key, so each state key is registered once.
            m_dic.Add(GameStateEnum.Logo, new GSInit());
            m_dic.Add(GameStateEnum.Guest, new GSGuest());
            m_dic.Add(GameStateEnum.Create_Role, new GSCreateRole());
            m_dic.Add(GameStateEnum.Game_Play, new GSGamePlay());
            m_dic.Add(GameStateEnum.Login, new GSLogin());
            m_dic.Add(GameStateEnum.UpdateLoad, new GSUpdateLoad());
        }
    }
}
