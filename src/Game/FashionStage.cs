/*
 * Shows the player's character on a preview stage with its own camera. Open places the stage and
 * preview player at the main character, copies the main camera's pose, and saves each camera
 * mount's local position once. RefreshStage puts the camera under the mount point for the chosen
 * category and eases it in. GoBackMove eases it back to the main camera's pose, then runs a
 * callback; Close only disables the camera. Dragging DrapImage spins the stage, and the state
 * setters pass straight to the preview player.
 */
using DG.Tweening;
using UnityEngine;

namespace Game
{
    public class FashionStage : MonoBehaviour
    {
        [SerializeField] GameObject DrapImage;

        [SerializeField] private Camera targetCamera;
        [SerializeField] FashionStagePlayer targetPlayer;

        [SerializeField] private Transform stageCenter;

        [SerializeField] private Transform posCameraMount;
        [SerializeField] private Transform posCameraFashion;
        [SerializeField] private Transform posCameraWings;

        /// <summary>
        /// Local positions the three mount points have on the first Open; RefreshStage restores
        /// them when a definition has no m_position.
        /// </summary>
        Vector3 startMountPos = Vector3.zero;
        Vector3 startFashionPos = Vector3.zero;
        Vector3 startWingsPos = Vector3.zero;

        public float rotateSpeed = 1f;
        float deltaTime = 0.0f;
        /// <summary>
        /// Set by the first Open so later calls keep the first positions, not ones RefreshStage has
        /// since moved.
        /// </summary>
        bool startPosSaved = false;

        public bool MountState
        {
            get
            {
                return targetPlayer.MountState;
            }
        }
        void Awake()
        {
            UIEventDragListener.Get(DrapImage)._OnDrag = OnDragPlayer;
        }
        void OnDragPlayer(GameObject go, Vector2 delta)
        {
            // Turns around world up by the horizontal drag: a drag of 10 with rotateSpeed 1 turns
            // the stage 10 degrees.
            stageCenter.Rotate(Vector3.up, delta.x * rotateSpeed);
        }

        public void Open()
        {
            var mainPlayerPos = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position;

            stageCenter.position = mainPlayerPos;
            stageCenter.localEulerAngles = Vector3.zero;

            targetPlayer.transform.position = mainPlayerPos;
            targetPlayer.transform.localEulerAngles = Vector3.zero;

            // The preview camera starts on the main camera's pose, so the tween into a mount point
            // and GoBackMove both meet the main view without a jump.
            targetCamera.transform.position = Camera.main.transform.position;
            targetCamera.transform.rotation = Camera.main.transform.rotation;
            targetCamera.enabled = true;

            if (!startPosSaved)
            {
                startMountPos = posCameraMount.transform.localPosition;
                startFashionPos = posCameraFashion.transform.localPosition;
                startWingsPos = posCameraWings.transform.localPosition;
                startPosSaved = true;
            }
        }
        public void Close()
        {
            targetCamera.enabled = false;
        }
        public void RefreshStage(int type, int configid)
        {
            // Type 1 picks the mount point, 2 the wings point and 3 the fashion point; any other
            // type leaves the camera's parent alone but still runs the tween check and
            // UpdateDecade.
            var _fashionDef = Util.SingleInstance.SingleInstance<FashionDefManager>.instance.GetDataByID(configid);
            Vector3 pos = Vector3.zero;
            if (!string.IsNullOrEmpty(_fashionDef.m_position))
            {
                pos = Util.Helper.StringToVecter3(_fashionDef.m_position);
            }
            if (type == 1)
            {
                // SetParent keeps the camera's world pose here, so its local position becomes its
                // offset from the mount point, which the tween below brings to zero.
                targetCamera.transform.SetParent(posCameraMount);
                if (!string.IsNullOrEmpty(_fashionDef.m_position))
                {
                    posCameraMount.transform.localPosition = pos;
                }
                else
                {
                    posCameraMount.transform.localPosition = startMountPos;
                }
            }
            else if (type == 3)
            {
                targetCamera.transform.SetParent(posCameraFashion);
                if (!string.IsNullOrEmpty(_fashionDef.m_position))
                {
                    posCameraFashion.transform.localPosition = pos;
                }
                else
                {
                    posCameraFashion.transform.localPosition = startFashionPos;
                }
            }
            else if (type == 2)
            {
                targetCamera.transform.SetParent(posCameraWings);
                if (!string.IsNullOrEmpty(_fashionDef.m_position))
                {
                    posCameraWings.transform.localPosition = pos;
                }
                else
                {
                    posCameraWings.transform.localPosition = startWingsPos;
                }
            }
            
            // Tweens only when the camera is more than 0.5 units from its mount point; closer than
            // that, it keeps its offset and its local rotation.
            if (Vector3.Magnitude(targetCamera.transform.localPosition) > 0.5f)
            {
                targetCamera.transform.DOLocalMove(Vector3.zero, 0.6f).SetEase(Ease.OutQuad);
                targetCamera.transform.DOLocalRotate(Vector3.zero, 0.6f).SetEase(Ease.OutQuad);
            }

            targetPlayer.UpdateDecade();
        }
        public void GoBackMove(System.Action action)
        {
            var pos = Camera.main.transform.position;
            var rot = Camera.main.transform.rotation;

            // The callback runs when the 0.6 second move ends; the rotation tween has the same
            // length, so both finish together.
            targetCamera.transform.DOMove(pos, 0.6f).SetEase(Ease.OutQuad).OnComplete(() => {
                if(action != null)
                {
                    action();
                }
            });
            targetCamera.transform.DORotate(rot.eulerAngles, 0.6f).SetEase(Ease.OutQuad);
        }
        public void SetMountState(bool state)
        {
            targetPlayer.SetMountState(state);
        }
        public void SetFashionState(bool state)
        {
            targetPlayer.SetFashionState(state);
        }
        public void SetWingState(bool state)
        {
            targetPlayer.SetWingState(state);
        }
    }
}
