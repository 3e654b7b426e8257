/*
 * Shows a level-up tip: the new level, the gain in five attributes taken from two config rows, and
 * a ripple effect cloned from a template. PreShow fills the level text and calls PlayByLevel,
 * which writes each item's texts and starts a coroutine that sets the item's motionState to 1
 * after a staggered delay. Update then moves each item through states 0 hidden, 1 fade-in while
 * sliding up, 2 fade-out and 3 done, and fades the title once every item reaches 3. Closing does
 * not wait for the items: a delayed action started in PreShow destroys the effect and hides the
 * panel after totalDuration.
 */
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Util;
using Util.SingleInstance;
using Util.Resources;
using Game;
using ProtoMessage;

namespace UI
{
    public class UILevelupTipPanel : UIBase
    {
        [SerializeField]private Image imageTitle;
        [SerializeField] private Text textLevel;
        [SerializeField] private UILevelupTipItem[] attrUpItems;
        /// <summary>
        /// Progress of the title fade from 0 to 1; PreShow resets it so the title starts opaque
        /// again.
        /// </summary>
        private float deltaTimeClose = 0;

        [Header("升级波纹特效")]
        [SerializeField] private GameObject effectPrefab;
       


        /// <summary>
        /// These speeds scale Time.deltaTime, so at motionSpeed 1 a fade-in lasts one second,
        /// fadeOutSpeed 2 gives half a second and closeSpeed 3 a third of a second; motionInterval
        /// is the gap between item starts.
        /// </summary>
        public float motionSpeed = 1;
        public float motionInterval = 0.3f;
        public float fadeOutSpeed = 2;
        public float closeSpeed = 3;

        /// <summary>
        /// Seconds from PreShow until the delayed action destroys the effect clone and hides the
        /// panel.
        /// </summary>
        [SerializeField]
        private float totalDuration = 5f;
        [SerializeField]
		private float step01Delay = 0;
        [SerializeField]
        private float step01Duration = 2f;
        [SerializeField]
        private float step01Width = 0.3f;
        [SerializeField]
        private float step01Speed = 0.5f;
        [SerializeField]
        private float step02Delay = 2.5f;
        [SerializeField]
        private float step02Duration = 2f;
        [SerializeField]
        private float step02Width = 1f;
        [SerializeField]
        private float step02Speed = 1.5f;
        /// <summary>
        /// Handle of the delayed close action, kept so a second show can kill it before it fires.
        /// </summary>
        private DG.Tweening.Tweener curTweener;

        /// <summary>
        /// Items slide from 150 units below their resting anchored position up to zero.
        /// </summary>
        private Vector3 startPos = new Vector3(0, -150, 0);
        private List<GameObject> list_Eff = new List<GameObject>();

        /// <summary>
        /// Effect clone of the current show; the delayed action sets this back to null when it
        /// destroys the clone.
        /// </summary>
        private GameObject currrentRunningEffect;
        public override void OnLoaded()
        {
            base.OnLoaded();
			// The prefab stays inactive as a template; only its clones are activated.
			effectPrefab.SetActive (false);
        }
        public override void PreShow(UIBase _pre_ui,params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The first argument must be a boxed int, because the cast throws on other types;
            // without it the level text and attribute lines are left unchanged.
            if (_args.Length > 0)
            {
                textLevel.text = ((int)_args[0]).ToString();

                PlayByLevel((int)_args[0]);
            }
            imageTitle.color = Color.white;
            deltaTimeClose = 0;
            // A timer still running from an earlier show is stopped and its effect destroyed, so
            // the old callback cannot hide this show early.
            if (curTweener != null && curTweener.IsPlaying())
            {
                if (currrentRunningEffect != null)
                {
                    GameObject.Destroy(currrentRunningEffect);
                }

                curTweener.Kill();
            }

            GameObject g =  GameObject.Instantiate(effectPrefab);
            g.transform.SetParent(this.transform);
			// The clone takes the template's local position, is scaled to 0.695 and is reset to no
			// rotation.
			g.transform.localScale = Vector3.one*0.695f;
            g.transform.localPosition = effectPrefab.transform.localPosition;
            g.transform.localEulerAngles = Vector3.zero;
            // As the first sibling the effect is drawn behind the panel's other children.
            g.transform.SetAsFirstSibling();
            g.SetActive(true);
            currrentRunningEffect = g;
             // The lambda captures this show's clone g, so it destroys that clone even if
             // currrentRunningEffect later points to another.
             curTweener = Helper.AddDelayAction(totalDuration, () =>
            {
                GameObject.Destroy(g);
                currrentRunningEffect = null;
                HideSelf();
            });
        }

        IEnumerator DestroyEffect(float delay)
        {
            yield return new WaitForSeconds(delay);

            foreach (var obj in list_Eff)
            {
                GameObject.Destroy(obj);
            }

            HideSelf();
        }

