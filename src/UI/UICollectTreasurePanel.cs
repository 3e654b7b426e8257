/*
 * Shows a fixed three-second dig progress ring while the main character stays in COLLECT_STATE.
 * When the time runs out the panel hides and loads "baoxiang01", placing it at the character's
 * position and facing. The character then idles for one second before it switches to moving, asks
 * TreasureManager to dig, and removes the placed object. Leaving COLLECT_STATE early hides the
 * panel and idles the character.
 */
using UnityEngine.Events;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using ProtoMessage;
using Util.Resources;
using Util.Pool;
namespace UI
{
    public class UICollectTreasurePanel : UIBase
    {

        private Collect target;
        [SerializeField] private Image imageProgress;
        [SerializeField] private RectTransform rotator;
        private float deltaTime;
        private float duration = 3.0f;
        private bool isGathering;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The fill starts empty and the timer values are reset on every showing, so an earlier
            // run does not carry over.
            imageProgress.fillAmount = 0.0f;
            rotator.localEulerAngles = Vector3.zero;
            duration = 3.0f;
            deltaTime = 0.0f;
            isGathering = true;
        }

        private void Update()
        {
            // Once complete or cancelled, this flag keeps later frames from repeating the work.
            if (isGathering == false)
                return;
            this.deltaTime += Time.deltaTime;
            if (this.deltaTime >= this.duration)
            {
                CompletedAct();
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
            this.HideSelf();

            this.isGathering = false;

            ResourceManager.GetInstance().LoadGameObject("baoxiang01", (go) =>
            {
                if (go == null) Util.DebugTools.DebugHelper.LogError("res not have ", Util.DebugTools.DebugTypeEnum.Base);
                // The spawned object is parented under the pool manager's transform and copies the
                // character's world position and rotation.
                GameObject gameobject = GameObject.Instantiate(go);
                gameobject.transform.SetParent(GameObjectPoolManager.sTransform());
                gameobject.transform.position = MainCharacterBase.instance.transform.position;
                gameobject.transform.localScale = Vector3.one;
                gameobject.transform.eulerAngles = MainCharacterBase.instance.transform.eulerAngles;

                MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
                // The character stays idle for one second before the move state and the dig
                // request, and the spawned object is destroyed in the same callback.
                Util.Helper.AddDelayAction(1.0f, () =>
                {
                    MainCharacterBase.instance.ChangeState(CharacterStateType.MOVE_STATE);
                    TreasureManager.instance.ReqDigTreasure();

                    Destroy(gameobject);
                });
            }, true);

        }

        private void CancelAct()
        {
            //隐藏采集界面
            this.HideSelf();

            //停止动作
            this.isGathering = false;

            MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
        }

    }

}
