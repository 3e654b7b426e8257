/*
 * Runs item synthesis in two modes picked by toggles: gem (selectType 0, exactly 3 inputs) and
 * intensify (selectType 1, exactly 5 inputs). Inputs collect in selectList, through
 * Compound_Update events or through AutoAddItem after a target is chosen. UpdateSelectList redraws
 * the slots and the target, and enables the compose button from that list and targetId. The
 * compose button sends targetId and the batch count in inputField to GoodsManager. The
 * Goods_Compose event clears the selection and plays the success view, which fades in, holds and
 * fades out.
 */
using Game;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;
namespace UI
{
    public class UICompoundPanel : UIBase
    {
        [SerializeField] private Button closeButton;
        /// <summary>
        /// Parallel to togglesPanels: the toggle at index i shows panel i, and that index becomes
        /// selectType.
        /// </summary>
        [SerializeField] private Toggle[] togglesMenus;
        [SerializeField] private GameObject[] togglesPanels;
        [SerializeField] private UICompoundAddItem[] imageItemsGem;
        [SerializeField] private UICompoundAddItem[] imageItemsIntensify;
        [SerializeField] private Button buttonAdd;
        [SerializeField] private Button buttonDel;
        [SerializeField] private Button buttonMax;
        [SerializeField] private InputField inputField;
        [SerializeField] private GameObject batchInfo;
        [SerializeField] private Button buttonComp;
        [SerializeField] private RectTransform successView;
        [SerializeField] private Image succImageQuality;
        [SerializeField] private Image succImageIcon;
        [SerializeField] private Text succTextCount;
        [SerializeField] private Text succTextName;
        [SerializeField] private Camera effectCamera;
        [SerializeField] private GameObject centerEffect;
        [SerializeField] private UICompoundTargetItem targetItem;
        [SerializeField] private Image imageTarget;
        [SerializeField] private Image imageTargetIcon;
        [SerializeField] private Text textTarget;

        /// <summary>
        /// Item ids in slot order; FindTargetId compares their comma-joined form with each recipe's
        /// m_condition_id, so the order and the number of entries matter.
        /// </summary>
        private List<int> selectList;
        private int selectType = 0; //宝石0，强化1
        private UICompoundScrollType scrollType;
        /// <summary>
        /// Id of the chosen synthesis result; 0 means no target, which disables sending and shows
        /// the placeholder text.
        /// </summary>
        private int targetId = 0;
        public UICompoundPanel() : base() { }

