/*
 * Tracks one skill's cooldown. SetEndTime starts a countdown from an absolute end time, or clears
 * it when given 0. GetCDPercent recomputes the remaining fraction from the skill's current
 * cooldown and ends the countdown once the fraction reaches zero. SetLock makes the skill read as
 * counting down and freezes the shown fraction until it is released.
 */
using UnityEngine;
using Util;

namespace Game
{
    [System.Serializable]
    public class Skill
    {
        public Skill()
        {
        }

        int _modelId;
        public SkillDef Info
        {
            get
            {
                // Looked up again on every access, so Info always reflects what SkillDefManager
                // currently holds for the id given to SetInfo.
                return SkillDefManager.Instance.GetDataByID(_modelId);
            }
        }

        SkillType m_type;

        long endTime;
        bool isCountDown;
        float cdValue=0;
        public void SetInfo(int modelId)
        {
            _modelId = modelId;
        }

        bool localLock;
        public void SetLock(bool state)
        {
            localLock = state;
        }
        public void SetEndTime(long _endTime)
        {
            // endTime is compared with TimeHelper.UnixTimeMSec, so callers pass it in the same
            // units. A nonzero value shows a full bar until GetCDPercent first recomputes it.
            endTime = _endTime;
            if(endTime != 0)
            {
                isCountDown = true;
                cdValue = 1f;
            }
            else
            {
                isCountDown = false;
                cdValue = 0f;
            }
        }

        public bool IsCountDown()
        {
            return isCountDown || localLock;
        }

        public bool HasLock()
        {
            return localLock;
        }

        public bool HaveCD()
        {
            return Info.m_cd != 0;
        }

        public float GetCDPercent()
        {
            if(isCountDown)
            {
                // While locked, the fraction is not recomputed and keeps its last value.
                if(!localLock)
                {
                    long now = TimeHelper.UnixTimeMSec();

                    long d = endTime - now;
                    // Example: with CurrentCD 5000 and endTime 2000 ahead of now, the fraction is
                    // 0.4. Once now passes endTime, d is negative and Clamp01 gives 0, which ends
                    // the countdown below.
                    cdValue = Mathf.Clamp01(d / (float)Info.CurrentCD);
                }
                if(cdValue <= float.Epsilon)
                {
                    isCountDown = false;
                }
                
            }
            return cdValue;
        }

    }
}
