/*
 * Drives a lucky-draw wheel. UpdateUI builds the draw buttons from the activity's "other" string,
 * fills the reward grid from "randomreward", and refreshes the score boxes and progress bar of a
 * child activity. A draw click runs StartZhuan, which starts the marquee coroutine and then sends
 * the draw request. LuckDrawResult, raised through GameEventManager while the component is
 * enabled, stores the winning indices and replaces the step count, so the running coroutine stops
 * on the result and then opens the award panel. The dic map, resultIndexs, resultStatus, size and
 * runIndex are shared between these callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class ItemInfoType4 : MonoBehaviour
    {
        public Text[] boxTexts;
        public Button[] openButtons;
        public Button jiangliButton;
        public Image imageProgress;
        public Text textCurrentScore;

        /// <summary>
        /// Grid cells in display order; the result indices from the server refer to positions in
        /// this array.
        /// </summary>
        public ItemInfoType4Item[] gridItems;

        private OperateActivity _operateActivity;
        
        /// <summary>
        /// Maps each grid index to the reward parsed into that cell; UpdateUI fills it and
        /// ShowSuccessPanel reads it.
        /// </summary>
        private Dictionary<int, DrawItem> dic;
        private List<int> resultIndexs;
        private int resultStatus;

        /// <summary>
        /// Goods ids whose grid cells show the FX_ui effect; parsed once in Awake and passed to
        /// every cell.
        /// </summary>
        private string[] effectIds;

        /// <summary>
        /// Per-button draw options from def.other split on ';', each "count,currencyType,expend";
        /// entry i belongs to openButtons[i].
        /// </summary>
        private string[] otherValue;

        private void Awake()
        {
            dic = new Dictionary<int, DrawItem>();
            resultIndexs = new List<int>();
            jiangliButton.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_operate_activity_panel_tips2", _operateActivity.smallType);
            });
            effectIds = GlobalDefManager.Instance.GetDataByID(153).m_value.Split(',');
            dicJump = new Dictionary<int, Sequence>();
        }

        private void OnEnable()
        {
            // The buttons may have been hidden by a draw that did not finish, so enabling shows
            // them again.
            SwitchOpenButtons(true);
            GameEventManager.Instance.AddEvent<LuckDrawResponse>(GameEventEnum.OperateActivity_LuckDraw, 
                LuckDrawResult);
            GameEventManager.Instance.AddEvent<int>(GameEventEnum.OperateActivity_LuckDraw_Click, 
                LuckDrawClick);
        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent<LuckDrawResponse>(GameEventEnum.OperateActivity_LuckDraw, 
                LuckDrawResult);
            GameEventManager.Instance.RemoveEvent<int>(GameEventEnum.OperateActivity_LuckDraw_Click, 
                LuckDrawClick);

            // Box jump loops are paused rather than killed, so UpdateUI can replay the same
            // sequences later.
            foreach (var sequence in dicJump.Values)
            {
                sequence.Pause();
            }
        }

        private void LuckDrawClick(int index)
        {
            // Uses the same "count,currencyType,expend" layout as the buttons, but this path
            // always passes the configured cost, so there is no free draw here.
            var strs = otherValue[index].Split(',');
            int.TryParse(strs[0], out var count);
            int.TryParse(strs[1], out var currencyType);
            int.TryParse(strs[2], out var expend);
            StartZhuan(count, expend, currencyType);
        }

        private void LuckDrawResult(LuckDrawResponse response)
        {
            resultIndexs.Clear();
            resultStatus = response.status;
            if (resultStatus == 1)
            {
                // The marquee counts from cell 0 and stops on (72 + index) mod gridItems.Length.
                // For example, with 12 cells and a last index of 5, size is 77 and it stops on 77
                // mod 12 = 5.
                size = 72 + response.index[response.index.Count - 1];
                resultIndexs.AddRange(response.index);
            }
            else
            {
                // A zero step count ends the running loop at its next check, and no award panel is
                // shown.
                size = 0;
            }
        }
        
        public void UpdateUI(OperateActivity operateActivity)
        {
            if (operateActivity.activityList.Count > 0)
            {
                OperateActivityDetail def = operateActivity.activityList[0];
                // Only an entry with an empty base_type configures the wheel. Otherwise
                // _operateActivity and otherValue keep what an earlier call set, and the score
                // section below still uses them.
                if (string.IsNullOrEmpty(def.base_type))
                {
                    _operateActivity = operateActivity;
                    otherValue = def.other.Split(';');
                    for (int i = 0; i < openButtons.Length; i++)
                    {
                        var item = openButtons[i];
                        // Example: other "1,3,100;10,3,900" gives a one-draw button costing 100
                        // and a ten-draw button costing 900, both in currency 3. Buttons beyond
                        // the configured options are hidden.
                        if (otherValue.Length > i)
                        {
                            var strs = otherValue[i].Split(',');
                            int.TryParse(strs[0], out var count);
                            var btnText = item.transform.Find("Text").GetComponent<Text>();
                            btnText.text = string.Format(Helper.GetLanguage(50010405), count);
                            int.TryParse(strs[1], out var currencyType);
                            var btnIcon = item.transform.Find("Image").GetComponent<Image>();
                            var goodsDef = GoodsDefManager.Instance.GetDataByID(currencyType);
                            ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon,
                                _sprite => { btnIcon.sprite = _sprite; });
                            var btnNum = btnIcon.transform.Find("Text").GetComponent<Text>();
                            item.onClick.RemoveAllListeners();
                            // A free single draw passes expend 0, which makes StartZhuan skip the
                            // cost check; the red point marks this button.
                            if (_operateActivity.luckDrawFree && count == 1)
                            {
                                btnNum.text = Helper.GetLanguage(50010406);
                                item.onClick.AddListener(() => { StartZhuan(count, 0, currencyType); });
                                item.transform.Find("RedPoint")?.gameObject.SetActive(true);
                            }
                            else
                            {
                                int.TryParse(strs[2], out var expend);
                                btnNum.text = expend.ToString();
                                item.onClick.AddListener(() => { StartZhuan(count, expend, currencyType); });
                                item.transform.Find("RedPoint")?.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                    
                    // Cells beyond the configured rewards keep their old contents and get no dic
                    // entry, so a result index pointing at one adds nothing.
                    string[] awardStrs = def.randomreward.Split(';');
                    dic.Clear();
                    for (int i = 0; i < gridItems.Length; i++)
                    {
                        var item = gridItems[i];
                        if (awardStrs.Length > i)
                        {
                            var drawItem = new DrawItem();
                            item.UpdateUI(awardStrs[i], ref drawItem, effectIds);
                            dic.Add(i, drawItem);
                        }
                    }
                }
            }

            // The score and box thresholds come from the child activity of the same smallType, not
            // from the wheel entry.
            var childActivity = VipManager.Instance.GetChildOperateActivityByType(_operateActivity.smallType, 0);
            int.TryParse(childActivity.value, out var score);
            textCurrentScore.text = Helper.GetLanguage(50010407) + "：" + childActivity.value;

            var maxScore = 0;
            for (int i = 0; i < boxTexts.Length; i++)
            {
                var item = boxTexts[i];
                // Needs at least boxTexts.Length entries in the child list, one per box in the
                // same order.
                var detail = childActivity.activityList[i];
                var button = item.transform.Find("Image").GetComponent<Button>();
                var activityDetail = detail;
                var strs = activityDetail.other.Split(',');
                if (strs.Length < 2)
                {
                    Debug.Log("配置表 m_other 没有,分割" + activityDetail.modelID);
                    continue;
                }
                
                // The second comma field is the box threshold; the largest one becomes the
                // progress bar's full value.
                int.TryParse(activityDetail.other.Split(',')[1], out var num);
                item.text = num.ToString();
                maxScore = Mathf.Max(maxScore, num);
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    UIManager.Instance.ShowUI("ui_operate_activity_panel_tips", activityDetail,
                        childActivity.smallType);
                });

                
                // Each box gets one looping jump, keyed i+1, so the start delay grows by half a
                // second per box (2.5 s for the first). The jump is created once and paused; later
                // calls only pause it again.
                var jumpId = i + 1;
                if (!dicJump.ContainsKey(jumpId))
                {
                    var sequence = button.transform.DOLocalJump(new Vector3(0, 33.9f, 0), 5f, 6, 1f)
                        .SetDelay(jumpId * 0.5f + 2f);
                    // Restart(true) replays with the delay, so the jump repeats on a cycle of
                    // delay plus one second.
                    sequence.OnComplete(() =>
                    {
                        sequence.Restart(true);
                    }).Pause();
                    dicJump.Add(jumpId, sequence);
                }
                else
                {
                    dicJump[jumpId].Pause();
                }

                // Only boxes whose detail status is 2 bounce.
                if (activityDetail.status == 2)
                {
                    dicJump[jumpId].Play();
                }
            }
            // Example: a score of 150 against a top threshold of 300 fills half the bar. Unity
            // clamps fillAmount to 0–1, so a score past the top shows a full bar.
            imageProgress.fillAmount = score * 1f / maxScore;
        }

        private void SwitchOpenButtons(bool isActive)
        {
            foreach (var item in openButtons)
            {
                item.gameObject.SetActive(isActive);
            }
        }

        private void StartZhuan(int count, int expend, int currencyType)
        {
            // Expend 0 goes straight to the draw; otherwise the same steps run only inside the
            // cost-check callback.
            if (expend == 0)
            {
                size = 120;
                // Clears the mask left on the cell where the last draw stopped, before restarting
                // from cell 0. Size 120 keeps the marquee spinning until the response replaces it.
                gridItems[runIndex].imageMask.gameObject.SetActive(false);
                runIndex = 0;
                SwitchOpenButtons(false);
                // The coroutine runs up to its first yield right here and clears the old result
                // before the request is sent, so that clearing cannot wipe a fresh response.
                StartCoroutine(StartIEnumerator());
                VipManager.Instance.ReqLuckDraw(count);
            }
            else
            {
                UITipsPanel.DoCostTipCheck(currencyType, expend, string.Format(Helper.GetLanguage(50010405), count),
                    (value) =>
                    {
                        size = 120;
                        gridItems[runIndex].imageMask.gameObject.SetActive(false);
                        runIndex = 0;
                        SwitchOpenButtons(false);
                        StartCoroutine(StartIEnumerator());
                        VipManager.Instance.ReqLuckDraw(count);
                    });
            }
        }

        /// <summary>
        /// The cell currently highlighted; it is kept between draws so the next draw can clear its
        /// mask.
        /// </summary>
        private int runIndex;
        /// <summary>
        /// Steps for the marquee: 120 while waiting, then 72 plus the last result index on success,
        /// or 0 on failure.
        /// </summary>
        private int size;

        private IEnumerator StartIEnumerator()
        {
            int runCount = 0;
            resultStatus = 0;
            resultIndexs.Clear();
            // size is re-read on every step, so a response that arrives mid-spin moves the stop
            // point. If runCount has already passed the new size, the loop ends at the next check.
            while (runCount <= size)
            {
                gridItems[runIndex].imageMask.gameObject.SetActive(true);
                // Each step lasts at least one frame, so the spin speed follows the frame rate.
                yield return new WaitForSeconds(0.001f);
                // The final step leaves its mask on, so the winning cell stays highlighted.
                if (runCount == size)
                {
                    break;
                }
                gridItems[runIndex].imageMask.gameObject.SetActive(false);
                runIndex++;
                if (runIndex >= gridItems.Length)
                {
                    runIndex = 0;
                }
                runCount++;
            }

            // The buttons come back even when the draw failed.
            SwitchOpenButtons(true);
            // 显示领取奖励界面
            if (resultStatus == 1)
            {
                ShowSuccessPanel();
            }
        }

        private void ShowSuccessPanel()
        {
            // Results are merged by modelId, so a repeated prize shows once with a summed count,
            // ordered by modelId. Example: indices 2, 5, 2, where cell 2 holds 5 of one item, give
            // that item with count 10 plus cell 5's item.
            var mergedItems = new SortedDictionary<int, DrawItem>();
            foreach (var item in resultIndexs)
            {
                // Indices without a dic entry are skipped.
                if (dic.ContainsKey(item))
                {
                    var drawItem = dic[item];
                    if (mergedItems.ContainsKey(drawItem.modelId))
                    {
                        var mergedItem = mergedItems[drawItem.modelId];
                        mergedItem.count += drawItem.count;
                        // Writes the updated value back under its key so the summed count is kept.
                        mergedItems[mergedItem.modelId] = mergedItem;
                    }
                    else
                    {
                        mergedItems.Add(drawItem.modelId, drawItem);
                    }
                }
            }
            List<ItemAttribute> itemsList = new List<ItemAttribute>();
            foreach (var item in mergedItems.Values)
            {
                itemsList.Add(new ItemAttribute()
                {
                    bind = false,
                    count = item.count,
                    id = item.modelId,
                    modelId = item.modelId
                });
            }
            
            // otherValue is passed along, so the award panel receives the draw options.
            UIManager.Instance.ShowUI("ui_award_receive_panel", itemsList,
                AwardType.ZhuanPan, otherValue);
        }

        /// <summary>
        /// Maps box index plus one to that box's looping jump tween; created in Awake.
        /// </summary>
        private Dictionary<int,Sequence> dicJump;
    }
}
