/*
 * Login queue panel that shows the player's place in the wait queue and a countdown of the
 * remaining wait. PreShow reads a ResWaitLoginMessage, sets the rank, and restarts or clears the
 * countdown; OnHide stops it. ReSelectServer leaves the queue: it hides this panel and the
 * character creation panel, removes a loaded scene, returns the game state to Login with the
 * server select panel shown, and sends ReqSelectPlayer with cancelWait set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIFrameWork;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using ProtoBuf;
using Game;

namespace UI
{
    public class UIQueuePanel : UIBase
    {
        private Text CurrentRank;
        private Text WaitTime;
        private Button btnReselect;

        public UIQueuePanel() { }

        public override void OnLoaded()
        {
            // Widgets are found by name anywhere below this transform, so renaming them in the
            // prefab breaks these lookups.
            CurrentRank = UITools.RecursionSearch(transform, "CurrentRank").GetComponent<Text>();
            WaitTime = UITools.RecursionSearch(transform, "WaitTime").GetComponent<Text>();

           

            btnReselect = (UITools.RecursionSearch(transform, "BtnReSelect")).GetComponent<Button>();
            btnReselect.onClick.AddListener(ReSelectServer);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            // Calls with any other argument count change nothing on the panel.
            if (_args.Length == 1)
            {
                WaitForResponse.Release();
                ResWaitLoginMessage msg = _args[0] as ResWaitLoginMessage;
                CurrentRank.text = string.Format("{0}", msg.index);
                if (msg.endTime > 0) //修改滞留时间
                {
                    // Stopping first leaves a single countdown chain even when queue updates
                    // repeat; an inactive object cannot run coroutines, so none is started then.
                    StopAllCoroutines();
                    if (gameObject.activeInHierarchy)
                    {
                        // For example, endTime 1000 with a server time of 940 starts the count at
                        // 60.
                        StartCoroutine(CountDown((int)(msg.endTime - TimeHelper.GetServerUnixTime())));
                    }
                }
                else
                {
                    StopAllCoroutines();
                    WaitTime.text = "00:00:00";
                }
           }
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            StopAllCoroutines();
        }
        /// <summary>
        /// 重新选择游戏区
        /// </summary>
        public void ReSelectServer()
        {
            HideSelf();
            Util.SingleInstance.SingleInstance<LoginSystem>.instance.ChangeSceneEnable();
            UIManager.Instance.HideUI("ui_create_character_panel");
            SceneLoader.DelScene("denglujiemian");
            GameStateMachine.Instance.ChangeState(GameStateEnum.Login);
            UIManager.Instance.ShowUI("ui_server_select_panel");
            ReqSelectPlayerMessage msg = new ReqSelectPlayerMessage();
            msg.cancelWait = true;
            msg.playerid = LoginSystem.instance.selectPlayerid;
            msg.userid = LoginSystem.instance.UserId;
            msg.channel = AppConst.Chanel;
            SingleInstance<TCPConnection>.instance.Send(MID.ReqSelectPlayer, msg);
            WaitForResponse.Release();
        }
        /// <summary>
        /// Each step shows the value, waits a second and starts a new coroutine with one less; a
        /// value of zero or below ends the chain on 00:00:00.
        /// </summary>
        System.Collections.IEnumerator CountDown(int duration)
        {
            WaitTime.text = UIHelp.ShowTime(duration * 1000L); // ShowTime takes milliseconds
            yield return new WaitForSeconds(1);
            if (duration <= 0)
            {
                StopCoroutine(CountDown(duration));
                WaitTime.text = "00:00:00";
            }
            else
            {

                StartCoroutine(CountDown(duration - 1));
            }
        }
    }
}
