/*
 * Plays beginner guide sequences: a list of guide steps arrives through an event and is either
 * parked until blocking panels close, queued until a scene loads, or played step by step. Each
 * step opens the panel named in its address, waits for any configured event and delays, locates
 * the target control, then spawns a finger, circle, rectangle or joystick effect over it with a
 * mask around it. Input on that effect, or on the break overlay for skippable steps, destroys it
 * and calls StartGuideCallback with the next index. Fields such as guideItemList, index, target,
 * uiAdress and waitForTalk carry the current step between coroutines and callbacks.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using Game;
using AI;
using UnityEngine.EventSystems;
using Util;
using UIFrameWork;
using ProtoMessage;
using LitJson;

namespace UI
{
    /// <summary>
    /// Panel that draws the guide overlay; it subscribes to the game event bus in OnLoaded, so
    /// guides can only start after the panel has loaded.
    /// </summary>
    public class UIWizardPanel : UIBase
    {
        public GameObject fxFingerClick;
        public GameObject fxCircle;
        public GameObject fxJoyStick;
        public GameObject fxSigned;
        public GameObject fxCircleWithoutEvent;//圆圈式引导
        public Image imageMask; //遮罩
        public Transform anchorMask; //遮罩锚点
        public Camera effectCamera; //灰色遮罩上面的摄像机
        public Image imageBreakWizard; //灰色遮挡，引导的手指生成后，遮挡屏幕用

        public Transform detailAnchor; //任务描述锚点
        public Transform detailContainer; //任务描述容器
        public Transform[] detailPos; //任务描述显示位置（右上，右下，左上，左下）
        public RectTransform detailTextAnchor; //任务描述显示背景
        public GameObject detailHeadLeft; //任务描述头部
        public GameObject detailHeadRight; //任务描述头部
        public Text textDetail; //任务描述文字

        public GameObject backgroundMask;//前置黑色遮罩

        private GameObject uiRoot;

        /// <summary>
        /// Steps of the guide now playing; StartGuideCallback indexes into it and empties it after
        /// the last step. While it is non-empty, ShowCacheUIWaitGuide holds parked guides back.
        /// </summary>
        public List<GuideItem> guideItemList;
        /// <summary>
        /// Step whose target is being located; FindUIIE reads its event, delay and find settings.
        /// </summary>
        private GuideItem curGuid;
        private float timerProtected = 0;
        private bool isProtected = false;// 保护标记

        /// <summary>
        /// Guides parked because a panel named in their first step's m_uiCache was open; each entry
        /// is replayed when one of those panels raises UIClose.
        /// </summary>
        private List<WaitGuildUI> waitUIList = new List<WaitGuildUI>();
        /// <summary>
        /// Guides that arrived inside a copy map without m_inMap set; they are played oldest first,
        /// one per SceneLoadOver.
        /// </summary>
        private List<List<GuideItem>> catchGuideItemList = new List<List<GuideItem>>();

        /// <summary>
        /// True while the guide is paused behind a talk or other waiting panel; when it clears, the
        /// whole guideItemList is replayed from step 0.
        /// </summary>
        private bool waitForTalk = false;

        /// <summary>
        /// Effect spawned for the current step; destroyed when a forward panel pauses the guide,
        /// and moved and clamped by the offsets in GuideAction.
        /// </summary>
        private GameObject m_curRunningEffect = null;

        private GameObject blackMask;
        private RectTransform hollowCircle;
        private RectTransform hollowRect;

        /// <summary>
        /// Ids of forward panels currently shown (1 talk, 2 loading, 3 function open, 4 function
        /// preview, 5 NPC panel, as wired in OnLoaded); any entry pauses a forced step.
        /// </summary>
        private HashSet<int> countForwardPanel = new HashSet<int>();

        /// <summary>
        /// Looping rotation of the circle effect; killed in OnDisable.
        /// </summary>
        private Tween circleDoTween;
        /// <summary>
        /// target, uiAction, panelName, majorStep, index and uiAdress hold the step being resolved
        /// across the asynchronous panel open, FindUIIE and GuideActionCallback.
        /// </summary>
        private Transform target;
        private Action<string, Transform> uiAction;
        private string panelName;
        private int majorStep;
        private int index;
        private string uiAdress = string.Empty;

        /// <summary>
        /// Effect of the latest step, destroyed by ClearGuide.
        /// </summary>
        private GameObject curFinger;
        /// <summary>
        /// Wires every guide trigger to the event bus, caches the mask children and installs the
        /// background press handler; all masks start hidden.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            backgroundMask.gameObject.SetActive(false);
            GameEventManager.instance.AddEvent<List<GuideItem>>(GameEventEnum.BeginnerGuideBegin, OnGuideListPlay);

            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterDead, OnCharacterDead);

            // Each forward panel event reports its shown state under a fixed id for
            // OnForwardPanelShow.
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.Show_Talk, (state) => { OnForwardPanelShow(1, state); });
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.Show_Loading, (state) => { OnForwardPanelShow(2, state); });
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.Show_Function_Open, (state) => { OnForwardPanelShow(3, state); });
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.Show_Function_Preview, (state) => { OnForwardPanelShow(4, state); });
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.Npc_Panel_State, (state) => { OnForwardPanelShow(5, state); });
            // A scene load drops the running guide; once loading ends, one queued copy-map guide
            // is released.
            GameEventManager.Instance.AddEvent(GameEventEnum.SceneStartLoad, () =>
            {
                ClearGuide();
            });

            GameEventManager.Instance.AddEvent(GameEventEnum.SceneLoadOver, () =>
            {
                ShowCacheGuide();
            });

            // Every panel close may release a guide parked in waitUIList.
            GameEventManager.Instance.AddEvent<string>(GameEventEnum.UIClose, (s) =>
            {
                ShowCacheUIWaitGuide(s);
            });
            // GuideEvent releases FindUIIE when the step's m_eventId is non-zero.
            GameEventManager.Instance.AddEvent(GameEventEnum.GuideEvent, () => { waitEvent = true; });
            // If OpenUIExceptions is raised while a panel request from FindTransformByAddress is
            // pending, the input-blocking background mask is hidden so the screen does not stay
            // blocked.
            GameEventManager.Instance.AddEvent<string>(GameEventEnum.OpenUIExceptions, (uiName) =>
            {
                if (tryUI)
                {
                    backgroundMask.gameObject.SetActive(false);
                    tryUI = false;
                }
            });
            // These lookups expect the children BlackMask, anchorMask/Circle and anchorMask/Rect.
            blackMask = transform.Find("BlackMask").gameObject;
            hollowCircle = transform.Find("anchorMask/Circle").GetComponent<RectTransform>();
            hollowRect = transform.Find("anchorMask/Rect").GetComponent<RectTransform>();
            // The background mask swallows presses while a step is being prepared. Presses are
            // counted while no effect exists or the effect is visible, and the fifth counted press
            // hides the mask and resets the count: counts 1 to 4 keep it, 5 > 4 hides it. If an
            // effect exists but is inactive, the first press hides it at once.
            AddEventTrigger(backgroundMask, EventTriggerType.PointerDown, x =>
            {
                if (selectFX == null || selectFX.activeInHierarchy)
                {
                    clickDownBackCount++;
                }
                else if (!selectFX.activeInHierarchy)
                {
                    backgroundMask.gameObject.SetActive(false);
                    clickDownBackCount = 0;
                }
                if (clickDownBackCount > 4)
                {
                    backgroundMask.gameObject.SetActive(false);
                    clickDownBackCount = 0;
                }
            });
            blackMask.gameObject.SetActive(false);
        }

        /// <summary>
        /// Returns the live effect of the current step, or null between steps.
        /// </summary>
        public GameObject GetSelectFx()
        {
            return selectFX;
        }
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }


        private void OnEnable()
        {

        }

        /// <summary>
        /// Called on every UIClose with the closed panel's name. It always drops the background
        /// mask, then releases the first parked guide whose panel list contains that name. Nothing
        /// is released while another guide is playing or inside a single or multi copy map, so the
        /// entry stays parked for a later close.
        /// </summary>
        public void ShowCacheUIWaitGuide(string ui)
        {
            if (backgroundMask.activeSelf)
            {
                backgroundMask.gameObject.SetActive(false);
            }

            if (waitUIList.Count == 0)
            {
                return;
            }
            // 避免这一帧播放两次的问题
            if (guideItemList != null && guideItemList.Count > 0)
            {
                return;
            }
            bool isInCopy = BaseManager<MapInstanceData>.Instance.IsInSingleCopyMap() || BaseManager<MapInstanceData>.Instance.IsMultiMapinstance();
            if (isInCopy)
            {
                return;
            }
            bool isFind = false;
            int findIndex = 0;
            // Linear search; findIndex ends at the matching entry's position, e.g. a match in the
            // second entry leaves findIndex at 1.
            foreach (WaitGuildUI waitUI in waitUIList)
            {
                foreach (string s in waitUI.ui)
                {
                    if (s == ui)
                    {
                        isFind = true;
                        break;
                    }
                }

                if (isFind)
                    break;
                findIndex++;
            }

            if (isFind)
            {
                WaitGuildUI waitGuild = waitUIList[findIndex];
                // Removed before playing, since OnGuideListPlay adds it back as a new entry if
                // another of its panels is still open.
                waitUIList.RemoveAt(findIndex);
                OnGuideListPlay(waitGuild.catchGuideItemList);
            }
        }

        /// <summary>
        /// Runs on SceneLoadOver: outside copy maps it plays only the oldest queued guide, and any
        /// others wait for later scene loads.
        /// </summary>
        public void ShowCacheGuide()
        {
            if (backgroundMask.activeSelf)
            {
                backgroundMask.gameObject.SetActive(false);
            }
            bool isInCopy = BaseManager<MapInstanceData>.Instance.IsInSingleCopyMap() || BaseManager<MapInstanceData>.Instance.IsMultiMapinstance();
            if (isInCopy)
            {
                return;
            }
            if (catchGuideItemList != null && catchGuideItemList.Count > 0)
            {
                List<GuideItem> item = catchGuideItemList[0];
                catchGuideItemList.RemoveAt(0);
                OnGuideListPlay(item);
            }
        }

        /// <summary>
        /// Stops the guide without recording progress: destroys the current effect, marks
        /// WizardInfoManager as not playing, hides all masks and empties the step list. Runs at
        /// SceneStartLoad and from OnDisable.
        /// </summary>
        public void ClearGuide()
        {
            if (curFinger != null)
            {
                GameObject.Destroy(curFinger);
            }
            backgroundMask.gameObject.SetActive(false);
            BaseManager<WizardInfoManager>.instance.isPlaying = false;
            MaskDisable();
            if (guideItemList != null)
            {
                // Clear empties the same list object that was passed to OnGuideListPlay.
                guideItemList.Clear();
            }
        }

        void OnDisable()
        {
            ClearGuide();
            if (circleDoTween != null)
            {
                circleDoTween.Kill();
                circleDoTween = null;
            }

        }

        /// <summary>
        /// Opens the panel named in the second path segment, then resolves the target in OnOpenUI
        /// and FindUIIE. That segment may carry an argument after a comma: Root/ui_x_panel,3/Button
        /// gives panelName ui_x_panel, args 3 and lookup path Root/ui_x_panel/Button. Without a
        /// UIRoot-tagged object, or with fewer than two segments, it returns before opening
        /// anything.
        /// </summary>
        void FindTransformByAddress(string address, Action<string, Transform> action)
        {
            // Stored first so the retry in FindUIIE can call back with the same action.
            uiAction = action;
            if (uiRoot == null)
            {
                uiRoot = GameObject.FindWithTag("UIRoot");
            }
            if (uiRoot == null)
            {
                return;
            }
            // Cleared so the previous step's transform is not taken as this step's target.
            target = null;
            string[] addressAry = address.Split('/');
            if (addressAry.Length < 2)
            {
                return;
            }
            panelName = addressAry[1];
            string[] panelNameAry = addressAry[1].Split(',');
            panelName = panelNameAry[0];
            uiAdress = address;
            string args = string.Empty;
            if (panelNameAry.Length == 2)
            {
                args = panelNameAry[1];
                // Replace strips the argument from every occurrence of that segment text, leaving
                // a plain hierarchy path.
                uiAdress = address.Replace(addressAry[1], panelNameAry[0]);
            }
            // Marks a pending open request until OnOpenUI runs.
            tryUI = true;
            UIManager.Instance.ShowUIWithAction(OnOpenUI, panelName, args);
        }

        /// <summary>
        /// Callback from ShowUIWithAction once the panel is shown. It clears the pending flag and
        /// waitEvent before starting FindUIIE, so only a GuideEvent raised from now on can release
        /// an event-gated step.
        /// </summary>
        private void OnOpenUI()
        {
            tryUI = false;
            StopCoroutine(FindUIIE());
            waitEvent = false;
            StartCoroutine(FindUIIE());
        }

        /// <summary>
        /// Set by GuideEvent and consumed by FindUIIE.
        /// </summary>
        bool waitEvent = false;
        private bool WaitUntilEvent()
        {
            return waitEvent;
        }

        /// <summary>
        /// Coroutine that locates the target after the panel opens. It waits for GuideEvent if
        /// m_eventId is non-zero, then waits m_intervalFindControl milliseconds (1500 gives 1.5 s),
        /// then finds the target by path or by the special m_findType rule and passes it to
        /// uiAction.
        /// </summary>
        IEnumerator FindUIIE()
        {
            if (curGuid.guideDef.m_eventId != 0)
            {
                yield return new WaitUntil(WaitUntilEvent);
                // Reset so the next event-gated step needs a new GuideEvent.
                waitEvent = false;
            }
            if (curGuid != null && curGuid.guideDef.m_intervalFindControl > 0)
            {
                float secends = curGuid.guideDef.m_intervalFindControl / 1000f;
                yield return new WaitForSeconds(secends);
            }
            if (string.IsNullOrEmpty(curGuid.guideDef.m_findType))
            {
                // The path is relative to the UIRoot object, with any panel argument already
                // removed.
                target = uiRoot.transform.Find(uiAdress);
                if (target == null)
                {
                    // Path not present yet: WaitForCondition receives a re-run of
                    // FindTransformByAddress, a give-up action that logs the path and stops the
                    // guide, a check that the path now resolves, and 3f.
                    Helper.WaitForCondition(WaitForConditionType.等待新手引导, () => { FindTransformByAddress(uiAdress, uiAction); }, () =>
                    {
                        Debug.Log(string.Format("检查新手引导配置 path = {0}", uiAdress));
                        BaseManager<WizardInfoManager>.instance.isPlaying = false;
                        blackMask.SetActive(false);
                        backgroundMask.gameObject.SetActive(false);
                    }, () =>
                    {
                        Transform t = uiRoot.transform.Find(uiAdress);
                        return t != null;
                    }, 3f);
                }
                else
                {
                    uiAction(panelName, target);
                }
            }
            else
            {
                // m_findType has the form type:args, e.g. 1:2001 gives type 1 and args 2001; a
                // fixed 0.3 s delay runs before this lookup.
                yield return new WaitForSeconds(0.3f);
                string findType = curGuid.guideDef.m_findType;
                string[] findTypeAry = findType.Split(':');
                int type = Convert.ToInt32(findTypeAry[0]);
                string findArgs = findTypeAry[1];
                Debug.Log("特殊寻找按钮");
                // Type 1 looks up a bag item by id in ui_bag_panel; a non-numeric id leaves itemId
                // at 0.
                if (type == 1)
                {
                    UIBagPanel bagPanel = UIManager.Instance.GetPanel("ui_bag_panel") as UIBagPanel;
                    int itemId = 0;
                    int.TryParse(findArgs, out itemId);
                    var itemObj = bagPanel.GetObjectByItemId(itemId);
                    if (itemObj != null)
                    {
                        target = itemObj.transform;
                        uiAction(panelName, target);
                    }
                    else
                    {
                        Debug.Log("特殊没有寻找到按钮 " + type + " " + itemId);
                        MaskDisable();
                        BaseManager<WizardInfoManager>.instance.isPlaying = false;
                        blackMask.SetActive(false);
                        backgroundMask.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Any other type also stops the guide.
                    Debug.Log("没有特殊按钮寻找的方法");
                    MaskDisable();
                    BaseManager<WizardInfoManager>.instance.isPlaying = false;
                    blackMask.SetActive(false);
                    backgroundMask.gameObject.SetActive(false);
                }
            }
            yield return null;
        }

        /// <summary>
        /// Tracks forward panels by id. The first panel to show while a forced mask is on hides the
        /// mask, destroys the current effect and pauses. When the last one hides, the stored list
        /// replays from step 0. Example: talk shows {1} and pauses; loading shows {1,2}, nothing
        /// more; talk hides {2}, nothing; loading hides {} and the replay starts.
        /// </summary>
        private void OnForwardPanelShow(int type, bool state)
        {
            if (state)
            {
                if (!countForwardPanel.Contains(type))
                {
                    countForwardPanel.Add(type);
                }
            }
            else
            {
                if (countForwardPanel.Contains(type))
                {
                    countForwardPanel.Remove(type);
                }
            }
            if (countForwardPanel.Count != 0 && !waitForTalk && imageMask.enabled)
            {
                MaskDisable();
                waitForTalk = true;
                if (m_curRunningEffect != null)
                {
                    Destroy(m_curRunningEffect);
                }
            }
            if (countForwardPanel.Count == 0 && waitForTalk)
            {
                waitForTalk = false;
                OnGuideListPlay(guideItemList);
            }
        }

        /// <summary>
        /// Entry point for a guide list, raised by BeginnerGuideBegin and by the replay paths. The
        /// gates run in order: an empty list stops; an open m_uiCache panel parks it in waitUIList;
        /// a copy map without m_inMap queues it in catchGuideItemList; a shown waiting panel stores
        /// it with waitForTalk set. Only a list that passes every gate halts player control and
        /// starts step 0.
        /// </summary>
        private void OnGuideListPlay(List<GuideItem> itemList)
        {
            if (itemList == null || itemList.Count <= 0)
            {
                Debug.Log("检查新手引导配置");
                backgroundMask.gameObject.SetActive(false);
                BaseManager<WizardInfoManager>.instance.isPlaying = false;
                return;
            }

            // m_uiCache is a comma list of panel names. Only panels that exist and are active in
            // the hierarchy count, and all of them are recorded, so closing any one releases the
            // guide.
            if (!string.IsNullOrEmpty(itemList[0].guideDef.m_uiCache))
            {
                WaitGuildUI waitUI = new WaitGuildUI();
                bool isAdd = false;
                string[] strs = itemList[0].guideDef.m_uiCache.Split(',');
                foreach (string str in strs)
                {
                    UIBase panel = UIManager.Instance.GetPanel(str);
                    if (panel == null)
                    {
                        continue;
                    }
                    if (panel.gameObject.activeInHierarchy)
                    {
                        waitUI.ui.Add(str);
                        isAdd = true;
                    }
                }
                if (isAdd)
                {
                    BaseManager<WizardInfoManager>.instance.isPlaying = false;
                    waitUI.catchGuideItemList = itemList;
                    waitUIList.Add(waitUI);
                    return;
                }
            }

            // 副本所有引导
            bool isGuideInMap = false;
            // m_inMap > 0 marks guides allowed to run inside copy maps.
            bool isInCopy = BaseManager<MapInstanceData>.Instance.IsInSingleCopyMap() || BaseManager<MapInstanceData>.Instance.IsMultiMapinstance();
            if (itemList != null && itemList.Count > 0)
            {
                isGuideInMap = itemList[0].guideDef.m_inMap > 0;
            }
            if (isInCopy && !isGuideInMap)
            {
                catchGuideItemList.Add(itemList);
                BaseManager<WizardInfoManager>.instance.isPlaying = false;
                return;
            }

            foreach (string s in WizardInfoManager.instance.WaitingPanels)
            {
                if (UIManager.Instance.IsShowPanel(s))
                {
                    // Stored but not started; play resumes through OnForwardPanelShow once all
                    // forward panels hide.
                    waitForTalk = true;
                    guideItemList = itemList;
                    return;
                }
            }

            // Player control is halted before the guide starts; the auto-run flag is saved so
            // StartGuideCallback can restore it after the last step.
            if (MainCharacterAIHelper.instance != null)
            {
                MainCharacterAIHelper.instance.AIRecoverNone(0);
            }
            isAutoRunning = MainCharacterAIHelper.isAutoRunning;
            if (MainCharacterAIHelper.isAutoRunning)
            {
                MainCharacterAIHelper.isAutoRunning = false;
            }
            if (MainCharacterBase.instance != null)
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
            }

            guideItemList = itemList;
            StartGuideCallback(guideItemList[0].guideDef.m_major_step, 0);
            // Progress is recorded at the start unless the step is forced (m_guide_type 1) without
            // m_recover 1; every guide is recorded again when its last step finishes.
            if (guideItemList[0].guideDef.m_guide_type != 1 || guideItemList[0].guideDef.m_recover == 1)
            {
                BaseManager<WizardInfoManager>.instance.RequestRecordGuideStep(guideItemList[0].guideDef.m_major_step);
            }
        }

        /// <summary>
        /// Auto-run state saved from MainCharacterAIHelper when the guide began.
        /// </summary>
        bool isAutoRunning = false;

        /// <summary>
        /// Advances to step index of guideItemList. Each effect's input handler calls it with index
        /// + 1, so it runs once per step and once more past the end. For a 3-step list, index 3
        /// finishes: the list is cleared, majorStep recorded and auto-run restored; in a Copy_Map,
        /// auto-run is forced on and the next target sought.
        /// </summary>
        private void StartGuideCallback(int majorStep, int index)
        {
            MaskDisable();
            // The background mask blocks input while the next target is located; GuideAction hides
            // it again.
            backgroundMask.gameObject.SetActive(true);
            if (index >= guideItemList.Count)
            {
                guideItemList.Clear();
                backgroundMask.gameObject.SetActive(false);
                BaseManager<WizardInfoManager>.instance.RequestRecordGuideStep(majorStep);
                if (isAutoRunning)
                {
                    MainCharacterAIHelper.isAutoRunning = isAutoRunning;
                }
                Debug.Log("isAutoRunning:" + isAutoRunning);
                if (SceneManager.instance.CurSceneType == Map_Type.Copy_Map)
                {
                    MainCharacterAIHelper.isAutoRunning = true;
                    TriggerManager.instance.AutoFindNextTarget();
                }
                return;
            }

            curGuid = guideItemList[index];
            this.majorStep = majorStep;
            this.index = index;
            FindTransformByAddress(guideItemList[index].guideDef.m_address, OnFindControl);
        }

        /// <summary>
        /// uiAction for normal steps: it logs an inactive target, picks the voice clip xs&lt;id&gt;
        /// when the step has m_detail text, and bundles the step data into a RunGuild for
        /// GuideActionCallback.
        /// </summary>
        private void OnFindControl(string panelName, Transform target)
        {
            if (target != null && !target.gameObject.activeInHierarchy)
            {
                Debug.Log("引导按钮是隐藏状态! " + target.name);
            }
            if (guideItemList[index].guideDef.m_id == 902)
            {
                if (BaseManager<OpenFunctionData>.Instance.OpenIDs != null)
                {
                    Debug.Log("默认开启宝石");
                    BaseManager<OpenFunctionData>.Instance.OpenIDs.Add(1014);
                }
            }
            string clipName = string.Empty;
            Beginner_guideDef def = guideItemList[index].guideDef;
            if (!string.IsNullOrEmpty(def.m_detail))
            {
                clipName = string.Format("xs{0}", def.m_id.ToString());
            }

            RunGuild runGuild = new RunGuild();
            runGuild.def = def;
            runGuild.panelName = panelName;
            runGuild.clipName = clipName;
            runGuild.majorStep = majorStep;
            runGuild.index = index;
            runGuild.target = target;
            StartCoroutine(GuideActionCallback(runGuild));
            
        }

        /// <summary>
        /// Waits m_interval plus 100 ms (m_interval 400 gives 0.5 s), refreshes the target, then
        /// shows the step. If a waiting panel is now shown, waitForTalk is set instead and the step
        /// is left for OnForwardPanelShow to replay.
        /// </summary>
        private IEnumerator GuideActionCallback(RunGuild runGuild)
        {
            float interval = (runGuild.def.m_interval + 100) / 1000f;
            yield return new WaitForSeconds(interval);

            // 部分特殊处理
            if (!string.IsNullOrEmpty(runGuild.def.m_findType))
            {

            }
            else
            {
                // The raw address is looked up again after the wait. The field target is replaced
                // when a different transform now matches, and GuideAction uses this field.
                Transform newTarget = uiRoot.transform.Find(runGuild.def.m_address);
                if (newTarget != null && newTarget != target)
                {
                    target = newTarget;
                }
            }

            if (!waitForTalk)
            {
                foreach (string s in WizardInfoManager.instance.WaitingPanels)
                {
                    if (UIManager.Instance.IsShowPanel(s))
                    {
                        waitForTalk = true;
                        break;
                    }
                }
            }
            if (!waitForTalk)
            {
                AudioHelper.StopTalk();
                if (!string.IsNullOrEmpty(runGuild.clipName) && runGuild.def.m_sound == 0)
                {
                    AudioHelper.PlayTalk(runGuild.clipName);
                }

                // Movement input is zeroed and auto attack restored before the effect appears.
                GameGlobalData.moveControlDir = Vector3.zero;
                GameEventManager.instance.OnEvent(GameEventEnum.Auto_Attack_Recover);

                GuideAction(runGuild.majorStep, runGuild.index, target, runGuild.def.m_component_fixed, runGuild.def.m_offset_fixed);

                // m_hide_others hides other panels; m_special_ui 1 first collapses the main
                // panel's system menu if it is open.
                if (runGuild.def.m_hide_others == 1)
                {
                    if (runGuild.def.m_special_ui == 1)
                    {
                        UIMainPanel panel = UIManager.Instance.GetPanel("ui_main_panel") as UIMainPanel;
                        if (panel != null && panel.IsSystemOpen)
                        {
                            panel.SystemButtonClick();
                        }
                    }
                    // With no m_remains, every active panel except panelName is hidden, plus a
                    // fixed set of pop-ups and the chat window. Otherwise m_remains lists extra
                    // panels to keep: a,b keeps a, b and panelName.
                    if (string.IsNullOrWhiteSpace(runGuild.def.m_remains))
                    {
                        UIManager.Instance.HideAllActivePanel(panelName);
                        UIManager.Instance.HideUI("ui_login_gift_panel");
                        UIManager.Instance.HideUI("ui_sell_onekey_panel");
                        UIManager.Instance.HideUI("ui_pet_lottery_result_panel");
                        UIManager.Instance.HideUI("ui_award_receive_panel");
                        UIManager.Instance.HideUI("ui_map_panel");
                        UIManager.Instance.HideUI("ui_item_tips_panel");
                        UIManager.Instance.HideUI("ui_recharge_gift_panel");
                        UIManager.Instance.HideUI("ui_equip_tips2_panel");
                        UIManager.Instance.HideUI("ui_item_simple_tips_panel");
                        UIManager.Instance.HideUI("ui_get_ways_panel");

                        // 暴力关闭聊天窗体
                        Chat_Big chat = FindObjectOfType<Chat_Big>();
                        if (chat != null && chat.gameObject.activeInHierarchy) chat.OnClickClose(null);
                    }
                    else
                    {
                        string[] paths = runGuild.def.m_remains.Split(',');
                        List<string> list = new List<string>();
                        foreach (string str in paths)
                        {
                            list.Add(str);
                        }
                        list.Add(panelName);
                        UIManager.Instance.HideAllActivePanel(list.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// On character death the guide is marked not playing and the masks hide; the step list and
        /// effect are left as they are.
        /// </summary>
        private void OnCharacterDead()
        {
            BaseManager<WizardInfoManager>.instance.isPlaying = false;
            MaskDisable();
        }

        /// <summary>
        /// force true shows the full mask around the target (imageMask, anchorMask and blackMask);
        /// false shows only the imageBreakWizard overlay, whose click skips the step. Both raise
        /// the canvas sort order, turn on the effect camera and call AIRecoverNone(1).
        /// </summary>
        void MaskEnable(bool force = true)
        {
            GetComponent<Canvas>().sortingOrder = 11850;
            if (force)
            {
                imageMask.enabled = true;
                anchorMask.gameObject.SetActive(true);
                blackMask.SetActive(true);
            }
            else
            {
                imageBreakWizard.enabled = true;
            }
            effectCamera.gameObject.SetActive(true);
            MainCharacterAIHelper.instance.AIRecoverNone(1);
        }
        /// <summary>
        /// Hides every mask layer and the detail box; blackMask is null-checked because it is only
        /// assigned in OnLoaded.
        /// </summary>
        void MaskDisable()
        {
            imageBreakWizard.enabled = false;
            imageMask.enabled = false;
            anchorMask.gameObject.SetActive(false);
            if (blackMask != null)
            {
                blackMask.SetActive(false);
            }
            detailAnchor.gameObject.SetActive(false);
            effectCamera.gameObject.SetActive(false);
        }
        /// <summary>
        /// selectFX is the live effect of the current step and is nulled by its own input handler;
        /// clickDownBackCount counts background presses.
        /// </summary>
        private GameObject selectFX;
        private int clickDownBackCount;

        /// <summary>
        /// Shows one step over target: it centres the hole on the target, spawns the effect chosen
        /// by m_key_type, applies offsets, turns on the mask, then lays out the hint and detail
        /// text. Each effect's handler destroys the effect and calls StartGuideCallback(majorStep,
        /// index + 1).
        /// </summary>
        private void GuideAction(int majorStep, int index, Transform target, string specialOffset, string offset)
        {
            backgroundMask.gameObject.SetActive(false);
            GameObject instFx = null;
            Vector3 targetPosition = target.position;
            RectTransform targetTransform = target.GetComponent<RectTransform>();
            // Moves the point to the rectangle's centre for edge pivots: pivot x 0 with width 144
            // gives +144*0.5/72 = +1 in world x. A pivot of 0.5 needs no change.
            if (targetTransform.pivot.x == 0)
            {
                targetPosition.x += targetTransform.sizeDelta.x * 0.5f / 72;
            }
            if (targetTransform.pivot.x == 1)
            {
                targetPosition.x -= targetTransform.sizeDelta.x * 0.5f / 72;
            }

            if (targetTransform.pivot.y == 0)
            {
                targetPosition.y += targetTransform.sizeDelta.y * 0.5f / 72;
            }
            if (targetTransform.pivot.y == 1)
            {
                targetPosition.y -= targetTransform.sizeDelta.y * 0.5f / 72;
            }

            anchorMask.position = targetPosition;

            // m_key_type 4 uses the rectangular hole and all others use the circular one; m_size
            // scales both, with 0 meaning 1.
            bool isRect = guideItemList[index].guideDef.m_key_type == 4;
            hollowRect.gameObject.SetActive(isRect);
            hollowCircle.gameObject.SetActive(!isRect);
            float size = 1;
            if (guideItemList[index].guideDef.m_size != 0)
            {
                size = guideItemList[index].guideDef.m_size;
            }
            hollowRect.localScale = Vector3.one * size;
            hollowCircle.localScale = Vector3.one * size;
            // Type 5: a circle rotating once every 4 s, looped forever; a click on it advances but
            // is not forwarded to the target.
            if (guideItemList[index].guideDef.m_key_type == 5)
            {
                var fx = Instantiate(fxCircleWithoutEvent);
                selectFX = fx;
                fx.transform.SetParent(transform);
                fx.transform.localScale = Vector3.one;
                fx.transform.position = targetPosition;
                fx.SetActive(true);
                fx.transform.Find("Image").transform.localScale = Vector3.one * size;
                instFx = fx;

                var img = fx.transform.Find("Image");
                circleDoTween = img.DORotate(Vector3.back * 360f, 4f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
                m_curRunningEffect = instFx;
                AddEventTrigger(instFx, EventTriggerType.PointerClick, (arg) =>
                {
                    selectFX = null;
                    Destroy(instFx);
                    StartGuideCallback(majorStep, index + 1);
                });
            }
            else if (guideItemList[index].guideDef.m_key_type == 4)
            {
                var fx = Instantiate(fxSigned);
                selectFX = fx;
                fx.transform.SetParent(transform);
                fx.transform.localScale = Vector3.one;
                fx.transform.position = targetPosition;
                fx.SetActive(true);
                fx.transform.Find("Image01").transform.localScale = Vector3.one * size;
                fx.transform.Find("Image02").transform.localScale = Vector3.one * size;
                instFx = fx;

                m_curRunningEffect = instFx;
                AddEventTrigger(instFx, EventTriggerType.PointerClick, (arg) =>
                {
                    selectFX = null;
                    Destroy(instFx);
                    StartGuideCallback(majorStep, index + 1);
                });
            }
            else if (guideItemList[index].guideDef.m_key_type == 3)
            {
                var fx = Instantiate(fxJoyStick);
                selectFX = fx;
                fx.transform.SetParent(transform);
                fx.transform.localScale = fxJoyStick.transform.localScale;
                fx.transform.position = targetPosition;
                fx.SetActive(true);
                instFx = fx;

                m_curRunningEffect = instFx;
                AddEventTriggerPenetrate(instFx, EventTriggerType.PointerDown, (arg) => { }, PenetrateTrigType.PointDown);
                AddEventTriggerPenetrate(instFx, EventTriggerType.Drag, (arg) => { }, PenetrateTrigType.Drag);
                AddEventTriggerPenetrate(instFx, EventTriggerType.EndDrag, (arg) =>
                {
                    GameGlobalData.moveControlDir = Vector3.zero;
                    GameEventManager.instance.OnEvent(GameEventEnum.Auto_Attack_Recover);
                    selectFX = null;
                    Destroy(instFx);
                    StartGuideCallback(majorStep, index + 1);

                }, PenetrateTrigType.EndDrag);
            }
            else if (guideItemList[index].guideDef.m_key_type == 2)
            {
                var fx = Instantiate(fxFingerClick);
                selectFX = fx;
                fx.transform.SetParent(transform);
                fx.transform.localScale = fxFingerClick.transform.localScale;
                fx.transform.position = targetPosition;
                fx.SetActive(true);
                instFx = fx;
                m_curRunningEffect = instFx;
                AddEventTriggerPenetrate(instFx, EventTriggerType.PointerDown, (arg) => { }, PenetrateTrigType.PointDown);
                AddEventTriggerPenetrate(instFx, EventTriggerType.Drag, (arg) => { }, PenetrateTrigType.Drag);
                AddEventTriggerPenetrate(instFx, EventTriggerType.PointerUp, (arg) =>
                {
                    ExecuteEvents.Execute((target.gameObject), new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
                    selectFX = null;
                    Destroy(instFx);
                    StartGuideCallback(majorStep, index + 1);
                }, PenetrateTrigType.PointUp);
            }
            else if (guideItemList[index].guideDef.m_key_type == 1)
            {
                var fx = Instantiate(fxFingerClick);
                selectFX = fx;
                fx.transform.SetParent(transform);
                fx.transform.localScale = fxFingerClick.transform.localScale;
                fx.transform.position = targetPosition;
                fx.SetActive(true);
                instFx = fx;
                m_curRunningEffect = instFx;
                AddEventTrigger(instFx, EventTriggerType.PointerClick, (arg) =>
                {
                    if (target != null)
                    {
                        ExecuteEvents.Execute((target.gameObject), new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    }
                    selectFX = null;
                    Destroy(instFx);
                    StartGuideCallback(majorStep, index + 1);
                });
            }


            curFinger = instFx;
            // m_offset_fixed is x,y in anchored units added to the effect, e.g. 20,-10 moves it
            // right 20 and down 10; unparsable parts count as 0.
            if (!string.IsNullOrEmpty(offset))
            {
                string[] ary = offset.Split(',');
                int offsetX = 0;
                int offsetY = 0;
                int.TryParse(ary[0], out offsetX);
                int.TryParse(ary[1], out offsetY);
                RectTransform rt = instFx.GetComponent<RectTransform>();
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x + offsetX, rt.anchoredPosition.y + offsetY);
            }

            if (m_curRunningEffect != null)
            {
                // With two comma parts, the first is used both as a path under uiRoot and as a
                // number. Only when that path resolves and either number is non-zero is the
                // button's anchored y set to the second value and the effect shifted by minus both
                // values.
                if (!string.IsNullOrEmpty(specialOffset))
                {
                    string[] ary = specialOffset.Split(',');
                    if (ary.Length == 2)
                    {
                        int effectOffsetY = 0;
                        int btnOffsetY = 0;
                        Transform btnTransform = uiRoot.transform.Find(ary[0]);
                        int.TryParse(ary[0], out effectOffsetY);
                        int.TryParse(ary[1], out btnOffsetY);

                        if (btnOffsetY != 0 || effectOffsetY != 0)
                        {
                            if (btnTransform != null)
                            {
                                RectTransform btnRectTransform = btnTransform.GetComponent<RectTransform>();
                                btnRectTransform.anchoredPosition = new Vector2(btnRectTransform.anchoredPosition.x, btnOffsetY);

                                RectTransform rt = m_curRunningEffect.GetComponent<RectTransform>();
                                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x - effectOffsetY, rt.anchoredPosition.y - btnOffsetY);
                            }
                        }
                    }
                }

                RectTransform effectRectTransform = m_curRunningEffect.GetComponent<RectTransform>();
                Vector2 oldPos = effectRectTransform.anchoredPosition;
                // The effect's anchored y is limited to -360..360, so 500 becomes 360.
                oldPos.y = Mathf.Clamp(oldPos.y, -360, 360);
                effectRectTransform.anchoredPosition = oldPos;
            }

            // m_guide_type 1 is forced, so only the effect advances the step. Other types can be
            // skipped: a click anywhere on imageBreakWizard destroys the effect and advances.
            if (guideItemList[index].guideDef.m_guide_type == 1)
            {
                MaskEnable();
            }
            else
            {
                MaskEnable(false);
                // Listeners are removed first because the same overlay gets a new click handler
                // for every skippable step.
                RemoveEventTriggerListener(imageBreakWizard.gameObject);
                AddEventTrigger(imageBreakWizard.gameObject, EventTriggerType.PointerClick, (arg) =>
                {
                    Destroy(instFx);
                    StartGuideCallback(majorStep, index + 1);
                });
            }

            //展示引导手指旁的文本提示
            if (instFx != null)
            {
                // m_text_dir 1 to 6 picks a named anchor child on the effect; other values show no
                // hint text.
                int textDir = guideItemList[index].guideDef.m_text_dir;
                string desText = guideItemList[index].guideDef.m_des;
                Transform anchorDesc = null;
                switch (textDir)
                {
                    case 1:
                        anchorDesc = instFx.transform.Find("TextAnchorUp");
                        break;
                    case 2:
                        anchorDesc = instFx.transform.Find("TextAnchorRight");
                        break;
                    case 3:
                        anchorDesc = instFx.transform.Find("TextAnchorDown");
                        break;
                    case 4:
                        anchorDesc = instFx.transform.Find("TextAnchorLeft");
                        break;
                    case 5:
                        anchorDesc = instFx.transform.Find("TextAnchorUpRight");
                        break;
                    case 6:
                        anchorDesc = instFx.transform.Find("TextAnchorDownRight");
                        break;
                }

                if (anchorDesc != null)
                {
                    Text text = anchorDesc.GetComponentInChildren<Text>();
                    text.text = desText;
                    TextRect textRect = text.GetComponent<TextRect>();
                    // After the text resizes, the hint box width becomes RealWidth + 89 with a 128
                    // minimum: 200 gives 289, and 20 gives 128.
                    textRect.AddModifyListener(() =>
                    {
                        RectTransform rt = anchorDesc.GetComponent<RectTransform>();
                        rt.sizeDelta = new Vector2(Mathf.Max(128f, textRect.RealWidth + 89), rt.sizeDelta.y);
                        anchorDesc.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleLeft;
                    });
                    anchorDesc.gameObject.SetActive(true);
                }
            }

            Beginner_guideDef detailDef = guideItemList[index].guideDef;
            string detail = detailDef.m_detail;
            if (string.IsNullOrEmpty(detail))
            {
                detailAnchor.gameObject.SetActive(false);
            }
            else
            {
                detailAnchor.gameObject.SetActive(true);
                // m_detail_pos is JSON with string fields x and y giving an anchored position
                // inside detailContainer; a parse failure logs the id and leaves the box at (0,0).
                if (!string.IsNullOrEmpty(detailDef.m_detail_pos))
                {
                    Helper.AddChild(detailContainer.transform, detailAnchor.transform);
                    string detailPosText = detailDef.m_detail_pos;
                    Vector2 vecPos = Vector2.zero;
                    try
                    {
                        JsonData infoData = JsonMapper.ToObject(detailPosText);
                        vecPos.x = float.Parse((string)infoData["x"]);
                        vecPos.y = float.Parse((string)infoData["y"]);
                    }
                    catch (Exception)
                    {
                        Debug.Log(string.Format("检查新手引导配置id = {0}", detailDef.m_id));
                    }
                    detailAnchor.GetComponent<RectTransform>().anchoredPosition = vecPos;
                }
                else if (string.IsNullOrEmpty(detailDef.m_detail_pos))
                {
                    // Without a fixed position, the box goes to whichever detailPos lies farthest
                    // from the effect: distances 3, 8, 5, 2 pick index 1.
                    int effectDistanceIndex = 0;
                    float effectDistance = 0;
                    for (int i = 0; i < detailPos.Length; i++)
                    {
                        float distance = Vector3.Distance(detailPos[i].position, instFx.transform.position);
                        if (distance > effectDistance)
                        {
                            effectDistanceIndex = i;
                            effectDistance = distance;
                        }
                    }
                    Helper.AddChild(detailPos[effectDistanceIndex], detailAnchor);
                }
            }

            textDetail.text = detail;
            //检查指引箭头是否在右侧绘制
            if (detailAnchor.position.x < instFx.transform.position.x)
            {
                detailHeadLeft.SetActive(true);
                detailHeadRight.SetActive(false);
            }
            else
            {
                detailHeadLeft.SetActive(false);
                detailHeadRight.SetActive(true);
            }
            //调整文本背景的大小

            string[] lines = detail.Split('\n');
            // Box height counts text rows. Blank lines are dropped, and each line adds one row per
            // full 14 characters after its first, measured without colour tags. A 30-character
            // line gives 1 + 29/14 = 3 rows and height 45 + 3*30 = 135. Empty detail keeps the
            // 2-row minimum, 105.
            int length = lines.Length;
            if (!string.IsNullOrEmpty(detail))
            {
                foreach (string str in lines)
                {
                    if (string.IsNullOrWhiteSpace(str))
                    {
                        length--;
                    }
                    string s = Helper.GetLanguageWithoutColor(str);
                    int count = Mathf.Max(0, (s.Length - 1) / 14);
                    length += count;
                }
            }
            detailTextAnchor.sizeDelta = new Vector2(450, (45 + Mathf.Max(2, length) * 30));
        }

        private void ShowText()
        {
        }

        /// <summary>
        /// True between a panel request in FindTransformByAddress and its OnOpenUI callback.
        /// </summary>
        private bool tryUI = false;

        void Update()
        {
            if (isProtected)
            {
            }
        }
    }
}
