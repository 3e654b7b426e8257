/*
 * Drives a third-person follow camera around m_target. Each frame, Update eases the zoom to a stop
 * and pulls the camera in when a Default-layer linecast from the target hits something. It then
 * orbits the camera horizontally and vertically, with pitch limits that differ on the ground and
 * in flight, and can swing it behind the moving character. Tuning comes from a CameraDefaultParams
 * prefab that Awake starts loading asynchronously, and Update does nothing until that load has set
 * defaultParams. Awake also builds a child HUD camera, and OpenEyes with OpenEyeCheck run a staged
 * intro once the loading panel closes.
 */
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using UI;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using Util;
using Util.Resources;
using Util.SingleInstance;
using UnityStandardAssets.ImageEffects;
namespace Game
{
    /// <summary>
    /// m_transform, used in Awake and SetCameraType, comes from the MonoSingleInstanceNoCreate
    /// base; ContrllerSceneMainCamera is where this component gets added to the main camera.
    /// </summary>
    public class CameraContrller : MonoSingleInstanceNoCreate<CameraContrller>
    {
        /// <summary>
        /// 是否是调试模式，可用右键旋转视角
        /// </summary>
        public bool debugMode;
        /// <summary>
        /// 看点，一般是主角
        /// </summary>
        public Transform m_target;
        /// <summary>
        /// Instantiated from the "Post" resource in InitCameraParam, parented under this camera and
        /// kept inactive until SetFlyChargeEffect turns it on.
        /// </summary>
        GameObject flyChargeEffect;//飞行冲刺特效
        //距离部分
        float curDistance = 20f;                //当前距离

        //参数部分
        CameraDefaultParams defaultParams;

        //震屏部分
        ShakeCamera shakeCamera;
        CameraType m_camera_type = CameraType.ThirdPersonCamera;

        //旋转部分
        float curRotateSpeedX;                  //水平旋转速度
        float curRotateSpeedY;                  //垂直旋转速度

        //缩放部分
        float curZoomSpeed;                     //缩放速度

        //辅助修正部分
        float curFixedSpeed;                    //智能修正速度
        float deltaTimeCameraFixed;             //是否自动还原摄像机 包括智能修正 和 射线修正
        /// <summary>
        /// Distance the camera was pulled in to by the last blocking linecast; Update lerps from it
        /// back toward curDistance.
        /// </summary>
        float distFixed;                        //修正距离
        /// <summary>
        /// Lerp factor from distFixed (0) to curDistance (1), clamped to 0..1 where used; a hit
        /// resets it to 0 and it grows by 1.75 per second while clear, so a full ease-out takes
        /// about 0.57 seconds.
        /// </summary>
        float deltaTimeDistFixed = 1;           //距离修正插值
        [HideInInspector]
        public UnityEngine.Camera hudCamera;
        [HideInInspector]
        public UnityEngine.Camera damageCamera;
        /// <summary>
        /// When false, both linecast tests in Update fail, so obstacles never pull the camera in
        /// and it always sits at the interpolated distance.
        /// </summary>
        public bool withRaycastFixed = true;
        [HideInInspector]
        public bool isAutoRotate;

        /// <summary>
        /// 当前视角离目标的最短距离
        /// </summary>
        [HideInInspector]
        public float curRealMinDistance
        {
            // Lower clamp for curDistance in Update. Locked sight returns maxDistance, which pins
            // the distance so zoom has no effect; mounting doubles minDistance. With the defaults
            // 2 and 10: mounted gives 4, locked gives 10.
            get
            {
                if (SettingManager.instance.IsLockSight)
                {
                    return defaultParams.maxDistance;
                }

                if (MainCharacterBase.instance.meshControl!=null&& MainCharacterBase.instance.meshControl.IsMountNow)
                {
                    return defaultParams.minDistance * 2f;
                }

                return defaultParams.minDistance;
            }
        }

