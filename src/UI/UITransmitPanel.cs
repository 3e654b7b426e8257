/*
 * Runs a timed teleport channel: a two-second progress ring with an effect on the player, after
 * which a map transfer is requested. PreShow reads the target from the arguments. OnShow refuses
 * while flying; otherwise it idles the character, attaches the effect and dismounts. Update
 * advances the timer until CompletedAct hides the panel and sends the request. CancelAct is the
 * public way to abort; it hides the panel and removes the effect without transferring.
 */
using AI;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace UI
{
    public class UITransmitPanel : UIBase
    {
        [SerializeField]
        private Image imageProgress;
        [SerializeField]
        private RectTransform rotator;
        /// <summary>
        /// Channel length in seconds; deltaTime counts up to it.
        /// </summary>
        private float duration = 2f;
        private float deltaTime = 0;

        private int targetMapId;
        GameObject targetEffect;

        /// <summary>
        /// 0 means transfer by map id only, 1 means transfer to targetPos on that map.
        /// </summary>
        private int type = 0;
        ProtoMessage.Vector3 targetPos = new ProtoMessage.Vector3();

        public override void PreShow(UIBase pre_ui, params object[] args)
        {
            base.PreShow(pre_ui, args);

            // Without arguments there is no target, so the panel closes itself.
            if (args == null || args.Length == 0)
            {
                Debug.Log("打开UITransmitPanel需要带参数");
                HideSelf();
                return;
            }

            // One argument is a map id, and two add a destination position; both reset the fill,
            // rotation and timer so the channel starts from zero, while other argument counts
            // leave the earlier target and timer as they were.
            if(args.Length == 1)
            {
                targetMapId = (int)args[0];
                type = 0;
                imageProgress.fillAmount = 1;
                rotator.localEulerAngles = Vector3.zero;
                deltaTime = 0;
            }else if (args.Length == 2)//传送符进入传送选点界面
            {
                type = 1;
                targetMapId = (int)args[0];
                targetPos = (ProtoMessage.Vector3)args[1];
                imageProgress.fillAmount = 1;
                rotator.localEulerAngles = Vector3.zero;
                deltaTime = 0;
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // A fly state above zero blocks teleporting: a tip is shown and the panel closes
            // before any effect is created.
            if(BaseManager<MainCharacterMountHelper>.instance.CurrentFlyState>0)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, 50010123.GetLanguage());
                HideSelf();
                return;
            }
            MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
            // The effect loads asynchronously and is parented to the character, so it follows them
            // during the channel.
            ResourceManager.instance.LoadGameObject("FX_huicheng_blue", (go) =>
            {
                targetEffect = Instantiate(go);
                Util.Helper.AddChild(MainCharacterBase.instance.transform, targetEffect.transform);
                targetEffect.SetActive(true);
            }, true);
            // A mounted character is asked to dismount before the transfer.
            if (MainCharacterBase.instance.meshControl != null && MainCharacterBase.instance.meshControl.IsMountNow)
            {
                BaseManager<MainCharacterMountHelper>.instance.RequestMountStatus(false);
            }
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        private void MainCharacterStateChange(CharacterStateType state)
        {
            CancelAct();
        }

        private bool CanTransmit()
        {
            if(MainCharacterBase.instance.GetState() == CharacterStateType.IDLE_STATE
                ||MainCharacterBase.instance.GetState() == CharacterStateType.FIGHTIDLE_STATE)
            {
                return true;
            }
            return false;
        }

        // Update is called once per frame
        void Update()
        {
            deltaTime += Time.deltaTime;
            if(deltaTime >= duration)
            {
                CompletedAct();
            }

            // Example: after 0.5 s of 2, per is 0.25, so the ring is a quarter full and the
            // rotator sits at 270 degrees, turning back toward 0 as per nears 1.
            float per = deltaTime / duration;
            imageProgress.fillAmount = Mathf.Clamp01(per);
            rotator.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0,0,360), (1-per));
        }

        /// <summary>
        /// The panel and effect are cleared before the reconnection check, so even a skipped
        /// transfer ends the channel.
        /// </summary>
        private void CompletedAct()
        {
            HideSelf();
            if(targetEffect!=null)
            {
                Destroy(targetEffect);
            }
            if(GameGlobalData.instance.m_reconnection)
            {
                Debug.Log("[非错误日志]已进入重连状态，传送地图无效");
                return;
            }

            // Type 0 asks the scene manager for an immediate transfer by map id; type 1 asks for a
            // fast transfer to the stored position.
            if (type == 0)
            {
                SceneManager.instance.RequestTransfertoMapImmediate(targetMapId);
            }else if (type == 1)
            {
                SceneManager.instance.RequestTransfertoMapFast(targetMapId, targetPos);
            }
        }

        public void CancelAct()
        {
            // Resets the main character's AI through AIRecoverNone before closing.
            BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(0);
            HideSelf();
            if (targetEffect != null)
            {
                Destroy(targetEffect);
            }
        }
    }
}
