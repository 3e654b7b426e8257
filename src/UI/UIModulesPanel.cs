/*
 * Runs one of several mini-games in a single panel, chosen by the ModulesType passed to PreShow: a
 * spinning wheel, a fire-warming toggle, or a two-draw bagua lottery in nature or nurture form.
 * PreShow shows the matching sub-panel, and the gossip forms also reset their state through
 * InitGossip. Each game ends by calling WizardInfoManager.RequestRecordGuideStep with the module
 * type. The wheel and the fire then hide the panel, while the bagua moves to the parse panel,
 * whose click or close button hides it. Update, the fire coroutine and the draw coroutine all read
 * the shared modulesType, so PreShow must set it before a game starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Random = UnityEngine.Random;

namespace UI
{
    /// <summary>
    /// 模块玩法界面
    /// </summary>
    public class UIModulesPanel : UIBase
    {
        #region   组件
        public GameObject        turntablePanel; //转盘界面
        public GameObject        barbecuePanel;  //烤火界面
        public GameObject        gossipPanel;    //八卦界面
        public GameObject        gossipParsePanel; //解卦界面

        [Header("转盘")]
        public Button            buttonTurntableClose;  //关闭界面
        public Button            buttonStart;           //开始按钮
        public Image             imageCenter;           //转盘
        /// <summary>
        /// isRotating and mSpeed are the wheel's whole state. StartRotate sets them, and Update
        /// spins the wheel and lowers the speed until it reaches zero.
        /// </summary>
        private bool             isRotating;            //是否正在转动
        private float            mSpeed;                //当前转动速度
        private ModulesType      modulesType;           //模块玩法类型
        /// <summary>
        /// Speed lost per frame, not per second, so how long the wheel spins depends on frame rate.
        /// </summary>
        private float            mDelta = 1f;

        [Header("烤火")]
        public Toggle            toggleKr;              //烤火复选框
        public GameObject        imageFire;             //烤火小火焰
        private float            delta;                 //烤火计时器

        [Header("先天后天八卦")]
        public Button            buttonGossipClose;     //关闭界面
        public Button            buttonLeft;            //验卦按钮
        public Text              buttonLeftText;        //验卦按钮文本
        public Button            buttonRight;           //转盘按钮
        public Image             rotateBagua;           //八卦转动
        public GameObject[]      imageMasks;            //遮罩图片
        public Image             imageResult;           //抽签卡图片
        public Image             imageResult2;          //抽签卡图片2
        public GameObject        imageNature;           //先天卦
        public GameObject        imageNurture;          //后天卦
        public GameObject        imagesNatureFangwei;   //先天卦方位
        public GameObject        imagesNurtureFangwei;  //后天卦方位
        public GameObject        imageNatureTexts;      //先天卦文本
        public GameObject        imageNurtureTexts;     //后天卦文本
        /// <summary>
        /// isOnDraw blocks a new draw while GoNext is stepping. countCount counts draws started
        /// since InitGossip and indexes drawIndexs and drawIndexs2.
        /// </summary>
        private bool             isOnDraw;              //开始抽签
        private int              countCount;            //计算抽签次数
        /// <summary>
        /// Each array holds one step count per draw, so a game has exactly two draws. The highlight
        /// stops on mask (count - 1) modulo the number of masks.
        /// </summary>
        private readonly int[] drawIndexs = { 27, 25 };  //先天卦抽签轮换次数
        private readonly int[] drawIndexs2 = { 30, 30 }; //后天卦抽签轮换次数
        private readonly Color colorEnable  = new Color32(48, 80, 123, 255); //可用按钮文本颜色
        private readonly Color colorDisable = new Color32(28, 42, 58, 255);  //不可用按钮文本颜色

        [Header("解卦")]
        public Button            buttonClose;           //关闭按钮
        public Text              textscry;              //解卦文本
        public GameObject      imageScry;              //先天解卦
        public GameObject imageScry2;                    //后天解卦

        /// <summary>
        /// Seconds the flame takes to slide across before the step is recorded.
        /// </summary>
        private int              totalSecond = 8;       //烤火间隔的时间
        #endregion
        #region 系统函数


        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            // Clicking anywhere on the parse panel closes the whole panel, the same as the three
            // close buttons.
            AddEventTrigger(gossipParsePanel, EventTriggerType.PointerClick, data => { HideSelf(); });
            buttonTurntableClose.onClick.AddListener(() => { HideSelf(); });
            buttonGossipClose.onClick.AddListener(()    => { HideSelf(); });
            buttonClose.onClick.AddListener(()          => { HideSelf(); });
            buttonStart.onClick.AddListener(StartRotate);
            buttonLeft.onClick.AddListener(DrawVerify);
            buttonRight.onClick.AddListener(OnDrawStart);
            // Only turning the toggle on starts the warm-up. StartCountDown then disables the
            // toggle, so it cannot be restarted or turned off midway.
            toggleKr.onValueChanged.AddListener(value =>
            {
                if (value)
                {
                    StartCountDown();
                }
            });
        }

        /// <summary>
        /// 进行下一个新手引导
        /// </summary>
        private void ShowModules(bool isTalk)
        {
            if (!isTalk)
            {
                // Reopens this panel for the first ModulesType, in enum declaration order, that
                // CheckModuleId accepts. Nothing happens when isTalk is true or no type matches.
                foreach (ModulesType type in Enum.GetValues(typeof(ModulesType)))
                {
                    bool  checkId = WizardInfoManager.instance.CheckModuleId((int)type);
                    if (checkId)
                    {
                        UIManager.Instance.ShowUI("ui_modules_panel", type);
                        break;
                    }
                }
            }
        }
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            if (_args.Length > 0)
            {
                modulesType = (ModulesType)_args[0];
            }
            else
            {
                // With no argument, every game sub-panel is hidden and modulesType keeps its
                // previous value.
                turntablePanel.SetActive(false);
                barbecuePanel.SetActive(false);
                gossipPanel.SetActive(false);
                return;
            }

            // Only the wheel and fire branches hide the parse panel here. The gossip branches
            // leave that to InitGossip.
            switch (modulesType)
            {
                case ModulesType.Turntable:
                    turntablePanel.SetActive(true);
                    barbecuePanel.SetActive(false);
                    gossipPanel.SetActive(false);
                    gossipParsePanel.SetActive(false);
                    break;
                case ModulesType.Barbecue:
                    turntablePanel.SetActive(false);
                    barbecuePanel.SetActive(true);
                    gossipPanel.SetActive(false);
                    gossipParsePanel.SetActive(false);
                    break;
                case ModulesType.GossipNature:
                    turntablePanel.SetActive(false);
                    barbecuePanel.SetActive(false);
                    gossipPanel.SetActive(true);
                    InitGossip();
                    break;
                case ModulesType.GossipNurture:
                    turntablePanel.SetActive(false);
                    barbecuePanel.SetActive(false);
                    gossipPanel.SetActive(true);
                    InitGossip();
                    break;
            }
        }
        #endregion

        #region 转盘
        /// <summary>
        /// 转盘开始旋转
        /// </summary>
        private void StartRotate()
        {
            if (!isRotating)
            {
                // The int overload of Random.Range is used, so the starting speed is a whole
                // number from 200 to 299 degrees per second.
                mSpeed     = Random.Range(200, 300);
                isRotating = true;
            }
        }
        /// <summary>
        /// 逐渐减速
        /// </summary>
        private void Update()
        {
            if (modulesType == ModulesType.Turntable && isRotating)
            {
                // Each frame turns the wheel by speed times frame time, then lowers speed by
                // mDelta. From 250, it stops after 250 frames, about 4.2 seconds at 60 fps, having
                // turned roughly 523 degrees.
                imageCenter.transform.Rotate(new Vector3(0f, 0f, 1f) * mSpeed * Time.deltaTime);
                mSpeed -= mDelta;
                if (mSpeed <= 0)
                {
                    isRotating = false;
                    // isRotating is cleared first, so the step is recorded once, on the frame the
                    // speed reaches zero.
                    WizardInfoManager.instance.RequestRecordGuideStep((int)modulesType);
                    HideSelf();
                }
            }
        }
        #endregion

        #region 烤火
        /// <summary>
        /// 烤火开始倒计时
        /// </summary>
        private void StartCountDown()
        {
            toggleKr.interactable = false;
            // The coroutine is started by name, with the flame's current local position as its
            // argument.
            StartCoroutine("MoveObject", imageFire.transform.localPosition);
        }
        /// <summary>
        /// 改变火焰的位置
        /// </summary>
        /// <param name="startPos">初始位置</param>
        /// <returns></returns>
        IEnumerator MoveObject(Vector3 startPos)
        {
            // 从初始位置转移到结束位置的用时
            float      dur    = 0;
            // The end point mirrors x to the positive side, so a flame at x = -120 slides to x =
            // 120. A flame already at or right of zero does not move sideways.
            Vector3    endPos = new Vector3(Math.Abs(startPos.x), startPos.y, startPos.z);
            // The loop exits on the first frame where dur exceeds totalSecond. Vector3.Lerp clamps
            // its factor, so the flame never overshoots the end point.
            while (dur <= totalSecond)
            {
                dur += Time.deltaTime;
                // 对其位置进行插值，每一帧取得值距离开始值，结束值越近
                imageFire.transform.localPosition = Vector3.Lerp(startPos, endPos, dur / totalSecond);
                yield return null;
            }
            WizardInfoManager.instance.RequestRecordGuideStep((int)modulesType);
            HideSelf();
        }
        #endregion

        #region 先天八卦
        /// <summary>
        /// 抽签开始
        /// </summary>
        void OnDrawStart()
        {
            // A click during a running draw is ignored, so the draw count cannot skip ahead.
            if (isOnDraw)
            {
                return;
            }

            // Any result fade still running is killed before both cards are forced transparent;
            // otherwise the tween would keep raising their alpha.
            imageResult.DOKill();
            imageResult2.DOKill();

            imageResult.color  = new Color(1, 1, 1, 0);
            imageResult2.color = new Color(1, 1, 1, 0);
            buttonLeft.interactable = false;
            buttonLeftText.color    = colorDisable;

            isOnDraw = true;
            // Three full clockwise turns in 3 seconds. FastBeyond360 lets the rotation pass 360
            // degrees instead of taking the shortest path. This runs alongside the mask stepping,
            // not synchronised with it.
            rotateBagua.transform.DORotate(new Vector3(0, 0, -1080), 3, RotateMode.FastBeyond360);

            // countCount is 0 on the first draw and 1 on the second, because GoNext raises it
            // before its first yield.
            if (modulesType == ModulesType.GossipNature)
            {
                StartCoroutine("GoNext", drawIndexs[countCount]);
            }
            else
            {
                StartCoroutine("GoNext", drawIndexs2[countCount]);
            }
        }
        /// <summary>
        /// 解卦开始
        /// </summary>
        public void DrawVerify()
        {
            // Verify can only be reached after the second draw enables buttonLeft. It re-enables
            // buttonRight and records the step as soon as the parse panel appears.
            gossipPanel.SetActive(false);
            gossipParsePanel.SetActive(true);
            buttonLeft.interactable = false;
            buttonLeftText.color    = colorDisable;
            buttonRight.interactable = true;
            initScry();
            WizardInfoManager.instance.RequestRecordGuideStep((int)modulesType);
        }
        /// <summary>
        /// 先天八卦逻辑
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        IEnumerator GoNext(int count)
        {
            // Incremented before any yield, so the next click already sees the new draw count.
            countCount++;
            var currentIndex = 0;
            while (isOnDraw && currentIndex < count)
            {
                // Exactly one mask is lit per step, cycling through imageMasks by currentIndex
                // modulo their count.
                for (var i = 0; i < imageMasks.Length; i++)
                {
                    if (i == currentIndex % imageMasks.Length)
                    {
                        imageMasks[i].SetActive(true);
                    }
                    else
                    {
                        imageMasks[i].SetActive(false);
                    }
                }

                // Each step waits 0.01 s longer than the last, capped at 0.2 s, so the highlight
                // slows down. 27 steps take 2.1 s for the first 20 plus 1.4 s, about 3.5 s in all;
                // 30 steps take about 4.1 s.
                float range = (currentIndex + 1) * 0.01f;
                if (range > 0.2f)
                {
                    range = 0.2f;
                }
                yield return new WaitForSeconds(range);
                currentIndex++;

                // The last step ends the draw. Only once two draws are done does the result card
                // fade in over 3 seconds, with verify enabled and further draws disabled.
                if (currentIndex >= count)
                {
                    isOnDraw = false;
                    if (countCount >= 2)
                    {
                        buttonLeft.interactable = true;
                        buttonLeftText.color    = colorEnable;
                        buttonRight.interactable = false;
                        if (modulesType == ModulesType.GossipNature)
                        {
                            imageResult.DOFade(1f, 3f);
                        }
                        else
                        {
                            imageResult2.DOFade(1f, 3f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 先天后天八卦通用初始化逻辑
        /// </summary>
        private void InitGossip()
        {
            buttonLeft.interactable  = false;
            buttonLeftText.color     = colorDisable;
            buttonRight.interactable = true;
            gossipParsePanel.SetActive(false);
            imageResult.color = new Color(1, 1, 1, 0);
            imageResult2.color = new Color(1, 1, 1, 0);
            // Resetting the draw count lets a reopened panel play both draws again, starting from
            // the first array entries.
            countCount = 0;

            if (modulesType == ModulesType.GossipNature)
            {
                imageNature.SetActive(true);
                imageNurture.SetActive(false);
                imagesNatureFangwei.SetActive(true);
                imagesNurtureFangwei.SetActive(false);
                imageNatureTexts.SetActive(true);
                imageNurtureTexts.SetActive(false);
                this.buttonRight.GetComponentInChildren<Text>().text = "抽 签";
            }
            else
            {
                imageNature.SetActive(false);
                imageNurture.SetActive(true);
                imagesNatureFangwei.SetActive(false);
                imagesNurtureFangwei.SetActive(true);
                imageNatureTexts.SetActive(false);
                imageNurtureTexts.SetActive(true);
                this.buttonRight.GetComponentInChildren<Text>().text = "占 卜";
            }
        }
        /// <summary>
        /// 初始化解卦对应UI显示逻辑
        /// </summary>
        public void initScry()
        {
            // The parse view follows the mode: the nature image and its language text for
            // GossipNature, and the nurture ones otherwise.
            if (modulesType == ModulesType.GossipNature)
            {
                imageScry.SetActive(true);
                imageScry2.SetActive(false);
                textscry.text = Helper.GetLanguage(11011334);
            }
            else
            {
                imageScry.SetActive(false);
                imageScry2.SetActive(true);
                textscry.text = Helper.GetLanguage(11011674);
            }
        }

        #endregion
    }
}