        /// <summary>
        /// 在场景起始点组建摄像机
        /// </summary>
        public static void ContrllerSceneMainCamera()
        {
            // Does nothing when no camera is tagged main.
            if (Camera.main!=null)
            {
                Camera.main.gameObject.AddComponent<CameraContrller>();
                // DepthAndColorTexture is added only when the camera has no CameraDepth; if it has
                // one, an existing DepthAndColorTexture is destroyed instead, so the camera does
                // not keep both.
                if (Camera.main.gameObject.GetComponent<CameraDepth>()==null)
                {
                    Camera.main.gameObject.AddComponent<DepthAndColorTexture>();
                    if (UIManager.Instance.UICamera.GetComponent<ResolutionChanged>()==null)
                    {
                        UIManager.Instance.UICamera.gameObject.AddComponent<ResolutionChanged>();
                    }
                }
                else if (Camera.main.gameObject.GetComponent<DepthAndColorTexture>()!=null)
                {
                    GameObject.Destroy(Camera.main.gameObject.GetComponent<DepthAndColorTexture>());
                }
                // Bloom starts off here; OpenEyes later enables a BloomOptimized found on the main
                // camera or its children, and the intro's final callback disables it again.
                if (Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>()!=null)
                {
                    Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
                }
                Camera.main.nearClipPlane = 0.03f;
                // The mask is rebuilt from zero, so only the layers named below are drawn by the
                // main camera; HUDLayer content is drawn by the separate HUD camera instead.
                Camera.main.cullingMask = 0;
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("Default"));
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("Water"));
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("maincharacter"));
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("otherplayer"));
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("BigBoss"));
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("SpecialCulling"));
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("3DEffect"));
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("Collection"));
                Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("DropItem"));
                Camera.main.cullingMask &= ~(1 << LayerMask.NameToLayer("HideLayer"));
                Camera.main.fieldOfView = 45f;
                Camera.main.useOcclusionCulling = false;
            }
        }
        /// <summary>
        /// Order matters: the GameDefine pitch is replaced at once by SetCameraType's 35 degrees in
        /// third person. SetCameraType then finds defaultParams still null, InitCameraParam starts
        /// the load, and CreateHUDCamera reads Camera.main.depth, so a main camera must exist.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            m_transform.rotation = Quaternion.AngleAxis(GameDefine.CAMERA_ROTATE_RIGHT_WHEN_INIT, Vector3.right);
            SetCameraType(m_camera_type);
            InitCameraParam();
            CreateHUDCamera();
        }
        /// <summary>
        /// Rebuilds the HUD camera lazily when it is null, including after Unity has destroyed it.
        /// </summary>
        public Camera GetHudCamera()
        {
            if (hudCamera==null)
            {
                CreateHUDCamera();
            }
            return hudCamera;
        }
        public void SetCameraType(CameraType _type)
        {
            m_camera_type = _type;
            switch (m_camera_type)
            {
                case CameraType.ThirdPersonCamera:
                    // Awake calls this before InitCameraParam's load has set defaultParams; that load sets the distance.
                    if (defaultParams != null) curDistance = defaultParams.defaultDistance;
                    // Sets pitch to 35 degrees about world right with zero yaw, whatever the
                    // previous orientation was.
                    m_transform.rotation = Quaternion.AngleAxis(35, Vector3.right);
                    break;
                case CameraType.FirstPersonCamera:
                    break;
            }
        }
        /// <summary>
        /// Each call creates a new standalone GameObject with a ShakeCamera and keeps only the
        /// newest reference; PlayCameraEvent drops events until this has run.
        /// </summary>
        public void SetupShakeCameraByCareer(Career_Type career)
        {
            GameObject go = new GameObject();
            shakeCamera = go.AddComponent<ShakeCamera>();
        }
        /// <summary>
        /// Returns early once params are loaded. The load callback instantiates the prefab and sets
        /// curDistance to defaultDistance plus 3, which is 10 with the default 7 and is then
        /// clamped by maxDistance. It also copies the auto-sight setting.
        /// </summary>
        void InitCameraParam()
        {
            if (defaultParams != null)
                return;
            ResourceManager.Instance.LoadGameObject("CameraDefaultParams", (GameObject obj) =>
            {
                GameObject go = Instantiate(obj);
                defaultParams = go.GetComponent<CameraDefaultParams>();
                //测试默认距离
                curDistance = defaultParams.defaultDistance + 3;
                UpdateAutoFixed();
            }, true);
            // The effect is loaded only while the reference is empty and is parented to this
            // camera so it moves with it.
            if (flyChargeEffect==null)
            {
                ResourceManager.Instance.LoadGameObject("Post", (GameObject obj) =>
                {
                    flyChargeEffect = Instantiate(obj);
                    flyChargeEffect.SetActive(false);
                    Helper.AddChild(this.transform, flyChargeEffect.transform);
                }, true);
            }
        }
        /// <summary>
        /// Builds a child camera at zero local offset and rotation, so it shares the main view. It
        /// clears only depth and sits one depth above the main camera, so HUDLayer objects draw
        /// over the scene within a 1 to 50 clip range.
        /// </summary>
        void CreateHUDCamera()
        {
            if (hudCamera!=null)
            {
                return;
            }
            GameObject go = new GameObject();
            go.name= "HUDCamera";
            hudCamera = go.AddComponent<Camera>();
            go.transform.SetParent(this.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            hudCamera.clearFlags = CameraClearFlags.Depth;
            hudCamera.cullingMask = LayerMask.GetMask("HUDLayer");
            hudCamera.orthographic = false;
            hudCamera.renderingPath = RenderingPath.Forward;
            hudCamera.depth = UnityEngine.Camera.main.depth+1;
            hudCamera.fieldOfView = 45f;
            hudCamera.useOcclusionCulling = false;
            hudCamera.allowHDR = false;
            hudCamera.allowMSAA = false;
            hudCamera.nearClipPlane = 1f;
            hudCamera.farClipPlane = 50f;
            hudCamera.tag = "HUDCamera";
            hudCamera.gameObject.SetActive(true);
        }
        void CreateDamageCamera()
        {
        }
        //以角色朝向为准，重置摄像机位置和朝向
        public void ResetCamera()
        {
            //水平旋转校正
            transform.RotateAround(m_target.position, m_target.up, defaultParams.defaultRotateHorizol - transform.eulerAngles.y);
            //垂直旋转校正 
            transform.RotateAround(m_target.position, transform.right, defaultParams.defaultRotateVerticle - transform.eulerAngles.x);
        }
        /// <summary>
        /// Dereferences defaultParams, so it must not run before the load callback, which calls it.
        /// </summary>
        public void UpdateAutoFixed()
        {
            defaultParams.isAutoFixed = SettingManager.instance.IsAutoSight;
        }

        /// <summary>
        /// Current over default distance, floored at 2: at distance 10 with default 7 the ratio
        /// 1.43 returns 2, and the result exceeds 2 only beyond distance 14.
        /// </summary>
        public float GetDistanceScale()
        {
            float scale =Mathf.Max(curDistance / defaultParams.defaultDistance,2);
            return scale;
        }
        #region 旋转部分
        public void StopRotate()
        {
            curRotateSpeedX = 0f;
            curRotateSpeedY = 0f;
        }
        public void StopRotateX()
        {
            curRotateSpeedX = 0f;
        }
        public void StopRotateY()
        {
            curRotateSpeedY = 0f;
        }
        /// <summary>
        /// Speeds set here persist and are applied every frame in Update until a Stop call or
        /// another Rotate call overwrites them; they are not scaled by deltaTime.
        /// </summary>
        public void RotateX(float x)
        {
            curRotateSpeedX = x;
        }

        public void RotateY(float y)
        {
            curRotateSpeedY = y;
        }
        #endregion
        #region 缩放部分
        /// <summary>
        /// Zero input is ignored so it cannot cut off a zoom in progress. Update subtracts the
        /// speed from the distance and decays it at zoomAtten per second. Example: input 3 with
        /// zoomSpeed 1 and zoomAtten 3 stops after 1 second, about 1.5 units closer.
        /// </summary>
        public void Zoom(float zoomSpeed)
        {
            if (zoomSpeed != 0)
            {
                curZoomSpeed = zoomSpeed * defaultParams.zoomSpeed;
            }
        }
        #endregion
        /// <summary>
        /// 水面波动效果
        /// </summary>
        void WaterWaveCallback(float delay, float duration, float width, float speed)
        {
            // Sets width and speed at once, then schedules two coroutines: after delay the wave is
            // enabled with them, and after delay plus duration it is disabled with both reset to
            // 0. Example: delay 1 and duration 2 turn it on at 1 s and off at 3 s. A
            // WaterWaveEffect must be on this object.
            WaterWaveEffect monoWave = GetComponent<WaterWaveEffect>();
            monoWave.waveWidth = width;
            monoWave.waveSpeed = speed;
            StartCoroutine(WaterWaveEnable(delay, true, width, speed));
            StartCoroutine(WaterWaveEnable(delay + duration, false));
        }

        IEnumerator WaterWaveEnable(float delay, bool state, float width = 0, float speed = 0)
        {
           
            yield return new WaitForSeconds(delay);
            WaterWaveEffect waveObj = this.GetComponent<WaterWaveEffect>();
            waveObj.waveWidth = width;
            waveObj.waveSpeed = speed;
            waveObj.enabled = state;
;        }
        void Update()
        {
            // Nothing runs until the asynchronous params load has finished and a target is
            // assigned.
            if (defaultParams == null || m_target == null)
            {
                return;
            }
            #region 调试参数
            // Holding the right mouse button sets rotation speeds from the mouse axes times 10;
            // otherwise they are cleared, which also overrides speeds set by other callers.
            if (debugMode)
            {
                if (Input.GetMouseButton(1))
                {
                    RotateX(Input.GetAxis("Mouse X") * 10);
                    RotateY(Input.GetAxis("Mouse Y") * 10);
                }
                else
                {
                    StopRotate();
                }
            }

            #endregion

            bool characterIsMove = MainCharacterBase.instance.GetState() == CharacterStateType.MOVE_STATE;

            #region 缩放问题

            // Positive curZoomSpeed shortens the distance, clamped to
            // curRealMinDistance..maxDistance. Example: distance 7, speed 3, dt 0.02 gives 6.94.
            curDistance = Mathf.Clamp(curDistance - curZoomSpeed * Time.deltaTime, curRealMinDistance, defaultParams.maxDistance);

            curZoomSpeed = Mathf.MoveTowards(curZoomSpeed, 0f, defaultParams.zoomAtten * Time.deltaTime);

            #endregion

            #region 正常视角

            RaycastHit hitInfoDirect;
            // Desired point: target plus offset, backed off along the view direction by a distance
            // lerped from distFixed toward curDistance. Example: distFixed 3, curDistance 7,
            // factor 0.5 puts it 5 units back.
            Vector3 pointDirect = m_target.position + defaultParams.offset - (Mathf.Lerp(distFixed, curDistance, Mathf.Clamp01(deltaTimeDistFixed))) * transform.forward;

            // Casts on the Default layer only, from the target at offset height to half a unit
            // past the desired point. A hit blocks only if the hit object lacks CameraNotBlock and
            // withRaycastFixed is set.
            if (Physics.Linecast(m_target.position + new Vector3(0, defaultParams.offset.y, 0), pointDirect - transform.forward * 0.5f, out hitInfoDirect, LayerMask.GetMask("Default"))
                 // 排除掉不需要把摄像机推近的collider                                               
                 && hitInfoDirect.transform.GetComponent<CameraNotBlock>() == null
                && withRaycastFixed)           // 受射线修正影响
            {
                // 排除掉自己身上的collider
                Collider col = hitInfoDirect.transform.GetComponent<Collider>();
                // Without a Collider component on the hit transform, Update returns here, skipping
                // positioning, rotation and the intro check for this frame.
                if (col == null)
                {
                    return;
                }

                // Measured from the target, the camera goes 0.5 units short of the hit, clamped to
                // 2..curDistance: a hit 4.3 away gives 3.8. Resetting the factor to 0 makes the
                // following clear frames ease back out from there.
                distFixed = Mathf.Clamp(Vector3.Distance(hitInfoDirect.point, m_target.position) - 0.5f, 2f, curDistance);
               
                transform.position = m_target.position + defaultParams.offset - distFixed * transform.forward;
                deltaTimeDistFixed = 0;
            }
            else
            {
                // Probes one unit past the desired distance. While this probe still hits, the lerp
                // factor is held, so the camera does not ease outward into the obstacle; the
                // factor grows only when the probe is clear.
                Vector3 pointIndirect = m_target.position + defaultParams.offset - (Mathf.Lerp(distFixed, curDistance, Mathf.Clamp01(deltaTimeDistFixed)) + 1) * transform.forward;
                RaycastHit hitInfoInDirect;

                if (Physics.Linecast(m_target.position + new Vector3(0, defaultParams.offset.y, 0), pointIndirect, out hitInfoInDirect, LayerMask.GetMask("Default"))
                    // 排除掉不需要把摄像机推近的collider                                               
                    && hitInfoInDirect.transform.GetComponent<CameraNotBlock>() == null
                    && withRaycastFixed)
                {

                }
                else
                {
                    deltaTimeDistFixed += Time.deltaTime * 1.75f;
                }
                // Either way, this branch places the camera at the interpolated point computed
                // before the first linecast.
                transform.position = pointDirect;

            }

            #endregion

            #region 水平旋转
            // Yaw per frame in degrees is rotateSpeedX × speed × CameraMoveSpeed / 100: for
            // example 10 × 0.5 × 100 / 100 = 5.
            transform.RotateAround(m_target.position, m_target.up, defaultParams.rotateSpeedX * curRotateSpeedX * SettingManager.instance.CameraMoveSpeed / 100f);
            // Saved after the yaw so that an out-of-range pitch can be undone without losing the
            // horizontal turn.
            Quaternion beforeQua = transform.rotation;
            Vector3 beforePosition = transform.position;

            #endregion
            #region 垂直旋转
            if (!SettingManager.instance.IsLockSight)
            {
                // Pitch orbit is around the camera's own right axis and is skipped entirely while
                // sight is locked.
                transform.RotateAround(m_target.position, transform.right, -defaultParams.rotateSpeedY * curRotateSpeedY * SettingManager.instance.CameraMoveSpeed / 100f);
            }

            //检查垂直旋转结果 不符合则返回
            if (MainCharacterMountHelper.instance.CurrentFlyState==(int)CharacterMountStateType.Ground_State)
            {
                // eulerAngles.x lies in 0..360, so looking upward reads near 360. A rejected pitch
                // restores both the saved position and rotation; the ground test uses minAngle and
                // maxAngle inclusively.
                if (transform.eulerAngles.x <= defaultParams.minAngle && transform.eulerAngles.x >= defaultParams.maxAngle)
                {
                    transform.position = beforePosition;
                    transform.rotation = beforeQua;
                }
            }
            else
            {
                // With the script defaults 45 and 315, flying allows 0..45 and 315..360: x = 50 is
                // reverted, while 30 or 330 is kept.
                if (transform.eulerAngles.x < defaultParams.flyMinAngle && transform.eulerAngles.x > defaultParams.flyMaxAngle)
                {
                    transform.position = beforePosition;
                    transform.rotation = beforeQua;
                }
            }
            #endregion
            #region 角色移动时 自动向后方校正

            // When disabled or auto-sight is on, curFixedSpeed is cleared instead.
            if (isAutoRotate && !SettingManager.instance.IsAutoSight)
            {
                #region 角色移动时 自动向后方校正
                Vector3 dir = MainCharacterBase.instance.mInfo.Dir;

                // The flattened camera forward is compared with the character's direction;
                // clamping the dot product keeps Acos defined when rounding pushes it past ±1.
                Vector3 screenHorizontal = Vector3.ProjectOnPlane(transform.forward, Vector3.up).normalized;


                float dotValue = Vector3.Dot(dir, screenHorizontal);

                float rad1 = Mathf.Acos(Mathf.Clamp(dotValue, -1f, 1));
                // Angles under one degree (Deg2Rad radians) count as aligned, and no swing is
                // applied for them.
                if (rad1 < Mathf.Deg2Rad)
                {
                    rad1 = 0f;
                }
                // The sign of the cross product's y between the character's and camera's forward
                // picks the turn direction: positive y gives a negative speed.
                float w = (Vector3.Cross(m_target.forward, transform.forward).y > 0 ? -1 : 1);

                // The angle is normalized over 180 degrees, mapped through curveFixedRotateSpeed
                // and scaled by autoRotateSpeed per second. Example: 90 degrees gives 0.5; if the
                // curve returns 1 there, the default speed is 80 degrees per second.
                float NormalizedRadian = Mathf.Clamp01(rad1 / 180f * Mathf.Rad2Deg);
                if (w < 0)
                {


                    curFixedSpeed = -defaultParams.curveFixedRotateSpeed.Evaluate(NormalizedRadian) * defaultParams.autoRotateSpeed;
                }
                else
                {


                    curFixedSpeed = defaultParams.curveFixedRotateSpeed.Evaluate(NormalizedRadian) * defaultParams.autoRotateSpeed;
                }

                if (rad1 != 0)
                {
                    transform.RotateAround(m_target.position, m_target.up, curFixedSpeed * Time.deltaTime);

                }
                #endregion
            }
            else
            {
                curFixedSpeed = 0;
            }
            #endregion
            // Runs only on frames that reached the end without an early return.
            OpenEyeCheck();
           
        }

        /// <summary>
        /// 播放摄像机动画
        /// </summary>
        /// <param name="info"></param>
        public void PlayCameraEvent(CameraShakeInfo info)
        {
            if (shakeCamera == null)
            {
                return;
            }
            // shakeType is an int compared with CameraShakeType values; a value matching no case
            // only updates the info.
            shakeCamera.UpdateInfo(info);
            switch (info.shakeType)
            {
                case (int)CameraShakeType.Camera_Shake://震动
                    shakeCamera.Shake();
                    break;
                case (int)CameraShakeType.Camera_ZoomOut://视角拉远
                    shakeCamera.ZoomOut();
                    break;
                case (int)CameraShakeType.Camera_ZoomIn://视角拉近
                    shakeCamera.ZoomIn();
                    break;
                case (int)CameraShakeType.Camera_ZoomRecover:
                    shakeCamera.Recover();
                    break;
            }
        }

        /// <summary>
        /// Raised by OpenEyes and read by OpenEyeCheck from Update, so the sequence also waits for
        /// params and target to exist.
        /// </summary>
        bool willOpenEye;
        /// <summary>
        /// Hides the UI background and HUD camera, enables bloom, and sets vignette intensity to 1
        /// on the main camera or its children, inactive ones included. It also caches the Animator
        /// there for OpenEyeCheck.
        /// </summary>
        public void OpenEyes()
        {
            willOpenEye = true;
            UIManager.Instance.DisableBackGround();

            if (hudCamera!=null)
            {
                hudCamera.enabled = false;
            }
            var bloom = UnityEngine.Camera.main.gameObject.GetComponentInChildren<BloomOptimized>(true);
            var vig = UnityEngine.Camera.main.gameObject.GetComponentInChildren<VignetteAndChromaticAberration>(true);
            animatorOpenEye = UnityEngine.Camera.main.gameObject.GetComponentInChildren<Animator>(true);
            if (bloom != null)
            {
                bloom.enabled = true;
            }
            if (vig!= null)
            {
                vig.enabled = true;
                vig.intensity = 1;
            }
        }
        Animator  animatorOpenEye;
        /// <summary>
        /// Waits while ui_loading_panel is shown, then clears the flag so it runs once. After a
        /// Helper.AddDelayAction delay of 2 it starts the animator, and after a further 6 it shows
        /// the first NPC talk, whose callback restores the HUD camera and background, reports load
        /// finished and turns the effects off. With no Animator, nothing after the first delay
        /// happens.
        /// </summary>
        void OpenEyeCheck()
        {
            if (!willOpenEye)
            {
                return;
            }

            if (!UIManager.Instance.IsShowPanel("ui_loading_panel"))
            {
                willOpenEye = false;
                Helper.AddDelayAction(2, () =>
                   {
                       if (animatorOpenEye!=null)
                       {
                           Debug.Log("OpenEyes Res loaded completed");
                           animatorOpenEye.enabled = true;
                           Helper.AddDelayAction(6, () => 
                           {
                               //弹教学对话气泡
                               GameGlobalData.instance.ShowNpcTalk(GameDefine.FIRST_TALK_ID, 901001, () => 
                               {//回调显示玩家教学
                                   if (hudCamera != null)
                                   {
                                       hudCamera.enabled = true;
                                   }

                                   UIManager.Instance.EnableBackGround();
                                   SceneManager.instance.RequestLoadFinish();
                                   animatorOpenEye.enabled = false;
                                   var bloom = UnityEngine.Camera.main.gameObject.GetComponentInChildren<BloomOptimized>(true);
                                   var vig = UnityEngine.Camera.main.gameObject.GetComponentInChildren<VignetteAndChromaticAberration>(true);
                                   if (bloom != null)
                                   {
                                       bloom.enabled = false;
                                   }
                                   if (vig != null)
                                   {
                                       vig.enabled = false;
                                   }
                               });

                           });
                       }

                   });
            }
        }
        /// <summary>
        /// Unity's object-to-bool test makes this do nothing before the Post load completes or
        /// after the effect is destroyed.
        /// </summary>
        public void SetFlyChargeEffect(bool state)
        {
            if (flyChargeEffect)
            {
                flyChargeEffect.SetActive(state);
            }
        }
        public void SetAutoRotateEnable(bool state)
        {
            isAutoRotate = state;
        }
    }
}
