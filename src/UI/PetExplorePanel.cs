/*
 * Shows the pet exploration list with the remaining attempts, and offers quick use of two items.
 * OnEnable requests the list from PetManager and subscribes UpdateList to the Pet_Explore_List
 * event, so the list is drawn when that event fires rather than on enable. UpdateList reuses or
 * clones rows, registers red points for each exploration and restarts the Countdown coroutine.
 * Countdown ticks every row in status 2 once a second until none remain. OnDisable stops the
 * coroutine and unsubscribes.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Game;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// 宠物探索
    /// </summary>
    public class PetExplorePanel : MonoBehaviour
    {
        /// <summary>
        /// 内容长度
        /// </summary>
        public VerticalLayoutGroup verticalLayoutGroup;
        /// <summary>
        /// 列表item模板
        /// </summary>
        public PetExplorePanelItem verticalItem;
        /// <summary>
        /// 剩余次数
        /// </summary>
        public Text textNum;
        /// <summary>
        /// 剩余次数/list数量
        /// </summary>
        public Text textNumList;

        public AutoRedPointCheck autoRedPointCheck;
        //倒计时协程
        private Coroutine coroutine;

        void Awake()
        {
            
        }

        /// <summary>
        /// 更新宠物活动数据
        /// </summary>
        void UpdateList()
        {
            //列表数据
            List<PetExplore> petExplores = BaseManager<PetManager>.Instance.GetPetExploreList();
            // Shows the remaining attempts over the total attempts, both read from PetManager.
            textNum.text = BaseManager<PetManager>.Instance.surplusNum + "/" + BaseManager<PetManager>.Instance.totalNum;
            textNumList.text = petExplores.Count.ToString();

            // The prefix "Pet_Explore_" is shared by both key forms registered below.
            autoRedPointCheck.ClearContainsKeyRed("Pet_Explore_");

            //补全item数量
            var items = verticalLayoutGroup.GetComponentsInChildren<PetExplorePanelItem>();
            // Rows beyond the list length are hidden, and missing rows are cloned from
            // verticalItem.
            if (items.Length > petExplores.Count)
            {
                for (int i = petExplores.Count; i < items.Length; i++)
                {
                    items[i].gameObject.SetActive(false);
                }
            }

            //更新item数据
            for (int i = 0; i < petExplores.Count; i++)
            {
                PetExplorePanelItem petExploreItem;
                PetExplore petExplore = petExplores[i];
                if (i < items.Length)
                {
                    petExploreItem = items[i];
                }
                else
                {
#pragma warning disable
                    petExploreItem = Instantiate(verticalItem);
#pragma warning restore
                    Helper.AddChild(verticalLayoutGroup.transform, petExploreItem.transform);
                }

                // Data is filled in before the row is activated.
                petExploreItem.UpdateUI(petExplore);

                petExploreItem.gameObject.SetActive(true);

                //红点检测
                var headRedPoint = petExploreItem.transform.Find("RedPointHead").gameObject;
                var checkRedPoint = petExploreItem.transform.Find("RedPoint").gameObject;
                // Keys include the exploreId, so exploreId 7 gives "Pet_Explore_Head_7" and
                // "Pet_Explore_Item_7".
                autoRedPointCheck.AddDynamicRed(headRedPoint, "Pet_Explore_Head_" + petExplore.exploreId);
                autoRedPointCheck.AddDynamicRed(checkRedPoint, "Pet_Explore_Item_" + petExplore.exploreId);
            }

            BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Pet_Explore);

            // Any running countdown is stopped before a new one starts, so only one ticks at a
            // time.
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
            coroutine = StartCoroutine(Countdown());

        }

        /// <summary>
        /// 倒计时协程
        /// </summary>
        /// <returns></returns>
        IEnumerator Countdown()
        {
            // The rows are captured once when the coroutine starts. Rows added later are covered
            // only when the next UpdateList restarts it.
            var uiItems = verticalLayoutGroup.GetComponentsInChildren<PetExplorePanelItem>();
            bool isCountdown = true;
            while (isCountdown)
            {
                bool isHaveStatus2 = false;
                foreach (var item in uiItems)
                {
                    // Only rows in status 2 get a tick. The loop ends after the first pass that
                    // finds none, following one more one-second wait.
                    if (item._petExplore.status == 2)
                    {
                        if (!isHaveStatus2)
                        {
                            isHaveStatus2 = true;
                        }
                        item.CountdownUI();

                    }
                }
                if (!isHaveStatus2)
                {
                    isCountdown = false;
                }
                yield return new WaitForSeconds(1);
            }

            yield return null;
        }

        /// <summary>
        /// 快速使用冒险卷和克隆蛋道具发送请求
        /// </summary>
        /// <param name="type"></param>
        public void OnClickUseItem(int type)
        {
            int modelId;
            int amount;
            string[] _datas = null;
            string _desc = string.Empty;

            //冒险卷
            if (type == 1)
            {
                // Global definitions 66 and 65 each hold an "itemId,amount" string for one of the
                // two items.
                _datas = Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(66).m_value.Split(',');
                _desc = Helper.GetLanguage(50010409);
            }
            //克隆蛋
            else if (type == 2)
            {
                _datas = Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(65).m_value.Split(',');
                _desc = Helper.GetLanguage(50010410);
            }

            // Any type other than 1 or 2 leaves _datas null and the method returns.
            if (_datas == null)
            {
                return;
            }

            int.TryParse(_datas[0], out modelId);
            int.TryParse(_datas[1], out amount);

            int itemNum = BaseManager<ItemBagPack>.Instance.GetItemNumber(modelId, Bag_Type.Bag);
            GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(modelId);
            // With too few items, the get-ways panel opens for that item and a tip names it. For
            // example, this happens when 1 is needed and 0 are held.
            if (itemNum < amount)
            {
                UIManager.Instance.ShowUI("ui_get_ways_panel", modelId);
                GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, string.Format("{0}{1}", goodsDef.m_name, Helper.GetLanguage(50020012)));
                return;
            }
            // Otherwise a confirmation is shown, and its callback asks PetManager to use amount of
            // the item.
            UITipsPanel.DoSimple(string.Format("{0}{1}{2}", string.Format(Helper.GetLanguage(50010411), amount), goodsDef.m_name, _desc), true, (b =>
            {
                // The first bag stack is looked up when the confirmation callback runs, not when
                // the button is clicked.
                var item = BaseManager<ItemBagPack>.Instance.GetFirstItemByDefId(modelId, Bag_Type.Bag);
                BaseManager<PetManager>.Instance.RequestUseItem(item.ID, amount);
            }));
        }

        private void OnEnable()
        {
            // The request is sent before the handler is added, and the list is drawn only by the
            // event handler.
            BaseManager<PetManager>.Instance.RequestPetExplore();
            GameEventManager.Instance.AddEvent(GameEventEnum.Pet_Explore_List, UpdateList);
        }

        private void OnDisable()
        {
            // Stopping the countdown here prevents it from ticking while the panel is inactive.
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
            Util.SingleInstance.
                SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Pet_Explore_List, UpdateList);
        }
    }
}
