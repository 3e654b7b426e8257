/*
 * Shows the reward rows of one operate-activity type, tracked in smallType, which starts at 7.
 * While enabled it listens for OperateActivity_List_UpdateOne events, draws VipManager's cached
 * activity on enable, and redraws when an event for the same type arrives. UpdateUI proceeds only
 * when the first detail has an empty base_type. It then draws the list VipManager holds for that
 * type, not the passed object. Rows and reward grids are reused, hidden or instantiated as needed,
 * and each ItemInfoType2Item takes its title argument from the detail's other field.
 */
using System;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class ItemInfoType2 : MonoBehaviour
    {
        public VerticalLayoutGroup verticalLayoutGroup;
        public ItemInfoType2Item itemPrefab;
        private int smallType;
        private int playerType;

        void Awake()
        {
            // Hides the template so it does not appear as a row; clones copy this inactive state,
            // and UpdateUI activates them.
            itemPrefab.gameObject.SetActive(false);
            // The type shown until an UpdateUI call with an accepted activity changes it.
            smallType = 7;
        }

        private void OnEnable()
        {
            // A nonzero playerType asks VipManager to request that activity before the cached one
            // is drawn.
            if(playerType != 0)
            {
                BaseManager<VipManager>.Instance.ReqOperateActivityOne(playerType);
            } 
            // Subscribed here and removed in OnDisable, so a hidden panel ignores updates.
            GameEventManager.instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
            OperateActivity operateActivity = BaseManager<VipManager>.Instance.GetOperateActivityByType(smallType);
            // Draws the currently cached data at once; a null result makes UpdateUI return early.
            UpdateUI(operateActivity);
        }
        private void OnDisable()
        {
            GameEventManager.instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        }

        private void OnActivity(OperateActivity operateActivity)
        {
            // Events for other activity types are ignored.
            if(operateActivity.smallType == smallType)
            {
                UpdateUI(operateActivity);
            }
        }
        public void UpdateUI(OperateActivity operateActivity)
        {
			// A missing or empty activity changes nothing, so the rows from the last call stay on
			// screen.
			if(operateActivity == null || operateActivity.activityList.Count == 0)
				return;
			var detailSingle = operateActivity.activityList[0];
			// Activities whose first detail has a base_type are ignored. smallType changes only
			// for accepted activities, and later events are then filtered by the new type.
			if(detailSingle != null && string.IsNullOrEmpty(detailSingle.base_type))
			{
				smallType = operateActivity.smallType;

				ItemInfoType2Item[] items = verticalLayoutGroup.GetComponentsInChildren<ItemInfoType2Item>(true);
				// The list drawn is the one VipManager holds for this type, not the argument's own
				// list.
				OperateActivity _operateActivity =  BaseManager<VipManager>.Instance.GetOperateActivityByType(operateActivity.smallType);
				var list = _operateActivity.activityList;
				if (items.Length > list.Count)
				{
					for (int j = list.Count; j < items.Length; j++)
					{
						items[j].gameObject.SetActive(false);
					}
				}

				for (int i = 0; i < list.Count; i++)
				{
					ItemInfoType2Item item;
					if (i < items.Length)
					{
						item = items[i];
					}
					else
					{
						item = Instantiate<ItemInfoType2Item>(itemPrefab);
						Helper.AddChild(verticalLayoutGroup.transform, item.transform);
					}
					// Needed for new clones, because the template was deactivated in Awake.
					item.gameObject.SetActive(true);
					item.UpdateUI(i, list[i]);
				}
			}

        }
    }
    public class ItemInfoType2Item : MonoBehaviour
    {
        public Text textTitle;
        public GridLayoutGroup gridLayoutGroup;
        public GameObject gridItem;
        public Button buttonGet;
        public Image imageLingqu;
        public void UpdateUI(int index, OperateActivityDetail detail)
        {
            GameObject redPoint = buttonGet.transform.Find("RedPoint").gameObject;
            // Status 1 shows a disabled button, 2 an enabled button with its red point, and 3 the
            // claimed image instead of the button. Other values keep a reused row's old state.
            switch (detail.status)
            {
                case 1:
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.interactable = false;
                    imageLingqu.gameObject.SetActive(false);
                    redPoint.SetActive(false);
                    break;
                case 2:
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.interactable = true;
                    imageLingqu.gameObject.SetActive(false);
                    redPoint.SetActive(true);
                    break;
                case 3:
                    buttonGet.gameObject.SetActive(false);
                    imageLingqu.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
            buttonGet.onClick.RemoveAllListeners();
            buttonGet.onClick.AddListener(() =>
            {
                BaseManager<VipManager>.Instance.ReqOperateActivityPackage(detail.modelID);
            });
            // other is comma separated, and its second field fills {0} in item_title; for example,
            // "5,30" gives 30.
            var temp = detail.other.Split(new char[]{','});
            textTitle.text = string.Format(detail.item_title, temp[1]);

            var gridChildCount = gridLayoutGroup.transform.childCount;
            string[] detals = new string[0];
            if (!string.IsNullOrEmpty(detail.reward))
            {
                // Entries are career,modelId,count, separated by semicolons; an empty reward hides
                // every grid child.
                detals = detail.reward.Split(new char[] { ';' });
            }

            if (gridChildCount > detals.Length)
            {
                for (int j = detals.Length; j < gridChildCount; j++)
                {
                    gridLayoutGroup.transform.GetChild(j).gameObject.SetActive(false);
                }
            }
            // The player's career; entries with career 0 show for everyone.
            int prof = (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            for (int i = 0; i < detals.Length; i++)
            {
                int modelId; GameObject go;
                if (i < gridChildCount)
                {
                    go = gridLayoutGroup.transform.GetChild(i).gameObject;
                }
                else
                {
                    go = Instantiate<GameObject>(gridItem);
                    Helper.AddChild(gridLayoutGroup.transform, go.transform);
                }
                var strArray = detals[i].Split(new char[] { ',' });
                int career = 0;
                int.TryParse(strArray[0], out career);
                int.TryParse(strArray[1], out modelId);
                // An entry for another career is hidden, but it is still filled below.
                if(career!=0 && career != prof)
                {
                    go.gameObject.SetActive(false);
                }
                else
                {
                    go.gameObject.SetActive(true);
                }
                GoodsDef info = SingleInstance<GoodsDefManager>.Instance.GetDataByID(modelId);
                //上图
                Image imageQuality = go.GetComponent<Image>();
                Button button = imageQuality.GetComponent<Button>();
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    // modelId is a per-iteration variable, so each button opens the tip for its
                    // own item.
                    UIItemSimpleTips.Show(modelId);
                });
                Image imageIcon = go.transform.Find("ImageIcon").GetComponent<Image>();
                Image imageMask = go.transform.Find("ImageMask").GetComponent<Image>();
                //下字
                Text textCount = go.transform.Find("Text").GetComponent<Text>();
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(info.m_quality), _sprite => { imageQuality.sprite = _sprite; }, false);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(info.m_icon, _sprite => { imageIcon.sprite = _sprite; }, false);


                // Counts of 1 or 0 show no number. Unlike ItemInfoType1Item, this row has no text
                // background to toggle.
                if (strArray[2] == "1" || strArray[2] == "0")
                {
                    textCount.text = string.Empty;
                }
                else
                {
                    textCount.text = Util.Helper.FormatCopper(strArray[2]);
                }
                // Each reward shows its mask image while the row is claimable (status 2).
                imageMask.gameObject.SetActive(detail.status == 2);
            }
        }

    }
}
