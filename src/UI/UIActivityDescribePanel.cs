/*
 * Shows the details of one activity. PreShow passes an ActivityItem to SetDescribeInfo, which
 * looks up its ActivityDef and fills the title, completion count, point award, level text,
 * description, icon and up to three reward slots. It also keeps that def in a field. The buttons
 * are wired once in OnLoaded, and the go-to handler reads the stored def, so it depends on
 * SetDescribeInfo having found a definition first.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    /// <summary>
    /// 活动描述详情页
    /// </summary>
    public class UIActivityDescribePanel : UIBase
    {
        public Button buttonClose;
        public Button buttonGoto;
        public Button buttonGoNpc;
        public Image imageQuality;              // 活动信息图标
        public Image imageIcon;                 // 活动图标
        public Text textTitle;                  // 标题
        public Text textNumber;                 // 活动完成次数
        public Text textPointAward;             // 积分奖励
        public Text textLevelNeed;              // 等级需求
        public Text textMoment;                 // 开放时间
        public Text textDetail;                 // 描述
        public UIItemCircle[] m_items;      // 奖励物品
        /// <summary>
        /// Set only when SetDescribeInfo finds a definition. It stays null until the first
        /// successful lookup, and it keeps the previous value if a later lookup fails.
        /// </summary>
        private ActivityDef activityDef;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Only a single argument that is an ActivityItem refreshes the content; any other
            // argument list leaves whatever the panel showed before.
            if (_args.Length == 1)
            {
                ActivityItem _item = _args[0] as ActivityItem;
                if (_item != null)
                {
                    SetDescribeInfo(_item);
                }
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }
        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(() => { HideSelf(); });
            buttonGoto.onClick.AddListener(() => { OnClickGoto(); });
            buttonGoNpc.onClick.AddListener(() => { OnClickNpc(); });
        }

        /// <summary>
        /// 传递活动信息打开活动详情
        /// </summary>
        /// <param name="item"></param>
        public void SetDescribeInfo(ActivityItem item)
        {
            ActivityDef activityDef = Util.SingleInstance.SingleInstance<ActivityDefManager>.Instance.GetDataByID(item.itemModelId);
            // A missing definition returns before anything is touched, so the panel keeps its
            // previous texts, icons and stored def.
            if (activityDef == null)
            {
                return;
            }
            this.activityDef = activityDef;
            // Both buttons are hidden when the player's level is below the activity's requirement
            // and shown otherwise.
            if (MainCharacterBase.instance.mInfo.Level < activityDef.m_level)
            {
                buttonGoNpc.gameObject.SetActive(false);
                buttonGoto.gameObject.SetActive(false);
            }
            else
            {
                buttonGoNpc.gameObject.SetActive(true);
                buttonGoto.gameObject.SetActive(true);
            }
            Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(activityDef.m_icon, (sprite) => { imageIcon.sprite = sprite; });
            var reward = activityDef.m_reward;
            if (!string.IsNullOrEmpty(reward))
            {
                // The reward config is split into entries, and each entry is split into fields.
                // Fields 1, 2 and 3 go to RewardItem.InitItem, and field 0 is not read. The loop
                // always walks three slots, so m_items needs at least three elements, and entries
                // beyond the third are ignored.
                var rewardArray = Util.Helper.SplitConfigStringBySemicolon(reward);
                int rewardLen = rewardArray.Length;
                for (int i = 0; i < 3; i++)
                {
                    if (i < rewardLen)
                    {
                        var arrReward = Util.Helper.SplitConfigStringByComma(rewardArray[i]);
                        // An entry with a single field stops the loop, so that slot and every
                        // later slot keep the visibility they had before this call.
                        if (arrReward.Length == 1)
                        {
                            break;
                        }
                        RewardItem rewardItem;

                        rewardItem = new RewardItem();
                        rewardItem.InitItem(arrReward[1], arrReward[2], arrReward[3]);
                        m_items[i].gameObject.SetActive(true);
                        m_items[i].UpdateInfo(rewardItem);
                    }
                    else
                    {
                        // Slots past the last entry are hidden: with two entries, slots 0 and 1
                        // show rewards and slot 2 is hidden.
                        m_items[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // With no reward string, all three slots are hidden.
                for (int i = 0; i < 3; i++)
                {
                    m_items[i].gameObject.SetActive(false);
                }
            }
            var goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(activityDef.m_item_award);
            if (goodsDef != null)
            {
                Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, (sprite) => { }, true);
            }
            textTitle.text = activityDef.m_name;
            // Shows done over total, so 2 done out of 5 renders "2/5".
            textNumber.text = string.Format("{0}/{1}", item.already_frequency.ToString(), item.total_frequency.ToString());
            // The point award is read as comma-separated and only its second field is displayed:
            // "x,30" shows "30", while an empty value or one without a comma shows nothing.
            string[] pointAward = string.IsNullOrEmpty(activityDef.m_point_award) ? new string[0] : activityDef.m_point_award.Split(',');
            textPointAward.text = pointAward.Length > 1 ? pointAward[1] : string.Empty;
            textLevelNeed.text = string.Format("{0}级开放", activityDef.m_level.ToString());
            textDetail.text = Helper.GetLanguage(activityDef.m_detail_describe);
        }

        /// <summary>
        /// 去完成活动
        /// </summary>
        void OnClickGoto()
        {
            // Only activities with a positive team target navigate. They open the team panel with
            // that target and hide both the activity list and this panel; for other activities the
            // button does nothing.
            if (activityDef.m_team_target > 0)
            {
                UIManager.Instance.ShowUI("ui_team_panel", "target", activityDef.m_team_target);
                UIManager.Instance.HideUI("ui_activity_panel", false);
                UIManager.Instance.HideUI("ui_activity_describe_panel", false);
            }
        }

        /// <summary>
        /// 去寻找NPC
        /// </summary>
        void OnClickNpc()
        {

        }
    }
}
