/*
 * Builds a vertical list of reward rows for an OperateActivity, one row per activityList entry.
 * ItemInfoType1.UpdateUI reuses the row components already under the layout group, hides any
 * surplus, instantiates itemPrefab for any shortfall, and then passes each row its index and
 * detail. Each ItemInfoType1Item sets its claim button from the detail status and wires the button
 * to request the package by modelID. It then fills a grid of reward icons from the reward string,
 * again reusing, hiding or creating grid children. Rewards meant for another career are hidden,
 * and sprites load through ResourceManager.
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
    public class ItemInfoType1 : MonoBehaviour
    {
        public VerticalLayoutGroup verticalLayoutGroup;
        public ItemInfoType1Item itemPrefab;
        public void UpdateUI(OperateActivity operateActivity)
        {
            // The true argument includes inactive rows, so rows hidden after an earlier, longer
            // list are reused instead of duplicated.
            ItemInfoType1Item[] items = verticalLayoutGroup.GetComponentsInChildren<ItemInfoType1Item>(true);
            var list = operateActivity.activityList;
            if (items.Length > list.Count)
            {
                for (int j = list.Count; j < items.Length; j++)
                {
                    items[j].gameObject.SetActive(false);
                }
            }

            // For example, with 3 existing rows and 5 entries, rows 0 to 2 are reused and two
            // prefabs are instantiated and parented. With 5 rows and 3 entries, rows 3 and 4 were
            // already hidden above.
            for (int i = 0; i < list.Count; i++)
            {
                ItemInfoType1Item item;
                if (i < items.Length)
                {
                    item = items[i];
                }
                else
                {
                    item = Instantiate<ItemInfoType1Item>(itemPrefab);
                    Helper.AddChild(verticalLayoutGroup.transform, item.transform);
                }
                item.gameObject.SetActive(true);
                item.UpdateUI(i, list[i]);
            }
        }
    }
    public class ItemInfoType1Item : MonoBehaviour
    {
        public Image[] imageLines;
        public Text textTitle;
        public GridLayoutGroup gridLayoutGroup;
        public GameObject gridItem;
        public Button buttonGet;
        public Image imageLingqu;
        public void UpdateUI(int index, OperateActivityDetail detail)
        {
            // Even and odd rows show different line images, which gives alternating row
            // backgrounds.
            if (index % 2 == 0)
            {
                imageLines[0].gameObject.SetActive(true);
                imageLines[1].gameObject.SetActive(false);
            }
            else
            {
                imageLines[0].gameObject.SetActive(false);
                imageLines[1].gameObject.SetActive(true);
            }
            GameObject redPoint = buttonGet.transform.Find("RedPoint").gameObject;
            // Status 1 shows a disabled button, 2 shows an enabled button with its red point, and
            // 3 hides the button and shows imageLingqu. Any other value leaves a reused row in its
            // previous state.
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
            // Rows are reused, so the old listener is removed before one bound to this detail's
            // modelID is added.
            buttonGet.onClick.RemoveAllListeners();
            buttonGet.onClick.AddListener(() =>
            {
                BaseManager<VipManager>.Instance.ReqOperateActivityPackage(detail.modelID);
            });
            // item_title is a format string whose {0} receives recharge_ingot.
            textTitle.text = string.Format(detail.item_title,detail.recharge_ingot);

            var gridChildCount = gridLayoutGroup.transform.childCount;
            string[] detals = new string[0];
            if (!string.IsNullOrEmpty(detail.reward))
            {
                // Each entry is career,modelId,count. An empty reward gives no entries, and every
                // grid child is then hidden by the loop below.
                detals = detail.reward.Split(new char[] { ';' });
            }

            if (gridChildCount > detals.Length)
            {
                for (int j = detals.Length; j < gridChildCount; j++)
                {
                    gridLayoutGroup.transform.GetChild(j).gameObject.SetActive(false);
                }
            }
            // The player's career, compared with each entry's career; career 0 matches every
            // player.
            int prof = (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            for (int i = 0; i < detals.Length; i++)
            {
                // modelId is declared inside the loop body, so each click lambda captures its own
                // value and not the last one.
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
                // Fields that fail to parse become 0.
                int.TryParse(strArray[0], out career);
                int.TryParse(strArray[1], out modelId);
                // For example, career 2 with a player career of 1 hides the slot; the slot is
                // still filled below.
                if (career != 0 && career != prof)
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
                    UIItemSimpleTips.Show(modelId);
                });
                Image imageIcon = go.transform.Find("ImageIcon").GetComponent<Image>();
                Image imageMask = go.transform.Find("ImageMask").GetComponent<Image>();
                //下字
                GameObject textBG = go.transform.Find("TextBG").gameObject;
                Text textCount = go.transform.Find("Text").GetComponent<Text>();
                // The quality frame goes on the grid item's own Image and the icon on ImageIcon;
                // each is set when its load callback runs.
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(info.m_quality), _sprite => { imageQuality.sprite = _sprite; }, false);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(info.m_icon, _sprite => { imageIcon.sprite = _sprite; }, false);


                // A count of 1 or 0 hides the number and its background; any other count is
                // formatted by FormatCopper and shown.
                if (strArray[2] == "1" || strArray[2] == "0")
                {
                    textCount.text = string.Empty;
                    textBG.SetActive(false);
                }
                else
                {
                    textBG.SetActive(true);
                    textCount.text = Util.Helper.FormatCopper(strArray[2]);
                }
                // Every reward in the row shows its mask while the row is claimable (status 2).
                imageMask.gameObject.SetActive(detail.status == 2);
            }
        }

    }
}
