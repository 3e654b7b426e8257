/*
 * Plays the duel banners: a three-two-one countdown that ends in a start banner with a sound, or a
 * win, lose or draw banner, chosen by the first show argument. Each show first clears earlier
 * state through HideAllText. It then queues delayed actions and keeps their tweeners in
 * tweenerList, so a later show or a hide can kill them before they fire. While shown, the panel
 * also fills in the out-of-range countdown text, listening from OnShow until OnHide.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using System.Collections.Generic;
using DG.Tweening;

namespace UI
{
    public class UIDuelPanel : UIFrameWork.UIBase
    {
        private Image imageMask;
        private Image imageNumber_1;
        private Image imageNumber_2;
        private Image imageNumber_3;
        private Image imageDuelStart;
        private Image imageDuelWin;
        private Image imageDuelLose;
        private Image imageDuelDraw;

        private Transform anchorOutRange;
        private Text textOutRange;

        /// <summary>
        /// Delayed actions still pending from the last show. HideAllText kills them and empties the
        /// list, so old timers can't flip images during a newer sequence.
        /// </summary>
        private List<Tweener> tweenerList = new List<Tweener>();

        public override void OnLoaded()
        {
            imageMask = transform.Find("ImageMask").GetComponent<Image>();
            imageNumber_1 = transform.Find("ImageText_N1").GetComponent<Image>();
            imageNumber_2 = transform.Find("ImageText_N2").GetComponent<Image>();
            imageNumber_3 = transform.Find("ImageText_N3").GetComponent<Image>();
            imageDuelStart = transform.Find("ImageText_DuelStart").GetComponent<Image>();
            imageDuelWin = transform.Find("ImageText_DuelWin").GetComponent<Image>();
            imageDuelLose = transform.Find("ImageText_DuelLose").GetComponent<Image>();
            imageDuelDraw = transform.Find("ImageText_DuelDraw").GetComponent<Image>();

            anchorOutRange = transform.Find("OutRange");
            textOutRange = transform.Find("OutRange").GetComponentInChildren<Text>();

            // Subscribed once at load rather than on each show, so the main character's death
            // hides the panel whichever banner is playing.
            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterDead, () =>
            {
                this.HideSelf();
            });
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            GameEventManager.instance.AddEvent<int, int>(GameEventEnum.Show_PK_OutRange, OnPkOutRange);
        }

        public override void OnHide(UIBase _next_ui)
        {
            HideAllText();
            GameEventManager.instance.RemoveEvent<int, int>(GameEventEnum.Show_PK_OutRange, OnPkOutRange);
        }

        private void OnPkOutRange(int type, int second)
        {
            // The anchor is switched on only during a duel, but the text below is updated either
            // way; HideAllText is what switches the anchor off again.
            if (BaseManager<PKInfoManager>.instance.IsInDuelState)
            {
                anchorOutRange.gameObject.SetActive(true);
            }

            // Type 1 and type 2 pick different language strings, each formatted with the seconds
            // value; any other type leaves the previous text in place.
            if (type == 1)
            {
                textOutRange.text = string.Format(Helper.GetLanguage(1360012), second);
            }

            if (type == 2)
            {
                textOutRange.text = string.Format(Helper.GetLanguage(1360011), second);
            }
        }

        private void HideAllText()
        {
            // Killing before clearing stops pending callbacks, such as the 3.8 second cleanup,
            // from running after a new sequence has begun.
            foreach (var item in tweenerList)
            {
                item.Kill();
            }
            tweenerList.Clear();


            imageMask.enabled = false;
            imageNumber_1.enabled = false;
            imageNumber_2.enabled = false;
            imageNumber_3.enabled = false;
            imageDuelStart.enabled = false;
            imageDuelWin.enabled = false;
            imageDuelLose.enabled = false;
            imageDuelDraw.enabled = false;

            // DOFade leaves alpha at 0, so these colours go back to opaque white; without this,
            // the next show would enable images that stay invisible.
            imageNumber_1.color = Color.white;
            imageNumber_2.color = Color.white;
            imageNumber_3.color = Color.white;
            imageDuelStart.color = Color.white;
            imageDuelWin.color = Color.white;
            imageDuelLose.color = Color.white;
            imageDuelDraw.color = Color.white;
            anchorOutRange.gameObject.SetActive(false);
        }

        // _args参数： 1决斗开始；2胜利；3失败；4平局
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            // With no argument there is nothing to show, so the panel hides itself; the first
            // argument must be a boxed int or the cast throws.
            if (_args.Length == 0)
            {
                HideSelf();
                return;
            }

            int lEventIndex = (int)_args[0];
            HideAllText();

            // Each number shows for 0.5 s, fades over 0.3 s and is replaced at the next whole
            // second: 3 at 0 s, 2 at 1.0 s, 1 at 2.0 s. The mask then goes away and the start
            // banner appears at 3.0 s, fading from 3.5 s.
            if (lEventIndex == 1)
            {
                imageMask.enabled = true;
                imageNumber_3.enabled = true;

                tweenerList.Add(Util.Helper.AddDelayAction(0.5f, () =>
                {
                    imageNumber_3.DOFade(0f, 0.3f);
                }));

                tweenerList.Add(Util.Helper.AddDelayAction(1.0f, () =>
                {
                    imageNumber_3.enabled = false;
                    imageNumber_2.enabled = true;
                }));

                tweenerList.Add(Util.Helper.AddDelayAction(1.5f, () =>
                {
                    imageNumber_2.DOFade(0f, 0.3f);
                }));


                tweenerList.Add(Util.Helper.AddDelayAction(2.0f, () =>
                {
                    imageNumber_2.enabled = false;
                    imageNumber_1.enabled = true;
                }));

                tweenerList.Add(Util.Helper.AddDelayAction(2.5f, () =>
                {
                    imageNumber_1.DOFade(0f, 0.3f);
                }));


                tweenerList.Add(Util.Helper.AddDelayAction(3.0f, () =>
                {
                    imageNumber_1.enabled = false;
                    imageDuelStart.enabled = true;
                    imageMask.enabled = false;
                    AudioHelper.PlaySFXOneShot(AudioOneShotEvent.决斗开始);
                }));

                tweenerList.Add(Util.Helper.AddDelayAction(3.5f, () =>
                {
                    imageDuelStart.DOFade(0f, 0.3f);
                }));
            }
            else if (lEventIndex == 2)
            {
                imageDuelWin.enabled = true;
                // Result banners stay fully visible for 3 s and have faded out by 3.3 s.
                tweenerList.Add(Util.Helper.AddDelayAction(3f, () =>
                {
                    imageDuelWin.DOFade(0f, 0.3f);
                }));
            }
            else if (lEventIndex == 3)
            {
                imageDuelLose.enabled = true;
                tweenerList.Add(Util.Helper.AddDelayAction(3f, () =>
                {
                    imageDuelLose.DOFade(0f, 0.3f);
                }));
            }
            else if (lEventIndex == 4)
            {
                imageDuelDraw.enabled = true;
                tweenerList.Add(Util.Helper.AddDelayAction(3f, () =>
                {
                    imageDuelDraw.DOFade(0f, 0.3f);
                }));
            }

            // Runs for every index, including values outside 1 to 4, and hides everything at 3.8
            // s, the moment the start banner's fade (3.5 s plus 0.3 s) completes.
            tweenerList.Add(Util.Helper.AddDelayAction(3.8f, () =>
            {
                HideAllText();
            }));
        }
    }
}
