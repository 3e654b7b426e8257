/*
 * Lets the player pick one material item for compounding and reports the choice through a game
 * event. PreShow takes the already-chosen ids, a mode and a target id, sets the material type and
 * title, then calls UpdateItem. UpdateItem rebuilds the grid with one child per eligible item id
 * and shows the empty view when none qualify. Each child's callback stores its id in selectItemId,
 * and the OK button raises Compound_Update with that id before hiding. The toggles change the
 * material type and rebuild the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Game;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using System;

namespace UI
{
    public class UICompoundPickPanel : UIBase
    {
        [SerializeField] private Button closeButton;
        [SerializeField] private Toggle[] toggles;
        [SerializeField] private GridLayoutGroup gridLayoutGroup;
        [SerializeField] private UICompoundChildItem itemPrefab;
        [SerializeField] private GameObject emptyView;
        [SerializeField] private Text emptyViewText;
        [SerializeField] private Button buttonOK;
        [SerializeField] private Text contentTitle;
        /// <summary>
        /// Ids already chosen by the caller, taken from the first PreShow argument; UpdateItem
        /// subtracts them from the bag counts.
        /// </summary>
        private List<int> selectIdList;
        /// <summary>
        /// Zero selects material mode in UpdateItem; any other value is a compose config id whose
        /// first condition id is the only candidate.
        /// </summary>
        private int targetId;
        /// <summary>
        /// Zero means nothing is picked; PreShow resets it, so pressing OK without choosing raises
        /// no event.
        /// </summary>
        private int selectItemId = 0;

        int mateType = 1;
        public UICompoundPickPanel()
        {

        }
        public override void OnLoaded()
        {
            base.OnLoaded();
            closeButton.onClick.AddListener(() =>
            {
                HideSelf();
            });
            buttonOK.onClick.AddListener(() =>
            {
                if (selectItemId != 0)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Compound_Update, selectItemId);
                    HideSelf();
                }
                else
                {
                    HideSelf();
                }
            });
            for (int i = 0; i < toggles.Length; i++)
            {
                // Copies the loop index, because a for-loop variable is shared by every lambda and
                // each listener would otherwise see toggles.Length.
                var tempI = i;
                toggles[i].onValueChanged.AddListener((value) =>
                  {
                      // onValueChanged also fires with false when a toggle turns off; that call is
                      // ignored.
                      if (value == true)
                      {
                          mateType = tempI;
                          UpdateItem();
                      }
                  });
            }
        }
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Expects a List<int>, an int mode and an int target id in that order, and the casts
            // throw if any is missing or of another type. Modes other than 0 and 1 keep the
            // previous material type and title.
            selectIdList = (List<int>)_args[0];
            var type = (int)_args[1];
            targetId = (int)_args[2];
            switch (type)
            {
                case 0:
                    mateType = 1;
                    contentTitle.text = Helper.GetLanguage(50010008);
                    break;
                case 1:
                    mateType = 2;
                    contentTitle.text = Helper.GetLanguage(50010009);
                    break;
            }
            selectItemId = 0;
            UpdateItem();
        }

        void UpdateItem()
        {
            var itemIdList = new List<int>();
            // 选择材料
            if (targetId == 0)
            {
                // Maps config id to summed stack count, since the bag can hold several stacks of
                // one id.
                var itemNum = new Dictionary<int, int>();
                if (selectIdList.Count > 0)
                {
                    var items = ItemBagPack.Instance.GetMaterialItems(mateType);

                    foreach (var item in items)
                    {
                        // With a prior pick only that same id is counted. For example,
                        // selectIdList [5,5] with stacks of 2 and 1 of id 5 gives 3, minus 2 below
                        // leaves 1, so id 5 stays listed.
                        if (selectIdList[0] == item.configID)
                        {
                            if (itemNum.ContainsKey(item.configID))
                            {
                                itemNum[item.configID] += item.number;
                            }
                            else
                            {
                                itemNum.Add(item.configID, item.number);
                            }
                        }
                    }
                    if (selectIdList.Count > 0)
                    {
                        foreach (var id in selectIdList)
                        {
                            if (itemNum.ContainsKey(id))
                            {
                                itemNum[id]--;
                            }
                        }
                    }
                }
                else
                {
                    var items = ItemBagPack.Instance.GetMaterialItems(mateType);

                    foreach (var item in items)
                    {
                        if (itemNum.ContainsKey(item.configID))
                        {
                            itemNum[item.configID] += item.number;
                        }
                        else
                        {
                            itemNum.Add(item.configID, item.number);
                        }
                    }
                }
                foreach (var item in itemNum)
                {
                    if (item.Value > 0)
                    {
                        itemIdList.Add(item.Key);
                    }
                }
            }
            // 选择目标material
            else
            {
                var idList = new List<string>(SingleInstance<Goods_composeDefManager>.Instance.GetDataByID(targetId).m_condition_id.Split(','));
                int itemId;
                // If parsing fails, TryParse sets itemId to 0.
                int.TryParse(idList[0], out itemId);
                var number = ItemBagPack.Instance.GetItemNumber(itemId);
                // The candidate is listed only while the bag holds more than were already picked;
                // for example, 3 held with 2 picked leaves one to offer.
                if ((number - selectIdList.Count) > 0)
                {
                    itemIdList.Add(itemId);
                }
            }
            // update 
            foreach (var child in gridLayoutGroup.GetComponentsInChildren<UICompoundChildItem>())
            {
                // Destroy takes effect at the end of the frame. GetComponentsInChildren without
                // includeInactive finds only active children, so inactive objects under the grid
                // stay.
                Destroy(child.gameObject);
            }
            foreach (var itemId in itemIdList)
            {
                var child = Instantiate(itemPrefab);
                // Each child joins the template's parent and is set active explicitly, so it shows
                // whatever the template's own active state is.
                child.transform.SetParent(itemPrefab.transform.parent);
                child.transform.localScale = Vector3.one;
                child.gameObject.SetActive(true);
                child.UpdateUI(itemId, (value) =>
                  {
                      // Selecting a child enables OK and records its id for the Compound_Update
                      // event.
                      buttonOK.interactable = true;
                      selectItemId = value;
                  });
            }
            if (itemIdList.Count == 0)
            {
                emptyViewText.text = Helper.GetLanguage(50010010);
            }
            emptyView.SetActive(itemIdList.Count == 0);
        }
    }
}
