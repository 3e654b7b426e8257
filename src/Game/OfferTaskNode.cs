/*
 * Shows one offer task row from a TaskDef: name, experience and silver rewards, the objective
 * line, the state label and icon, and the quality markers. Awake must run before SetInfo, because
 * it caches the two reward labels that SetInfo writes. SetInfo also stores the def and the state,
 * and OnClick reads them to show a tip or to ask TasksManager to accept the task. Experience comes
 * from the player's level and the task quality; silver is read from the third comma field of the
 * reward string.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UIFrameWork;
using ProtoMessage;

namespace Game
{
    public class OfferTaskNode : MonoBehaviour
    {
        [SerializeField]
        private Text m_name;
        [SerializeField]
        private Text m_lv;
        [SerializeField]
        private Text m_taskName;
        [SerializeField]
        private Text m_count;
        [SerializeField]
        private Text m_taskState;
        [SerializeField]
        private Image m_stateIcon;

        [SerializeField]
        private VerticalLayoutGroup starsGroup;
        [SerializeField]
        private GameObject[] m_qualitys;
        [SerializeField]
        private UIItemCircle[] m_items;

        Text textExpAward;
        Text textSilverAward;

        void Awake()
        {
            // Both paths are fixed child paths under this transform; if either child is missing,
            // Find returns null and GetComponent throws here.
            textExpAward = transform.Find("BoardExp/TextExp").GetComponent<Text>();
            textSilverAward = transform.Find("BoardSilver/TextSilver").GetComponent<Text>();
        }

        /// <summary>
        /// Set by SetInfo and read by OnClick and the quality loops, so OnClick only acts correctly
        /// after SetInfo has run once.
        /// </summary>
        private TaskDef m_def;
        int taskState;

        public void SetInfo(TaskDef info, int state)
        {
            gameObject.SetActive(true);
            m_def = info;
            m_name.text = Helper.GetLanguageWithoutColor(info.m_name);
            string rewards = info.m_reward;
            if (!string.IsNullOrEmpty(rewards))
            {
                // Only the count of semicolon-separated entries is used, to decide which item
                // slots to hide.
                string[] arrRewards = Helper.SplitConfigStringBySemicolon(rewards);
                int length = arrRewards.Length;
                textExpAward.text = CalcExpAward(MainCharacterBase.instance.mInfo.Level, info.m_qualitys).ToString();
                textSilverAward.text = CalcSilverAward(MainCharacterBase.instance.mInfo.Level, info.m_reward).ToString();
                // Slot 0 is never touched, and slot i stays as it is while i <= length. For
                // example, one reward entry keeps slot 1 and hides slot 2, and two or more keep
                // both. Slots are only hidden here, never switched back on.
                for (int i = 0; i < 3; i++)
                {
                    if (i == 0)
                    {
                        continue;
                    }

                    if (i < length + 1)
                    {
                        continue;
                    }

                    m_items[i].gameObject.SetActive(false);
                }
            }
            else
            {
                RewardItem rewardItem = new RewardItem();
                rewardItem.InitExp(info.m_exp);
                // With no reward string, slots 1 and 2 are hidden and slot 0 is left as it is.
                for (int j = 1; j < 3; j++)
                {
                    m_items[j].gameObject.SetActive(false);
                }
            }

            // The condition string is read as "type,targetID,count", and all three fields are
            // parsed for every type. For example, "2,1001,5" shows monster 1001, a count of 5 with
            // its suffix, and the monster's level.
            string[] conditions = Helper.SplitConfigStringByComma(info.m_conditions);

            int targetID = int.Parse(conditions[1]);
            int conditionType = int.Parse(conditions[0]);
            int targetNum = int.Parse(conditions[2]);
            // A condition type other than 1, 2 or 4 leaves the objective, count and level texts as
            // an earlier SetInfo call set them.
            if (conditionType == 1)
            {
                NpcDef ndef = SingleInstance<NpcDefManager>.instance.GetDataByID(targetID);
                m_taskName.text = string.Format(Helper.GetLanguage(50010456), ndef.m_name);
                m_count.text = string.Empty;
                m_lv.text = string.Empty;
            }
            else if (conditionType == 2)
            {
                MonsterDef mDef = SingleInstance<MonsterDefManager>.instance.GetDataByID(targetID);
                m_taskName.text = Helper.GetLanguage(60000069) + mDef.m_name;
                m_count.text = targetNum + Helper.GetLanguage(50010457);
                m_lv.text = string.Format("LV.{0}", mDef.m_level);
            }
            else if (conditionType == 4)
            {
                CollectDef cDef = SingleInstance<CollectDefManager>.instance.GetDataByID(targetID);
                m_taskName.text = Helper.GetLanguage(50010458) + cDef.m_name;
                m_count.text = targetNum + Helper.GetLanguage(50010180);
                m_lv.text = string.Empty;
            }

            taskState = state;
            // A state outside these three cases leaves the label and icon unchanged. The sprite is
            // assigned in a load callback, which may run after SetInfo returns.
            switch ((Task_State)state)
            {
                case Task_State.Completed:
                    m_taskState.text = Helper.GetLanguage(50010159);
                    SingleInstance<ResourceManager>.instance.LoadSpriteAsset("anniu01_hui", (sprite) => { m_stateIcon.sprite = sprite; });
                    break;
                case Task_State.Received:
                    m_taskState.text = Helper.GetLanguage(50010459);
                    SingleInstance<ResourceManager>.instance.LoadSpriteAsset("anniu01_hui", (sprite) => { m_stateIcon.sprite = sprite; });
                    break;
                case Task_State.Unreceived:
                    m_taskState.text = Helper.GetLanguage(50010460);
                    SingleInstance<ResourceManager>.instance.LoadSpriteAsset("anniu01_huang", (sprite) => { m_stateIcon.sprite = sprite; });
                    break;
            }

            // Exactly one of the five quality objects is shown, at index m_qualitys - 1 (quality 3
            // shows m_qualitys[2]); a quality outside 1..5 shows none.
            for (int i = 0; i < 5; i++)
            {
                if (m_def.m_qualitys == i + 1)
                {
                    m_qualitys[i].SetActive(true);
                }
                else
                {
                    m_qualitys[i].SetActive(false);
                }
            }

            Toggle[] toggles = starsGroup.GetComponentsInChildren<Toggle>();

            // The first m_qualitys toggles are switched on and the rest off, so quality 3 turns on
            // toggles 0, 1 and 2.
            for (int i = 0; i < toggles.Length; i++)
            {
                if (m_def.m_qualitys >= i + 1)
                {
                    toggles[i].isOn = true;
                }
                else
                {
                    toggles[i].isOn = false;
                }
            }
        }

        public void OnClick()
        {
            switch ((Task_State)taskState)
            {
                case Task_State.Completed:
                    GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010461));
                    break;
                case Task_State.Received:
                    GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010462));
                    break;
                case Task_State.Unreceived:
                    // The task id comes from the def stored by SetInfo; the second argument is
                    // passed as 0.
                    BaseManager<TasksManager>.instance.RequestAcceptTask(m_def.m_id, 0);
                    break;
            }
        }

        /// <summary>
        /// 计算经验奖励
        /// </summary>
        /// <param name="level">玩家等级</param>
        /// <param name="quality">任务品质</param>
        int CalcExpAward(int level, int quality)
        {
            // Example with a quality rate of 1 at level 10: (10*50+100) = 600, 9 + 10/2.9 ≈
            // 12.448, and 600 * 12.448 * 8.5 ≈ 63486.2, which rounds to 63486.
            return Mathf.RoundToInt(((level * 50) + 100) * (9 + level / 2.9f) * GameDefine.GetQualityRate(quality) * 8.5f);
        }
        /// <summary>
        /// 计算金币奖励
        /// </summary>
        int CalcSilverAward(int level, string reward)
        {
            // The whole reward string is split on commas and field 2 is parsed, so a string such
            // as "a,b,500" gives 500; fewer than three fields throws.
            string[] _arrReward = reward.Split(',');
            return int.Parse(_arrReward[2]);
        }
    }
}