        private void UpdateTypePanel()
        {
            // The loop runs over the toggles but indexes togglesPanels, so there must be at least
            // as many panels as toggles.
            for (int i = 0; i < this.togglesMenus.Length; ++i)
            {
                if (this.selectType == i)
                {
                    this.togglesPanels[i].gameObject.SetActive(true);
                }
                else
                {
                    this.togglesPanels[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 选中合成目标
        /// </summary>
        /// <param name="value"></param>
        public void SelectTargetItem(int value)
        {
            // Sets the target, refills the slots from the bag, then redraws.
            this.targetId = value;
            this.AutoAddItem();
            this.UpdateSelectList();
        }

        /// <summary>
        /// 自动填入道具
        /// </summary>
        public void AutoAddItem()
        {
            this.selectList.Clear();
            // Only the first id in the recipe's comma-separated condition is used; e.g.
            // "1001,1001,1001" gives 1001, and a failed parse leaves 0.
            List<string> nums = new List<string>(SingleInstance<Goods_composeDefManager>.Instance.GetDataByID(targetId).m_condition_id.Split(','));
            int i;
            int.TryParse(nums[0], out i);
            int count = BaseManager<ItemBagPack>.Instance.GetItemNumber(i, Bag_Type.Bag);

            // Up to 3 copies are added in gem mode and 5 in intensify mode, limited by the bag
            // count; with only 2 in the bag, 2 are added and compose stays disabled.
            if (this.selectType == 0)
            {
                for (int j = 0; j < count && j < 3; j++)
                {
                    this.selectList.Add(i);
                }
            }
            else
            {
                for (int j = 0; j < count && j < 5; j++)
                {
                    this.selectList.Add(i);
                }
            }
        }

        private void StartEffect()
        {
            // The camera is turned off, pending timers are stopped and the camera is turned back
            // on, so a repeat call starts the effect over.
            this.effectCamera.gameObject.SetActive(false);
            Helper.StopTimerAction();
            this.effectCamera.gameObject.SetActive(true);
            this.centerEffect.gameObject.SetActive(true);
            UICompoundAddItem[] imageItems = this.selectType == 0 ? this.imageItemsGem : this.imageItemsIntensify;
            foreach (var item in imageItems)
            {
                item.effect.SetActive(true);
            }

            // The success view starts at 2 seconds; every effect is switched off at 5 seconds.
            Helper.AddTimerAction(2.0f, () =>
            {
                this.StartSuccViewAnim(0.2f);
            });

            Helper.AddTimerAction(5.0f, () =>
            {
                this.centerEffect.gameObject.SetActive(false);
                this.effectCamera.gameObject.SetActive(false);
                foreach (var item in imageItems)
                {
                    item.effect.SetActive(false);
                }
            });
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            this.selectList = new List<int>();

            // Passing true also finds the scroll list when it sits on an inactive child.
            this.scrollType = this.GetComponentInChildren<UICompoundScrollType>(true);

            for (int i = 0; i < this.togglesMenus.Length; i++)
            {
                // Copied into a local so each listener keeps its own index instead of the final
                // loop value.
                int tempI = i;
                this.togglesMenus[i].onValueChanged.AddListener((value) =>
                {
                    if (value)
                    {
                        this.selectType = tempI;
                        this.UpdateTypePanel();
                        // Switching modes discards the current selection and target before the
                        // scroll list is rebuilt for the new mode.
                        this.selectList.Clear();
                        this.targetId = 0;
                        this.UpdateSelectList();

                        this.scrollType.UpdateUI(this.selectType);
                    }
                });
            }
            // Each event appends one item; while no target is set, it is looked up again from the
            // whole list, which only matches once the joined list equals a recipe condition.
            GameEventManager.Instance.AddEvent<int>(GameEventEnum.Compound_Update, (itemId) =>
            {
                this.selectList.Add(itemId);
                if (this.targetId == 0)
                {
                    this.targetId = this.FindTargetId();
                }

                this.UpdateSelectList();
            });

            this.buttonAdd.onClick.AddListener(this.OnClickAdd);
            this.buttonDel.onClick.AddListener(this.OnClickDel);
            this.buttonMax.onClick.AddListener(this.OnClickMax);

            this.closeButton.onClick.AddListener(() => { this.HideSelf(); });
            buttonComp.onClick.AddListener(() =>
            {
                // Nothing is sent without a target; an unparsable count becomes 0.
                if (targetId != 0)
                {
                    string str = inputField.text;
                    int num;
                    int.TryParse(str, out num);
                   BaseManager<GoodsManager>.Instance.RequesstGoodsCompose(targetId, num);
                }
            });
            GameEventManager.Instance.AddEvent<int, int>(GameEventEnum.Goods_Compose, (modelId, num) =>
            {
                // After a successful synthesis the selection is cleared, and the result icon,
                // quality frame, name and count are filled from the GoodsDef of the returned model
                // id.
                selectList.Clear();
                targetId = 0;
                UpdateSelectList();

                GoodsDef info = SingleInstance<GoodsDefManager>.Instance.GetDataByID(modelId);
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(info.m_quality), (_sprite) =>
                {
                    succImageQuality.sprite = _sprite;
                }, false);
                ResourceManager.Instance.LoadSpriteAsset(info.m_icon, (_sprite) =>
                {
                    succImageIcon.sprite = _sprite;
                }, false);
                succTextName.text = info.m_name;
                succTextCount.text = num.ToString();
                StartSuccViewAnim(0.2f);
            });

            // Every success-view image is faded to 0 at once on load, so the first animation fades
            // in from transparent.
            var seq = DOTween.Sequence();
            var imgs = successView.GetComponentsInChildren<Image>();
            for (int i = 0; i < imgs.Length; ++i)
            {
                if (i == 0)
                {
                    seq.Append(imgs[i].DOFade(0, 0));
                    continue;
                }
                seq.Join(imgs[i].DOFade(0, 0));
            }
        }
        /// <summary>
        /// The first image is appended and the rest are joined, so all images fade together: fade
        /// in over duration, hold 2 seconds, fade out, then deactivate; with 0.2 this lasts 2.4
        /// seconds.
        /// </summary>
        private void StartSuccViewAnim(float duration)
        {
            successView.gameObject.SetActive(true);
            var imgs = successView.GetComponentsInChildren<Image>();
            var seq = DOTween.Sequence();
            for (int i = 0; i < imgs.Length; ++i)
            {
                if (i == 0)
                {
                    seq.Append(imgs[i].DOFade(1, duration));
                    continue;
                }
                seq.Join(imgs[i].DOFade(1, duration));
            }
            seq.AppendInterval(2);
            for (int i = 0; i < imgs.Length; ++i)
            {
                if (i == 0)
                {
                    seq.Append(imgs[i].DOFade(0, duration));
                    continue;
                }
                seq.Join(imgs[i].DOFade(0, duration));
            }
            seq.AppendCallback(() =>
            {
                successView.gameObject.SetActive(false);
            });
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            targetId = 0;
            selectList.Clear();
            UpdateSelectList();

            scrollType.UpdateUI(selectType);
        }
        private void UpdateSelectList()
        {
            int count = selectType == 0 ? imageItemsGem.Length : imageItemsIntensify.Length;
            for (int k = 0; k < count; ++k)
            {
                UICompoundAddItem item = selectType == 0 ? imageItemsGem[k] : imageItemsIntensify[k];
                int tempI = k;
                // A filled slot's callback removes its item, which shifts later items one slot
                // left; emptying the list also clears the target.
                if (selectList.Count > k)
                {
                    item.UpdateUI(selectList[tempI], () =>
                    {
                        selectList.RemoveAt(tempI);
                        if (selectList.Count == 0)
                        {
                            targetId = 0;
                        }
                        UpdateSelectList();
                    });
                }
                else
                {
                    // An empty slot opens the pick panel with the current list, mode and target.
                    item.UpdateUI(0, () =>
                    {
                        UIManager.Instance.ShowUI("ui_compound_pick_panel", selectList, selectType, targetId);
                    });
                }
            }
            // 宝石合成必须为3个，装备强化必须为5个
            if (selectType == 0)
            {
                buttonComp.interactable = selectList.Count == 3;
                // The batch count goes back to 1 on every redraw.
                this.inputField.text = 1.ToString();
            }
            else
            {
                buttonComp.interactable = selectList.Count == 5;
                this.inputField.text = 1.ToString();
            }
            // Batch controls are visible only while the slot count is exactly right.
            this.batchInfo.SetActive(buttonComp.interactable);

            targetItem.UpdateUI(targetId, 1);
            if (targetId == 0)
            {
                imageTarget.gameObject.SetActive(true);
                imageTargetIcon.gameObject.SetActive(false);
                textTarget.text = Helper.GetLanguage(50010576);
            }
            else
            {
                imageTarget.gameObject.SetActive(false);
                imageTargetIcon.gameObject.SetActive(true);
                GoodsDef info = SingleInstance<GoodsDefManager>.Instance.GetDataByID(targetId);
                textTarget.text = info.m_name;
                ResourceManager.Instance.LoadSpriteAsset(info.m_icon, (_sprite) =>
                {
                    imageTargetIcon.sprite = _sprite;
                }, false);
            }
        }

        private int FindTargetId()
        {
            // Example: [1001, 1001, 1001] joins to "1001,1001,1001"; the first recipe whose
            // condition equals that string exactly gives its id, and 0 means no match.
            var array = this.selectList.ToArray();
            var listStr = string.Join(",", array);
            var data = SingleInstance<Goods_composeDefManager>.Instance.data;
            foreach (var item in data)
            {
                var str = item.Value.m_condition_id;
                if (!string.IsNullOrEmpty(str))
                {
                    if (str == listStr)
                    {
                        return item.Value.m_id;
                    }
                }
            }
            return 0;
        }
        private void OnClickAdd()
        {
            string str = inputField.text;
            int num;
            int.TryParse(str, out num);
            // The count only grows while it is below GetMaxCount, and the target display follows
            // it.
            if (num < this.GetMaxCount() )
            {
                inputField.text = (num + 1).ToString();
                targetItem.UpdateUI(targetId, num + 1);
            }
        }

        /// <summary>
        /// 获得最大可合成数量
        /// </summary>
        /// <returns></returns>
        private int GetMaxCount()
        {
            // With an empty selection the maximum is 1.
            int maxCount = 1;
            if (selectList.Count > 0)
            {
                int count = BaseManager<ItemBagPack>.Instance.GetItemNumber(selectList[0], Bag_Type.Bag);//获得背包中对应种类的数量
                // Integer division by the slot count: 10 items in the bag with 3 selected allows
                // 10 / 3 = 3 syntheses.
                maxCount = count / selectList.Count;
            }
            return maxCount;
        }

        private void OnClickDel()
        {
            string str = inputField.text;
            int num;
            int.TryParse(str, out num);
            // The count never goes below 1.
            if (num > 1)
            {
                inputField.text = (num - 1).ToString();
                targetItem.UpdateUI(targetId, num - 1);
            }
        }
        private void OnClickMax()
        {
            // Jumps straight to the largest batch the bag allows and shows it on the target.
            int max = this.GetMaxCount();
            inputField.text = max.ToString();
            targetItem.UpdateUI(targetId, max);
        }
    }
}
