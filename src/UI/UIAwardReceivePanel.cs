/*
 * Shows a list of received items. PreShow checks the arguments and chooses between a single OK
 * button and a two-button row, then UpdateShow fills the item grid by reusing existing cells and
 * creating new ones from a template. With three arguments and AwardType.ZhuanPan, each of the
 * first two buttons gets texts from config strings and raises a lucky-draw event with its index. A
 * coroutine then shifts the content once layout has settled.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using System;
using Util.SingleInstance;
using Game;
using ProtoMessage;
using Util;

namespace UI
{
    public class UIAwardReceivePanel : UIBase
    {
        private Transform uiItemContainer;
        private GoodsChildItem uiItemPrefab;
        private Queue<List<ItemAttribute>> queueItems;
        private GameObject buttonOk;
        private GameObject buttons;

        public override void OnLoaded()
        {
            uiItemContainer = transform.Find("ImageBg/ResultMore/Scroll View/Viewport/GridLayout");
            uiItemPrefab = transform.Find("ImageBg/ResultMore/Scroll View/Viewport/GridLayout/Item").GetComponent<GoodsChildItem>();
            buttonOk = transform.Find("ImageBg/ButtonOk").gameObject;
            buttons = transform.Find("ImageBg/Buttons").gameObject;
            queueItems = new Queue<List<ItemAttribute>>();
        }

        void OnEnable()
        {
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // An empty argument list, or a first argument that is not a List<ItemAttribute>, logs
            // a warning and hides the panel without drawing.
            if (_args.Length == 0)
            {
                Debug.LogWarning("打开AwardReceivePanel没传入奖励列表");
                HideSelf();
                return;
            }
            var tempReceiveList = _args[0] as List<ItemAttribute>;
            if (tempReceiveList == null)
            {
                Debug.LogWarning("打开AwardReceivePanel传入了无效的奖励列表");
                HideSelf();
                return;
            }

            // Three arguments mean the caller also passes an AwardType and a string array; any
            // other count falls back to the OK button.
            if (_args.Length == 3)
            {
                buttonOk.SetActive(false);
                buttons.SetActive(true);

                AwardType awardType = (AwardType)_args[1];
                string[] strData = (string[])_args[2];

                if (awardType == AwardType.ZhuanPan)
                {
                    Button[] tempbtn = buttons.GetComponentsInChildren<Button>();
                    for (int i = 0; i < 2; i++)
                    {
                        // Listeners are cleared first because the same buttons are reused on every
                        // show; otherwise one click would raise the event once per earlier show.
                        tempbtn[i].onClick.RemoveAllListeners();
                        // Each string is read as comma-separated integers: field 0 fills the
                        // language format for the label, and field 2 goes into the image text. A
                        // field that fails to parse becomes 0. There must be at least two strings
                        // with three fields each.
                        string[] tempSs = strData[i].Split(',');
                        int tempS1, tempS2, tempS3;
                        int.TryParse(tempSs[0], out tempS1);
                        int.TryParse(tempSs[1], out tempS2);
                        int.TryParse(tempSs[2], out tempS3);

                        tempbtn[i].transform.Find("Text").GetComponent<Text>().text = string.Format(Helper.GetLanguage(50010567), tempS1);

                        tempbtn[i].transform.Find("Image/Text").GetComponent<Text>().text = tempS3.ToString();
                        int tempI = i;
                        tempbtn[i].onClick.AddListener(() =>
                        {
                            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.OperateActivity_LuckDraw_Click, tempI);
                            HideSelf();
                        });
                    }
                }
            }
            else
            {
                buttonOk.SetActive(true);
                buttons.SetActive(false);
            }
            UpdateShow(tempReceiveList);
        }

        /// <summary>
        /// 展示领取奖励列表
        /// </summary>
        /// <param name="itemList">领取奖励列表</param>
        private void UpdateShow(List<ItemAttribute> itemList)
        {
            // Passing true includes inactive cells, so hidden cells from an earlier show,
            // including the template at GridLayout/Item, are reused. For example, five cells and
            // three items hide cells 3 and 4, while seven items reuse five cells and instantiate
            // two.
            var items = uiItemContainer.GetComponentsInChildren<GoodsChildItem>(true);
            if (items.Length > itemList.Count)
            {
                for (int i = itemList.Count; i < items.Length; i++)
                {
                    items[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < itemList.Count; i++)
            {
                var tempItem = i < items.Length ? items[i] : GameObject.Instantiate(uiItemPrefab);
                if (i >= items.Length)
                {
                    Helper.AddChild(uiItemContainer.transform, tempItem.transform);
                }
                tempItem.gameObject.SetActive(true);

                int tempModelId = itemList[i].modelId;
                // The model id is copied out so that the tips callback looks up this cell's goods
                // definition.
                tempItem.UpdateUI(itemList[i], () =>
                {
                    UIManager.Instance.ShowUI("ui_item_simple_tips_panel", SingleInstance<GoodsDefManager>.instance.GetDataByID(tempModelId));
                });
            }

            StartCoroutine(OnScrollTop());
        }

        private IEnumerator OnScrollTop()
        {
            // Waits until the end of the frame so the container has been sized before its height
            // is read.
            yield return new WaitForEndOfFrame();
            RectTransform contentRectTrans = this.uiItemContainer.GetComponent<RectTransform>();
            Vector2 size = this.uiItemContainer.GetComponent<RectTransform>().sizeDelta;
            // Content taller than 320 gets its y set to minus half the excess: a height of 520
            // gives y = -100.
            if (size.y > 320)
            {
                Vector3 pos = contentRectTrans.localPosition;
                pos.y = ((size.y - 320) / 2f) * -1;
                this.uiItemContainer.localPosition = pos;
            }
        }
    }
}