        /// <summary>
        /// Config ids are career * 1000 + level, so career 2 at level 15 reads row 2015 and row
        /// 2014. The variable named next holds the previous level's row, and each difference goes
        /// to the item slot 0 to 4.
        /// </summary>
        public void PlayByLevel(int level)
        {
            int career = (int)MainCharacterBase.instance.mInfo.m_career;
            int currentId = career * 1000 + level;
            int preId = career * 1000 + (level - 1);

            CharactersDef cur = SingleInstance<CharactersDefManager>.Instance.GetDataByID(currentId);
            CharactersDef next = SingleInstance<CharactersDefManager>.Instance.GetDataByID(preId);

            PlayAttributeUp(AttributeType.POWER, cur.m_neili - next.m_neili, 0);
            PlayAttributeUp(AttributeType.AGILITY, cur.m_naili - next.m_naili, 1);
            PlayAttributeUp(AttributeType.WIT, cur.m_zhili - next.m_zhili, 2);
            PlayAttributeUp(AttributeType.YILI, cur.m_yili - next.m_yili, 3);
            PlayAttributeUp(AttributeType.TILI, cur.m_tili - next.m_tili, 4);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        void PlayAttributeUp(AttributeType type, int value, int index)
        {
            // Indexes beyond the array are skipped, so a panel with fewer items shows only the
            // first ones.
            if (index < 0 || index >= attrUpItems.Length)
                return;

            // The label is language key 10010000 plus the enum value; the value gets a leading
            // plus, so 12 shows as "+12".
            attrUpItems[index].textLeft.text = Helper.GetLanguage(10010000 + (int)type);
            attrUpItems[index].textRight.text = string.Format("+{0}", value.ToString());

            // Item i starts i * motionInterval seconds later, so with 0.3 the fourth item (index
            // 3) starts after 0.9 seconds.
            StartCoroutine(StartMotion(attrUpItems[index], index * motionInterval));
        }

        IEnumerator StartMotion(UILevelupTipItem item, float delay)
        {
            yield return new WaitForSeconds(delay);

            // Only the state changes here; Update does the animation.
            item.motionState = 1;
        }

        /// <summary>
        /// The state checks run in order inside one pass, so an item that finishes its fade-in at
        /// state 2 with deltaTime 0 also starts its fade-out in the same frame.
        /// </summary>
        void Update()
        {
            for (int i = 0; i < attrUpItems.Length; i++)
            {
                if (attrUpItems[i].motionState == 0)
                {
                    attrUpItems[i].motionAnchor.gameObject.SetActive(false);
                }

                if (attrUpItems[i].motionState == 1)
                {
                    attrUpItems[i].motionAnchor.gameObject.SetActive(true);

                    attrUpItems[i].deltaTime += Time.deltaTime * motionSpeed;
                    // Clamping makes the value reach exactly 1, so the epsilon test below always
                    // ends the phase.
                    attrUpItems[i].deltaTime = Mathf.Clamp01(attrUpItems[i].deltaTime);

                    attrUpItems[i].motionAnchor.alpha = attrUpItems[i].deltaTime;
                    // At deltaTime 0.5 the item sits at (0, -75), halfway up from startPos.
                    attrUpItems[i].motionAnchor.GetComponent<RectTransform>().anchoredPosition = Vector3.Lerp(startPos, Vector3.zero, attrUpItems[i].deltaTime);

                    if (attrUpItems[i].deltaTime >= 1f- Mathf.Epsilon)
                    {
                        attrUpItems[i].motionState = 2;
                        attrUpItems[i].deltaTime = 0;
                    }
                }

                if (attrUpItems[i].motionState == 2)
                {
                    attrUpItems[i].deltaTime += Time.deltaTime * fadeOutSpeed;
                    attrUpItems[i].deltaTime = Mathf.Clamp01(attrUpItems[i].deltaTime);

                    attrUpItems[i].motionAnchor.alpha = 1 - attrUpItems[i].deltaTime;

                    if (attrUpItems[i].deltaTime >= 1f- Mathf.Epsilon)
                    {
                        attrUpItems[i].motionState = 3;
                        attrUpItems[i].deltaTime = 0;
                        attrUpItems[i].motionAnchor.gameObject.SetActive(false);
                    }
                }
            }

            // The title fades only when every item is in state 3; with an empty item array it
            // starts fading at once.
            bool clear = true;
            for (int i = 0; i < attrUpItems.Length; i++)
            {
                if (attrUpItems[i].motionState != 3)
                {
                    clear = false;
                    break;
                }
            }

            if (clear)
            {
                deltaTimeClose += Time.deltaTime * closeSpeed;
                deltaTimeClose = Mathf.Clamp01(deltaTimeClose);

                // Only alpha changes, from opaque white to fully transparent white.
                imageTitle.color = Color.Lerp(Color.white, new Color(1, 1, 1, 0), deltaTimeClose);

                // After the fade completes the counter holds at 1, so the title stays clear
                // until the next show resets it.
                if (deltaTimeClose >= 1f - Mathf.Epsilon)
                {
                    deltaTimeClose = 1f;
                }
            }
        }
    }
}
