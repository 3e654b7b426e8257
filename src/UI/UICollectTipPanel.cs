/*
 * Runs the timed progress ring shown while the main character gathers from a Collect target.
 * PreShow takes the target from CollectGatherManager, reads the gather time from its info, and
 * tells the manager that gathering started for collect types other than 0. Update advances the
 * timer every frame. It finishes through CompletedAct once the time is reached, or cancels through
 * CancelAct when the character leaves COLLECT_STATE. Both paths hide the panel and report to
 * CollectGatherManager, and cancelling can also send an interrupt request to the server.
 */
using Game;
using UnityEngine.Events;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UIFrameWork;
using ProtoMessage;
using Util.Network;
namespace UI
{
    public class UICollectTipPanel : UIBase
    {

        private Collect target;
        [SerializeField] private Image imageProgress;
        [SerializeField] private RectTransform rotator;
        private float deltaTime;
        private float duration = 3.0f;
        private bool isGathering;

        /// <summary>
        /// Both request objects are reused; CancelAct overwrites the interrupt fields before each
        /// send.
        /// </summary>
        GatherInterruptRequest interruptRequest = new GatherInterruptRequest();
        GatherFinshRequest gatherMsg = new GatherFinshRequest();
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            target = CollectGatherManager.Instance.curCollectTarget;
            imageProgress.fillAmount = 1.0f;
            rotator.localEulerAngles = Vector3.zero;

            //采集时长
            Game.CollectInfo info = target.mInfoBase as Game.CollectInfo;
            // The configured duration is in milliseconds, so 2500 becomes 2.5 seconds.
            duration = info.duration * 0.001f;
            deltaTime = 0.0f;
            isGathering = true;
            //传tid和mid实现采集功能
            CollectDef collDef = CollectDefManager.Instance.GetDataByID(info.ConfigID);
            if (collDef != null)
            {
                // Type 0 makes no start call here; only other types start gathering through the
                // manager.
                if (collDef.m_type != 0)//0-转职水晶，1-采集
                {
                    CollectGatherManager.Instance.CollectStart(target.mInfoBase.ID, target.mInfoBase.ConfigID);
                }
            }
        }

        void Update()
        {
            this.deltaTime += Time.deltaTime;
            // Completion is checked before the state, so the frame that reaches the duration
            // completes instead of cancelling.
            if (this.deltaTime >= this.duration)
            {
                CompletedAct();
                return;
            }
            //打断采集
            if (MainCharacterBase.GetInstance().GetState() != CharacterStateType.COLLECT_STATE)
            {
                this.CancelAct();
            }
            //更新进度条
            float fillPercent = this.deltaTime / this.duration;
            this.imageProgress.fillAmount = Mathf.Clamp01(fillPercent);
            //更新旋转动态
            this.rotator.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, 0, 360), 1 - fillPercent);
        }

        private void CompletedAct()
        {
            if (target == null)
            {
                return;
            }

            //隐藏采集界面
            this.HideSelf();

            //采集完成
            this.isGathering = false;

            //传tid和mid实现采集功能
            CollectDef collDef = CollectDefManager.Instance.GetDataByID(target.mInfoBase.ConfigID);
            // For type 0 the completion is reported with ID 0 and only the config ID; other types
            // pass the target's own ID.
            if (collDef.m_type == 0)//0-转职水晶，1-采集
            {
                CollectGatherManager.Instance.CollectComplete(0, target.mInfoBase.ConfigID);
            }
            else
            {
                CollectGatherManager.Instance.CollectComplete(target.mInfoBase.ID, target.mInfoBase.ConfigID);
            }

        }

        private void CancelAct()
        {
            //隐藏采集界面
            this.HideSelf();

            this.isGathering = false;

            CollectGatherManager.Instance.CollectCancel();

            // The server hears about the interrupt only when a target exists and its collectType
            // is non-zero.
            if (target != null && target.collectType != 0)
            {
                interruptRequest.configId = target.mInfoBase.ConfigID;
                interruptRequest.id = target.mInfoBase.ID;
                TCPConnection.Instance.Send(interruptRequest.msgID, interruptRequest);
            }

        }
    }

}
