/*
 * Holds a team's recruitment target and its level and power thresholds. RefreshConfig copies the
 * level range from the team-target config row for target, falling back to 1 through the game's
 * maximum level when no row exists. Setting TeamLevel or TeamPower to 0 loads a default from
 * global config 176, whose value is split on '|'.
 */
using System;


using ProtoMessage;

using UIFrameWork;

namespace Game
{
    public class TeamTarget
    {
        public int levelMin { get; set; } = 1;
        public int levelMax { get; set; } = GameDefine.LEVEL_MAX;

        public bool IsAutoOpenApply;

        public int target { get; set; }

        /// <summary>
        /// Must be called after target changes, because setting target does not update levels by
        /// itself.
        /// </summary>
        public void RefreshConfig()
        {
            var data = Util.SingleInstance.SingleInstance<TeamTargetDefManager>.instance.GetDataByID(target);

            if (data == null)
            {
                levelMin = 1;
                levelMax = GameDefine.LEVEL_MAX;
            }
            else
            {
                levelMin = data.m_levelMin;
                levelMax = data.m_levelMax;
            }
        }

        private int teamLevel;
        public int TeamLevel
        {
            get
            {
                return teamLevel;
            }
            set
            {
                // Zero means use the default from the second '|' field of global config 176; for
                // example, a value of "5000|30" gives 30. A missing row, fewer than two fields or
                // a non-number field leaves 0.
                if (value == 0)
                {
                    int level = 0;
                    var globalDef = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(176);
                    if (globalDef != null)
                    {
                        var values = globalDef.m_value.Split('|');
                        if (values.Length > 1)
                        {
                            int.TryParse(values[1] , out level);
                        }
                    }


                    teamLevel = level;
                }
                else
                {
                    teamLevel = value;
                }
            }
        }

        private int teamPower;
        public int TeamPower
        {
            get
            {
                return teamPower;
            }
            set
            {
                // Same default rule but from the first field, so "5000|30" gives 5000. Two fields
                // are still required; a single-field value leaves 0.
                if (value == 0)
                {
                    int level = 0;
                    var globalDef = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(176);
                    if (globalDef != null)
                    {
                        var values = globalDef.m_value.Split('|');
                        if (values.Length > 1)
                        {
                            int.TryParse(values[0], out level);
                        }
                    }


                    teamPower = level;
                }
                else
                {
                    teamPower = value;
                }
            }
        }
    }
}
