/*
 * Computes a combat power score from sets of attributes. Each public entry clears the shared
 * allAttrs table and sums every supplied attribute into it by type. It then calls GetResult, which
 * folds the totals into attack, defense, crit, resist, hit and hp scores, weights them with
 * FightDef row 1, divides by the career coefficient and clears the table again. Every call works
 * on that one shared table, so two computations must not run interleaved. GetFight is the fullest
 * path: it adds refine, intensify and jewel bonuses on top of an item's own attributes.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util.SingleInstance;
using System;
using Util;

namespace Util
{
    public class FightUtils
    {
        private static readonly FightUtils instance = new FightUtils();

        /// <summary>
        /// Holds the weights and career coefficients, read once when the instance is built.
        /// </summary>
        private FightDef fightdef;

        private FightUtils()
        {
            fightdef = SingleInstance<FightDefManager>.Instance.GetDataByID(1);
        }


        /// <summary>
        /// Running totals per attribute type, valid only within a single computation; GetResult
        /// empties it afterwards.
        /// </summary>
        private Dictionary<AttributeType, double> allAttrs = new Dictionary<AttributeType, double>();

        public static FightUtils Instance
        {
            get { return instance; }
        }
        


        #region 战力计算
        //增加总属性
        private void AddAttrValue(AttributeType attrType, double value)
        {
            // Adds value to the running total for the type, or starts a new total when the type is
            // not present yet.
            if (allAttrs.ContainsKey(attrType))
            {
                double val = allAttrs[attrType];
                val += value;
                allAttrs[attrType] = val;
            }
            else
            {
                allAttrs.Add(attrType, value);
            }
        }
        //百分比基础信息增加总属性
        private void AddAttrPercValue(AttributeType attrType, double value)
        {
            // Scales an existing total by (1 + value), so 200 with 0.1 becomes 220. A type with no
            // total yet stays absent rather than being created.
            if (allAttrs.ContainsKey(attrType))
            {
                double val = allAttrs[attrType];
                val *= (1 + value);
                allAttrs[attrType] = val;
            }
        }


        private double GetAttrValue(AttributeType attrType, bool isRatio = false)
        {
            double val = 0;
            if (allAttrs.ContainsKey(attrType))
                val = allAttrs[attrType];
            // Ratio attributes are stored in ten-thousandths, so 1500 reads back as 0.15. An
            // absent type reads as 0.
            if (isRatio)
                val /= 10000;
            return val;
        }

        //职业系数
        public double GetJobCoefficient(int career)
        {
            // Careers the switch does not cover keep a coefficient of 1, so their score is not
            // scaled.
            double val = 1;
            switch ((Career_Type)career)
            {
                case Career_Type.Warrior://剑士
                    val = fightdef.m_warrior;
                    break;
                case Career_Type.Assassin://刺客
                    val = fightdef.m_assassin;
                    break;
                case Career_Type.Assist://祭司/萨满
                    val = fightdef.m_accompanist;
                    break;
                case Career_Type.Archer:
                    val = fightdef.m_archer;
                    break;
                case Career_Type.Controler:
                    val = fightdef.m_wizard;
                    break;
            } 
            return val;
        }





        //第一次计算战力，用基础属性和可加成属性
        public int GetBaseAttrsFight(List<BaseAttr> addiAttrs)
        {
            allAttrs.Clear();
            //可加属性
            foreach (BaseAttr att in addiAttrs)
            {
                AddAttrValue(att.type, att.attrValue);
            }
            // Scores with the main character's career, not with any career tied to the attributes.
            return GetResult((int)MainCharacterBase.instance.mInfo.m_career);
        }
        public int GetBaseAttrsFight(List<BaseAttribute> addiAttrs)
        {
            allAttrs.Clear();
            //可加属性
            foreach (BaseAttribute att in addiAttrs)
            {
                AddAttrValue(att.basetype, att.attrValue);
            }
            return GetResult((int)MainCharacterBase.instance.mInfo.m_career);
        }
        public int GetAddiAttrsFight(List<AdditiveAttr> addiAttrs)
        {
            allAttrs.Clear();
            //可加属性
            foreach (AdditiveAttr att in addiAttrs)
            {
                AddAttrValue(att.type, att.attrValue);
            }
            return GetResult((int)MainCharacterBase.instance.mInfo.m_career);
        }
        public int GetNirvanaAttrsFight(List<NirvanaAttr> nirvanaAttrs)
        {
            allAttrs.Clear();
            foreach (NirvanaAttr att in nirvanaAttrs)
            {
                AddAttrValue(att.type, att.attrValue);
            }
            return GetResult((int)MainCharacterBase.instance.mInfo.m_career);
        }
        public int GetSelfFight(Item item)
        {
            // Scores only the item's own base, additive and nirvana attributes, without refine,
            // intensify or jewel bonuses. The career comes from the item's definition.
            allAttrs.Clear();
            List<BaseAttr> baseAttrs = item.baseAttr;
            foreach (BaseAttr att in baseAttrs)
            {
                int attValue = att.attrValue;
                AddAttrValue(att.type, attValue);
            }

            List<AdditiveAttr> addAttrs = item.addiAttr;
            foreach (AdditiveAttr add in addAttrs)
            {
                AddAttrValue(add.type, add.attrValue);
            }

            //plus nirvanaAttr;
            List<NirvanaAttr> nirvanaAtts = item.nirvanaAttr;
            foreach (NirvanaAttr nirvanaAtt in nirvanaAtts)
            {
                AddAttrValue(nirvanaAtt.type, nirvanaAtt.attrValue);
            }

            return GetResult(item.m_defInfo.m_career);
        }


        //第二次计算战力，用可加成属性
        public int GetFight(Item item)
        {
            allAttrs.Clear();
            //穿装备各类基础属性
            List<BaseAttr> baseAttrs = item.baseAttr;
            foreach (BaseAttr att in baseAttrs)
            {
                int attValue = att.attrValue;
                AddAttrValue(att.type, attValue);
                // Each base value is added first, and its refine bonus is then added as a separate
                // flat amount. A value of 100 at a refine addition of 20 adds 20 more, for a total
                // of 120.
                if (item.refineLevel > 0)
                {//需要计算精炼属性
                    AddAttrValue(att.type, EquipRefineUtils.Instance.GetRefineAttr(attValue, item.refineLevel));
                }
            }
            //强化属性
            int intensifyLevel = EquipIntensifyManager.Instance.GetIntensifyLevel(item);
            // Intensify bonuses use the level that EquipIntensifyManager reports for the item,
            // plus the career and subtype from the item's definition. At level 0 none are added.
            if (intensifyLevel > 0)
            {
                List<BaseAttr> intensifyAttrs = EquipIntensifyUtils.Instance.GetIntensifyAttrs(item.m_defInfo.m_career, item.m_defInfo.m_subType, intensifyLevel);
                foreach (BaseAttr intensifyAttr in intensifyAttrs)
                {
                    AddAttrValue(intensifyAttr.type, intensifyAttr.attrValue);
                }
            }

            //穿装备各类附加属性
            List<AdditiveAttr> addAttrs = item.addiAttr;
            foreach (AdditiveAttr add in addAttrs)
            {
                AddAttrValue(add.type, add.attrValue);
                if (item.refineLevel > 0)
                {//需要计算精炼属性
                    AddAttrValue(add.type, EquipRefineUtils.Instance.GetRefineAttr(add.attrValue,item.refineLevel));
                }
            }

            //plus nirvanaAttr;
            List<NirvanaAttr> nirvanaAtts = item.nirvanaAttr;
            foreach (NirvanaAttr nirvanaAtt in nirvanaAtts)
            {
                AddAttrValue(nirvanaAtt.type, nirvanaAtt.attrValue);
            }

            //plus jewel
            List<int> jewelIds =  JewelManager.instance.GetJewelIds(item);
            foreach (var id in jewelIds)
            {
                // An id of 0 is skipped and contributes nothing.
                if(id == 0)
                { 
                    continue;
                }
                
                string[] attrs = JewelManager.instance.GetAttributeByType(id);
                foreach (var att in attrs)
                {
                    string[] datas = att.Split('_');
                    // Each jewel attribute string is read as type_value. Strings that do not split
                    // into exactly two parts are ignored, and a part that fails to parse counts as
                    // 0.
                    if (datas.Length == 2)
                    {
                        int key;
                        int.TryParse(datas[0], out key);
                        int value;
                        int.TryParse(datas[1], out value);
                        AddAttrValue((AttributeType)key, value);
                    }
                }
            }
            

            return GetResult(item.m_defInfo.m_career);
        }



        //属性计算下一步公式
        private int GetResult(int currentJob)
        {
            double attack = 0;
            // Careers 1, 2 and 4 use physical attack, and careers 3, 5 and 6 use magic attack. Any
            // other career gets an attack score of 0.
            if (currentJob == 1 || currentJob == 2 || currentJob == 4)//剑士，刺客，弓箭手
            {
                attack = PhyAttackFight();
            }
            else if (currentJob == 3 || currentJob == 5 || currentJob == 6)//祭司/萨满，法师
            {
                attack = MagicAttackFight();
            }
            double defense = DefenseFight();
            double crit = CritFight();
            double resist = ResistFight();
            double hit = HitFight();
            double hp = HpFight();
            //战力
            double fightValue = attack * fightdef.m_attack + defense * fightdef.m_defence + crit * fightdef.m_crit + resist * fightdef.m_resist + hit * fightdef.m_hit + hp * fightdef.m_hp;


            // Dividing by the career coefficient means a career with a larger coefficient scores
            // lower for the same attributes. The table is cleared before returning so that the
            // next call starts empty.
            fightValue /= GetJobCoefficient(currentJob);
            allAttrs.Clear();
            // Rounded up, so 1234.2 becomes 1235.
            return (int)Math.Ceiling(fightValue);
        }
       
        /// <summary>
        /// Physical attack is raised by its percent ratio, then the flat bonus attributes are
        /// added. The three percent bonuses convert to points at 1000 per full unit. PHY_ATTACK
        /// 1000 with PHY_ATTACK_PERCENT 500 gives 1050, and HURT_ADD_PERCENT 200 adds 0.02 * 1000 =
        /// 20.
        /// </summary>
        private double PhyAttackFight()
        {
            return GetAttrValue(AttributeType.PHY_ATTACK) * (1 + GetAttrValue(AttributeType.PHY_ATTACK_PERCENT, true))
                 + GetAttrValue(AttributeType.HURT_ADD)
                 + GetAttrValue(AttributeType.HUSHI_PHY_DEFENCE)
                 + GetAttrValue(AttributeType.HUSHI_MAGIC_DEFENCE)
                 + GetAttrValue(AttributeType.PHY_ATTACK_ADD)
                 + (GetAttrValue(AttributeType.HURT_ADD_PERCENT, true) + GetAttrValue(AttributeType.HUSHI_PHY_DEFENCE_PERCENT, true) + GetAttrValue(AttributeType.HUSHI_MAGIC_DEFENCE_PERCENT, true)) * 1000;
        }
        
        /// <summary>
        /// Mirrors PhyAttackFight, with the magic attack attributes in place of the physical ones;
        /// the shared bonus terms are the same.
        /// </summary>
        private double MagicAttackFight()
        {
            return GetAttrValue(AttributeType.MAGIC_ATTACK) * (1 + GetAttrValue(AttributeType.MAGIC_ATTACK_PERCENT, true))
                 + GetAttrValue(AttributeType.HURT_ADD)
                 + GetAttrValue(AttributeType.HUSHI_PHY_DEFENCE)
                 + GetAttrValue(AttributeType.HUSHI_MAGIC_DEFENCE)
                 + GetAttrValue(AttributeType.MAGIC_ATTACK_ADD)
                 + (GetAttrValue(AttributeType.HURT_ADD_PERCENT, true) + GetAttrValue(AttributeType.HUSHI_PHY_DEFENCE_PERCENT, true) + GetAttrValue(AttributeType.HUSHI_MAGIC_DEFENCE_PERCENT, true)) * 1000;
               
        }
        /// <summary>
        /// Physical and magic defense are each scaled by their own percent before the flat terms
        /// are added. The three percent terms convert at 1000 points per full unit, as in the
        /// attack scores.
        /// </summary>
        private double DefenseFight()
        {
            return GetAttrValue(AttributeType.PHY_DEFENCE) * (1 + GetAttrValue(AttributeType.PHY_DEFENCE_PERCENT, true))
                 + GetAttrValue(AttributeType.MAGIC_DEFENCE) * (1 + GetAttrValue(AttributeType.MAGIC_DEFENCE_PERCENT, true))
                 + GetAttrValue(AttributeType.HUSHI_PHY_ATTACK)
                 + GetAttrValue(AttributeType.HUSHI_MAGIC_ATTACK)
                 + GetAttrValue(AttributeType.PHY_DEFENCE_ADD)
                 + GetAttrValue(AttributeType.MAGIC_DEFENCE_ADD)
                 + GetAttrValue(AttributeType.HURT_REDUCE)
                 + (GetAttrValue(AttributeType.HURT_REDUCE_PERCENT, true) + GetAttrValue(AttributeType.HUSHI_PHY_ATTACK_PERCENT, true) + GetAttrValue(AttributeType.HUSHI_MAGIC_ATTACK_PERCENT, true)) * 1000;
               
        }
        private double CritFight()
        {
            double value = 0;

            //暴击
            value = GetAttrValue(AttributeType.CRIT_MULTIPLY) - 1500;
            if(value<0)
            {
                value = 0;
            }

            return value;
        }
        private double ResistFight()
        {            
            // A plain, unweighted sum of fourteen attribute types, including CRIT, which CritFight
            // does not use.
            double value = GetAttrValue(AttributeType.RESIST)
                  + GetAttrValue(AttributeType.CRIT)
                  + GetAttrValue(AttributeType.PARRY)
                  + GetAttrValue(AttributeType.PO_PARRY)
                  + GetAttrValue(AttributeType.VERTIGO)
                  + GetAttrValue(AttributeType.RESIST_VERTIGO)
                  + GetAttrValue(AttributeType.SILENT)
                  + GetAttrValue(AttributeType.RESIST_SILENT)
                  + GetAttrValue(AttributeType.CONFUSED)
                  + GetAttrValue(AttributeType.RESIST_CONFUSED)
                  + GetAttrValue(AttributeType.FIXED)
                  + GetAttrValue(AttributeType.RESIST_FIXED)
                  + GetAttrValue(AttributeType.NOTREAT)
                  + GetAttrValue(AttributeType.RESIST_NOTREAT);
            
            return value;
        }
        private double HitFight()
        {
            // Hit and dodge are summed with equal weight.
            double value = GetAttrValue(AttributeType.HIT)
                  + GetAttrValue(AttributeType.DODGE);
            
            return value;
        }
        private double HpFight()
        {
            // HP and HP_REPLY are summed with equal weight.
            double value = GetAttrValue(AttributeType.HP) + GetAttrValue(AttributeType.HP_REPLY);
            
            return value;
        }
        #endregion
    }
}
