/*
 * Shows the time window of a battle definition in one intro row, finding its text child by a
 * recursive search on the first update.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

using ProtoMessage;
using Util;

namespace UI
{
    public class UIGuildBattleIntroItem : MonoBehaviour
    {
        private Text textTime;
        private bool bInit = false;

        private void Init()
        {
            textTime = UITools.RecursionSearch(transform, "TextTime").GetComponent<Text>();
        }

        public void UpdateItem(BattleDef def)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            // Only the first window of the limit is shown, as start-end. When GetLimitTime returns
            // null, a language-table text is shown instead.
            TimeHelper.LimitTimeData limit = TimeHelper.GetLimitTime(def.m_time_limit);
            if(limit != null)
            {
                textTime.text = string.Format("{0}-{1}", limit.limitTimes[0].startTime, limit.limitTimes[0].endTime);
            }
            else
            {
                textTime.text = Helper.GetLanguage(50010204);
            }
        }
    }
}
