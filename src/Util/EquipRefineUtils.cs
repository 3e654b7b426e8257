/*
 * Holds the refine-level table, parsed once from a global config string, and applies it to
 * attributes and names. Each level maps to a RefineInfo with a display name and a percentage
 * addition. GetRefineAttr turns that percentage into a flat bonus, GetEquipRefineName turns the
 * name into a prefix, and GetRefineInfos returns the whole table sorted by level.
 */
using System;
using System.Collections.Generic;
using Util.SingleInstance;
using Util.Resources;
using System.Linq;

namespace Util
{
    public class EquipRefineUtils
    {
        private static readonly EquipRefineUtils instance = new EquipRefineUtils();

        private Dictionary<int, RefineInfo> dic;        

        private EquipRefineUtils()
        {
            dic = new Dictionary<int, RefineInfo>();
            // The config is ';'-separated records of ','-separated fields: field 0 is the level,
            // field 2 the name and field 3 the addition, while field 1 is not read. A repeated
            // level makes Dictionary.Add throw ArgumentException.
            string[] refineDatas = SingleInstance<GlobalDefManager>.Instance.GetDataByID(48).m_value.Split(';');
            foreach (string item in refineDatas)
            {
                string[] refineData = item.Split(',');
                int refineLevel;
                int.TryParse(refineData[0], out refineLevel);
                RefineInfo info = new RefineInfo();
                info.refineLevel = refineLevel;
                info.name = refineData[2];
                int addition;
                int.TryParse(refineData[3], out addition);
                info.addition = addition;
                dic.Add(refineLevel, info);
            }
        }

        public static EquipRefineUtils Instance
        {
            get { return instance; }
        }

        public RefineInfo GetRefineInfoByLevel(int refineLevel)
        {
            if (dic.ContainsKey(refineLevel))
            {
                return dic[refineLevel];
            }
            // Returns null for a level that is not in the table, so callers have to check for it.
            return null;
        }

        public int GetRefineAttr(int attrValue,int refineLevel)
        {
            RefineInfo refineInfo = GetRefineInfoByLevel(refineLevel);
            if(refineInfo != null)
            {
                // The addition is a percent. An attrValue of 37 at an addition of 15 gives 555 /
                // 100 = 5.55, rounded up to 6. Only the bonus is returned, not the new total, and
                // an unknown level gives 0.
                return (int)Math.Ceiling(attrValue * refineInfo.addition / 100f);
            }
            return 0;
        }


        /// <summary>
        /// 装备精炼名称
        /// </summary>
        /// <param name="refineLevel"></param>
        /// <returns></returns>
        public string GetEquipRefineName(int refineLevel)
        {
            string refineName = string.Empty;
            // Level 0 never gets a name, even if the table has one. A named level returns its name
            // followed by a '·' separator, so the result can be put in front of another name.
            if(refineLevel != 0 && dic.ContainsKey(refineLevel))
            {
                refineName = dic[refineLevel].name + "·";
            }
            return refineName;
        }

        public Dictionary<int,RefineInfo> GetRefineInfos()
        {
            // Builds a new dictionary filled in ascending level order. Changing it leaves the
            // table untouched, but the RefineInfo objects in it are the same instances the table
            // holds.
            return dic.OrderBy(p => p.Key).ToDictionary(o => o.Key, o => o.Value);
        }
    }
    /// <summary>
    /// One parsed refine record; addition is the percentage that GetRefineAttr applies.
    /// </summary>
    public class RefineInfo
    {
        public int refineLevel;
        public string name;
        public int addition;
    }
}
