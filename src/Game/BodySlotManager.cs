/*
 * Keeps the client-side copy of equipment-slot strengthening, slot upgrade and resonance
 * ("remake") state, and sends the matching requests to the server over TCP. Replies arrive through
 * the Receive methods. These fill dictionaries keyed by the equip position type, and each entry
 * looks up its current and next config rows through UpdateDef. A slot's config rows are looked up
 * again only when its level or level ID changes. Item types that build config IDs read the main
 * character's career, so that character must already exist when UpdateDef runs.
 */
using ProtoMessage;
using Util;
using Util.Network;
using Util.SingleInstance;
using System.Collections.Generic;
using UnityEngine;


namespace Game
{
    /// <summary>
    /// One slot's strengthening level and exp, plus the EquipupDef rows for its current and next
    /// level.
    /// </summary>
    public class BodySlotItem
    {
        public EquipupDef defCur;
        public EquipupDef defNext;

        public int level;
        public int exp;
        public int slotType;

        /// <summary>
        /// slotType and level must be set before this runs, since both go into the ID.
        /// </summary>
        public void UpdateDef()
        {
            int careerId = (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            // The ID is the decimal digits of career, slot type and level joined together. Career
            // 1, slot 3, level 12 gives "1312", and the next level gives "1313".
            var sbCur = string.Format("{0}{1}{2}", careerId.ToString(), slotType.ToString(), level.ToString());
            var sbNext = string.Format("{0}{1}{2}", careerId.ToString(), slotType.ToString(), (level + 1).ToString());

            // If a joined string does not fit in an int, TryParse fails and the IDs fall back to 1
            // and 2.
            if (!int.TryParse(sbCur.ToString(), out int curId))
                curId = 1;
            if (!int.TryParse(sbNext.ToString(), out int nextId))
                nextId = 2;
            defCur = EquipupDefManager.Instance.GetDataByID(curId);
            defNext = EquipupDefManager.instance.GetDataByID(nextId);
        }

    }

    /// <summary>
    /// One slot's upgrade stage, tracked by a Strength_stoneDef row ID. The next stage comes from
    /// that row's m_next_id.
    /// </summary>
    public class BodySlotUpgradeItem
    {
        public Strength_stoneDef defCur;
        private Strength_stoneDef mDefNext;
        public int levelId;
        public int slotType;
        public Strength_stoneDef defNext
        {
            // When no next row is stored, the getter logs, stores defCur as the next row and
            // returns it. At the top stage, current and next are therefore the same row.
            get
            {
                if (mDefNext == null)
                {
                    Debug.Log("已经没有下一级了");
                    mDefNext = defCur;
                }
                return mDefNext;
            }
            private set
            {
                // Null values are ignored, so a null lookup keeps whatever next row was stored
                // before.
                if (value != null)
                {
                    mDefNext = value;
                }
            }
        }

        public void UpdateDef()
        {

            // levelId must resolve to a row; otherwise defCur is null and reading m_next_id
            // throws.
            defCur = Strength_stoneDefManager.Instance.GetDataByID(levelId);
            defNext = Strength_stoneDefManager.Instance.GetDataByID(defCur.m_next_id);

        }
    }

    /// <summary>
    /// The body's resonance grade, with the Strength_resonateDef rows for the current and next
    /// grade.
    /// </summary>
    public class BodyRemakeItem
    {
        public Strength_resonateDef defCur;
        public Strength_resonateDef defNext;
        int mRemakeGrade;
        public int remakeGrade
        {
            get
            {
                // Negative stored grades read as 0, so -3 reads as 0 and looks up the grade-0 row.
                return Mathf.Max(0, mRemakeGrade);
            }
            set
            {
                mRemakeGrade = value;
            }
        }

        public void UpdateDef()
        {
            int careerId = (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            // The ID is career digits followed by grade digits: career 2, grade 5 gives 25, and
            // the next grade gives 26.
            var sbCur = string.Format("{0}{1}", careerId.ToString(), remakeGrade.ToString());
            var sbNext = string.Format("{0}{1}", careerId.ToString(), (remakeGrade + 1).ToString());
            // int.Parse throws if the joined digits do not fit in an int. BodySlotItem falls back
            // to fixed IDs instead.
            var curId = int.Parse(sbCur.ToString());
            var nextId = int.Parse(sbNext.ToString());
            defCur = Strength_resonateDefManager.Instance.GetDataByID(curId);
            defNext = Strength_resonateDefManager.Instance.GetDataByID(nextId);
        }
    }

    public class BodySlotManager : Util.BaseManager<BodySlotManager>
    {
        /// <summary>
        /// Both dictionaries are keyed by the equip position type cast to int.
        /// </summary>
        Dictionary<int, BodySlotItem> slotDic = new Dictionary<int, BodySlotItem>();
        Dictionary<int, BodySlotUpgradeItem> slotUpgradeDic = new Dictionary<int, BodySlotUpgradeItem>();
        BodyRemakeItem mBodyRemakeItem = new BodyRemakeItem();
        public BodyRemakeItem bodyRemakeItem
        {
            get
            {
                // Every read of this property looks up both config rows again, so they follow the
                // current career and grade.
                mBodyRemakeItem.UpdateDef();
                return mBodyRemakeItem;
            }
            private set { mBodyRemakeItem = value; }
        }

