/*
 * Sets up the message-class finder and TCP connection singletons, then connects unless the mode is
 * Offline. On success it creates the game state data and the state machine, and in every
 * connecting case it passes the result to the caller. Update pumps received messages, then the
 * state machine, then timed tasks, in that order each frame. GameDestroy stops the connection.
 */
using Util;
using Util.DebugTools;
using Util.Network;
using Util.SingleInstance;
using UnityEngine;

namespace Game
{
    public class Game
    {
        /// <summary>
        /// Created only after a successful connection; it stays null in Offline mode or after a
        /// failure.
        /// </summary>
        private GameStateData m_data;
        /// <summary>
        /// Static, so every Game instance shares it; it defaults to Editor, which still connects.
        /// </summary>
        public static GameWorkMode s_mode = GameWorkMode.Editor;

        public void Init(string _ip,int _port,System.Action<bool> call)
        {
            SingleInstance<MessageClassFinder>.GetInstance();
            SingleInstance<TCPConnection>.GetInstance();

            // In Offline mode nothing is connected, the state machine is not created here, and
            // `call` is never invoked.
            if (s_mode != GameWorkMode.Offline)
            {
                SingleInstance<TCPConnection>.instance.Connection(_ip, _port, (result) => {
                    if(result)
                    {
                        DebugHelper.Log("connect sucess:" + _ip + ":" + _port, DebugTypeEnum.Base);
                        m_data = new GameStateData();
                        SingleInstance<GameStateMachine>.GetInstance();
                    }
                    else
                    {
                        DebugHelper.LogError("connect failed:" + _ip + ":" +_port, DebugTypeEnum.Base);
                    }
                    call(result);
                });
            }

        }

        public void Update()
        {
            SingleInstance<MessageProcesser>.instance.Update();

            SingleInstance<GameStateMachine>.instance.Update();

            SingleInstance<TimeTaskManager>.Instance.Update();
        }

        public void FixedUpdate()
        {

        }

        public void GameDestroy()
        {
            SingleInstance<TCPConnection>.instance.Stop();
        }

        public void Release()
        {

        }
        public void Resume(long time)
        {
            if (time / 1000 > 60)
            {

            }
        }
        public void Pause()
        {

        }
    }
}
