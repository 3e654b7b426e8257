/*
 * Lists the five-element spirit ids of one quality, picked with toggles, as rebuilt child items.
 * defaultType starts at 2 and toggle i sets it to i + 2, which is cast to Item_Quality. PreShow
 * either builds from ids FiveElementManager already holds or asks it for them; the
 * FiveElement_SpiritArray_Quality event then calls OnFiveSpiritQualityList to rebuild.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIFiveelementAttributePanel : UIBase
    {
        public Button buttonClose;
        public Toggle[] toggles;

        public VerticalLayoutGroup fiveSpiritQualityContainer;
        public UIFiveSpiritQualityChildItem fiveSpiritQualityChildItemPrefab;
        private int defaultType = 2;

        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(() =>
            {
                this.HideSelf();
            });
            for (int i = 0; i < toggles.Length; i++)
            {
                // Copying i gives each closure its own index; toggle 0 selects quality 2 and
                // toggle 1 selects 3.
                int tempI = i;
                // onValueChanged fires on both check and uncheck, so the list is rebuilt on every
                // change.
                toggles[i].onValueChanged.AddListener((value) => {
                    defaultType = tempI + 2;
                    OnFiveSpiritQualityList();
                });
            }

            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.FiveElement_SpiritArray_Quality, OnFiveSpiritQualityList);
        }

        public void OnFiveSpiritQualityList()
        {
            List<int> ids = FiveElementManager.Instance.getFiveSpiritQuality((Item_Quality)defaultType);
            //清除并重建。
            var allItem = fiveSpiritQualityContainer.GetComponentsInChildren<UIFiveSpiritQualityChildItem>();
            foreach (var item in allItem)
            {
                
               
                GameObject.Destroy(item.gameObject);
            }

            // The null check makes a missing id list leave the container empty instead of
            // throwing.
            for (int i = 0; ids != null && i < ids.Count; i++)
            {
                UIFiveSpiritQualityChildItem item = GameObject.Instantiate<UIFiveSpiritQualityChildItem>(fiveSpiritQualityChildItemPrefab);
                item.transform.SetParent(fiveSpiritQualityContainer.transform);
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                item.UpdateItem(ids[i]);

            }
           
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            List<int> ids = FiveElementManager.Instance.getFiveSpiritQuality((Item_Quality)defaultType);
            // A null or empty list sends a request, and the event's response rebuilds the items;
            // otherwise they are built at once.
            if (ids == null || ids.Count == 0)
            {
                FiveElementManager.instance.RequestFiveSpiritQualityList();
            }
            else
            {
                OnFiveSpiritQualityList();
            }
            

            base.PreShow(_pre_ui, _args);
           
        }

         public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
           
        }

    }
}