        public void RequestSlotStrengthList()
        {
            var request = new EquipmentStrengthenListRequest();
            TCPConnection.Instance.Send((int)MID.EquipmentStrengthenListReq, request);
        }

        public void RequestSlotUpgradeList()
        {
            var request = new StrengthenPosListRequest();
            TCPConnection.Instance.Send((int)MID.StrengthenPosListReq, request);
        }

        public void RequestEquipStrengthUp(int type)
        {
            var request = new EquipmentStrengthenUpRequest();
            // The int argument is cast straight to EquipPart with no range check.
            request.equipPosType = (EquipPart)type;
            TCPConnection.Instance.Send(207004, request);
        }

        public void RequestStrengthPosUp(int type)
        {
            var request = new StrengthenPosUpRequest();
            request.equipPosType = (EquipPart)type;
            TCPConnection.Instance.Send(209002, request);
        }

        public void RequestResonate()
        {
            var request = new EquipmentStrengthenResonateRequest();
            TCPConnection.Instance.Send(207005, request);
        }

        public void ReceiveSlotStrengthList(List<Strengthen> strengthList)
        {
            foreach (var item in strengthList)
            {
                // For a slot already known, level, exp and type are overwritten in place. Config
                // rows are looked up again only when the level changed, so a change in exp alone
                // keeps the old rows.
                if (slotDic.ContainsKey((int)item.equipPosType))
                {
                    var lastLevel = slotDic[(int)item.equipPosType].level;
                    slotDic[(int)item.equipPosType].level = item.level;
                    slotDic[(int)item.equipPosType].exp = item.value;
                    slotDic[(int)item.equipPosType].slotType = (int)item.equipPosType;
                    if (lastLevel != slotDic[(int)item.equipPosType].level)
                    {
                        slotDic[(int)item.equipPosType].UpdateDef();
                    }
                }
                else
                {
                    // Level and slot type are set before UpdateDef because UpdateDef builds the
                    // config ID from them.
                    var slotItem = new BodySlotItem();
                    slotItem.exp = item.value;
                    slotItem.slotType = (int)item.equipPosType;
                    slotItem.level = item.level;
                    slotItem.UpdateDef();
                    slotDic.Add((int)item.equipPosType, slotItem);
                }
            }
        }

        public void ReceiveSlotUpgradeList(List<StrengthenPos> slotUpgradeList)
        {
            foreach (var item in slotUpgradeList)
            {
                ReceiveSlotUpgrade(item);
            }
        }

        public void ReceiveSlotUpgrade(StrengthenPos strengthPos)
        {
            if (slotUpgradeDic.ContainsKey((int)strengthPos.equipPosType))
            {
                var lastLevelId = slotUpgradeDic[(int)strengthPos.equipPosType].levelId;
                slotUpgradeDic[(int)strengthPos.equipPosType].slotType = (int)strengthPos.equipPosType;
                slotUpgradeDic[(int)strengthPos.equipPosType].levelId = strengthPos.levelId;
                // Config rows are looked up again only when the server sends a different levelId.
                if (lastLevelId != slotUpgradeDic[(int)strengthPos.equipPosType].levelId)
                {
                    slotUpgradeDic[(int)strengthPos.equipPosType].UpdateDef();
                }
            }
            else
            {
                var upgradeItem = new BodySlotUpgradeItem();
                upgradeItem.levelId = strengthPos.levelId;
                upgradeItem.slotType = (int)strengthPos.equipPosType;
                upgradeItem.UpdateDef();
                slotUpgradeDic.Add((int)strengthPos.equipPosType, upgradeItem);
            }
        }

        public void ReceiveRemakeGrade(int grade)
        {
            var lastGrade = mBodyRemakeItem.remakeGrade;
            // Unlike the slot methods, the grade's config rows are always looked up again here.
            mBodyRemakeItem.remakeGrade = grade;
            mBodyRemakeItem.UpdateDef();
        }

        /// <summary>
        /// Never returns null.
        /// </summary>
        public BodySlotItem GetSlotStrength(int index)
        {
            BodySlotItem slotItem = null;
            if (slotDic.ContainsKey(index))
            {
                slotItem = slotDic[index];
            }
            else
            {
                Debug.Log("改造信息有问题");
                var bItem = new BodySlotItem();
                bItem.slotType = index;
                bItem.level = 0;
                bItem.exp = 0;
                bItem.UpdateDef();
                slotDic.Add(index, bItem);
                slotItem = slotDic[index];
            }
            return slotItem;
        }

        public override void Dispose()
        {

        }

        /// <summary>
        /// Free and Dispose leave all cached slot data untouched.
        /// </summary>
        public override void Free()
        {

        }

        public override void Init()
        {

        }
    }
}
