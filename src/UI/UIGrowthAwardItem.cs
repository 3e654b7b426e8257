/*
 * Shows one point-reward node of a growth progression. UpdateItem takes a status and a reward id,
 * switches the state objects to match the status, and looks up the reward definition. From that
 * definition it fills the count, the point threshold and both icons, then rebinds the click
 * handler. The handler reads curStatus and modelId when the click happens, so a later UpdateItem
 * changes what a click does.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;
using UIFrameWork;
using Game;

namespace UI
{
    public class UIGrowthAwardItem : MonoBehaviour
    {
        public GameObject stateDoing;
        public GameObject stateGetEnable;
        public GameObject stateGetEnableText;
        public GameObject stateDone;

        public GameObject button;

        public Image iconQuality;
        public Image iconGrayNode;
        public Image iconGray;
        public Image iconItem;

        public Text textPointNeed;
        public Text textNumber;

        /// <summary>
        /// Both fields are written before any early return in UpdateItem, so an existing click
        /// handler sees the latest values even when the definition lookup fails.
        /// </summary>
        private int modelId = 0;
        private int curStatus = 0;

        private void Awake()
        {

        }

        public void UpdateItem(int status, int id)
        {
            curStatus = status;
            modelId = id;

            // Every state object is hidden first so that only the branch for the current status
            // turns its own set back on; a status other than 0, 1 or 2 leaves all of them hidden.
            stateDoing.SetActive(false);
            textNumber.gameObject.SetActive(false);
            stateGetEnable.SetActive(false);
            stateGetEnableText.SetActive(false);
            stateDone.SetActive(false);
            iconGrayNode.gameObject.SetActive(false);

            // Doing个啥 直接在这区分
            if (status == 0)
            {
                stateDoing.SetActive(true);
                textNumber.gameObject.SetActive(true);
                iconQuality.gameObject.SetActive(true);
            }
            else if (status == 1)
            {
                stateGetEnableText.SetActive(true);
                stateGetEnable.SetActive(true);
                iconQuality.gameObject.SetActive(true);
            }
            else if (status == 2)
            {
                stateDone.SetActive(true);
                iconGrayNode.gameObject.SetActive(true);

                iconQuality.gameObject.SetActive(false);

            }


            GrowthCourseRewardDef def = GrowthCourseRewardDefManager.instance.GetDataByID(id);

            // On a missing definition the node keeps its previous texts, sprites and click
            // handler.
            if (def == null)
            {
                Debug.Log(string.Format("未找到Id = {0}的积分奖励", id));
                return;
            }

            GoodsDef goodsDef;
            int count;
            // If the award string does not parse, the texts, icons and click handler are left as
            // they were.
            if (Helper.AwardStringToItemAndNum(def.m_award, out goodsDef, out count))
            {
                // A count of 1 or less shows no number, so a single item shows a bare icon.
                textNumber.text = count > 1 ? Helper.FormatCopper(count) : string.Empty;
                textPointNeed.text = def.m_point_seg.ToString();
                // 图标
                ResourceManager.instance.LoadSpriteAsset(goodsDef.m_icon,
                    delegate (Sprite sprite)
                    {
                        iconItem.sprite = sprite;
                        iconGray.sprite = sprite;
                    }
                );
                // 背景
                ResourceManager.instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality),
                    delegate (Sprite sprite)
                    {
                        iconQuality.sprite = sprite;
                    }
                );
                // Removing first keeps repeated UpdateItem calls from stacking click handlers on
                // the same button.
                UIBase.RemoveEventTriggerListener(button);
                UIBase.AddEventTrigger(button, EventTriggerType.PointerClick, (data) =>
                {
                    // Status 0 opens the item tips, status 1 requests the point reward for
                    // modelId, and status 2 shows a move tip with a fixed language text.
                    if (curStatus == 0)
                    {
                        UIManager.Instance.ShowUI("ui_item_simple_tips_panel", goodsDef);
                    }
                    else if (curStatus == 1)
                    {
                        GrowthInfoManager.instance.RequestGetPointAward(modelId);
                    }
                    else if (curStatus == 2)
                    {
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(40118));
                    }
                });
            }
        }
    }
}
