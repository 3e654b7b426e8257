/*
 * Works out the bonus attributes that a piece of equipment gains from its intensify level. The
 * constructor parses a global config string once into a table of base values per attribute type,
 * and the single shared instance holds that table. GetIntensifyAttrs and GetIntensifyAttrValue
 * both read the ratio row for a career and subtype. They pick each type's ratio with GetValue and
 * scale the base value by the level's addition from GetIntensifyDef.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using Util.Resources;
using Util.SingleInstance;

namespace Util
{
    public class EquipIntensifyUtils
    {
        /// <summary>
        /// Built once, when the class is first used. The constructor reads configuration tables at
        /// that moment, so those tables have to be available before Instance is first touched.
        /// </summary>
        private static readonly EquipIntensifyUtils instance = new EquipIntensifyUtils();

        private Dictionary<AttributeType, int> dicBaseValues;

        private EquipIntensifyUtils()
        {
            dicBaseValues = new Dictionary<AttributeType, int>();
            string basevalue = SingleInstance<GlobalDefManager>.instance.GetDataByID(168).m_value;
            string[] basedatas = basevalue.Split(',');
            foreach (string data in basedatas)
            {
                BaseAttr baseattr = Helper.GetSplitBaseAttr(data, new char[] { '_' });
                // When the same attribute type appears more than once in the config, only its
                // first value is kept.
                if(!dicBaseValues.ContainsKey(baseattr.type))
                {
                    dicBaseValues.Add(baseattr.type, baseattr.attrValue);
                }
            }
        }

        public static EquipIntensifyUtils Instance
        {
            get { return instance; }
        }

        public IntensifyDef GetIntensifyDef(int intensifyLevel)
        {
            // Rows are offset by one from the level, so level 3 reads IntensifyDefManager row 4.
            return SingleInstance<IntensifyDefManager>.instance.GetDataByID(intensifyLevel + 1);
        }
        /// <summary>
        /// Scans a comma list of type_value pairs and returns the value of the first pair whose
        /// type code matches. It returns 0 when no pair matches, and a value that fails to parse
        /// also gives 0.
        /// </summary>
        private float GetValue(string attrs, int typeCode)
        {
            string[] arrAttrs = attrs.Split(',');
            foreach (string attr in arrAttrs)
            {
                string[] data = attr.Split('_');
                if (typeCode.ToString().Equals(data[0]))
                {
                    float value;
                    float.TryParse(data[1], out value);
                    return value;
                }
            }
            return 0;
        }
        public List<BaseAttr> GetIntensifyAttrs(int career, int subType,int intensifyLevel)
        {
            // Ratio rows are keyed by career * 1000 + subType, so career 2 with subType 15 reads
            // row 2015.
            string attrs = SingleInstance<IntensifyRatioDefManager>.instance.GetDataByID(career * 1000 + subType).m_attribute;
            string[] arrAttrs = attrs.Split(',');
            List<BaseAttr> lstAttrs = new List<BaseAttr>();
            foreach (string attr in arrAttrs)
            {
                string[] data = attr.Split('_');
                int type;
                int.TryParse(data[0], out type);
                float binary;
                float.TryParse(data[1], out binary);

                AttributeType attrType = (AttributeType)type;
                float randamPercent = GetValue(attrs, type);

                int attrValue = 0;
                // At level 0, or for a type with no configured base value, the entry is still
                // added to the list, but with a value of 0.
                if(intensifyLevel > 0 && dicBaseValues.ContainsKey(attrType))
                {
                    // m_addition is in ten-thousandths. A base of 101, a ratio of 0.5 and an
                    // addition of 3000 give 101 * 0.5 * 0.3 = 15.15, which is rounded up to 16.
                    attrValue = (int)Math.Ceiling(dicBaseValues[attrType] * randamPercent * (GetIntensifyDef(intensifyLevel).m_addition / 10000.0f));
                }

                BaseAttr baseAttr = new BaseAttr();
                baseAttr.type = attrType;
                baseAttr.attrValue = attrValue;
                lstAttrs.Add(baseAttr);
            }
            return lstAttrs;
        }

        /// <summary>
        /// 强化属性值
        /// </summary>
        /// <param name="career"></param>
        /// <param name="subType"></param>
        /// <param name="intensifyLevel"></param>
        /// <param name="attributeType"></param>
        /// <returns></returns>
        public int GetIntensifyAttrValue(int career, int subType, int intensifyLevel, AttributeType attributeType)
        {
            int attrValue = 0;
            // Uses the same formula as GetIntensifyAttrs, but for one type only. It returns 0
            // before reading the ratio row when the level is 0 or the type has no base value.
            if (intensifyLevel > 0 && dicBaseValues.ContainsKey(attributeType))
            {
                //配置的基础属性
                string attrs = SingleInstance<IntensifyRatioDefManager>.instance.GetDataByID(career * 1000 + subType).m_attribute;
                float randamPercent = GetValue(attrs,(int)attributeType);
                
                attrValue = (int)Math.Ceiling(dicBaseValues[attributeType] * randamPercent * (GetIntensifyDef(intensifyLevel).m_addition / 10000.0f));
            }
            
            return attrValue;
        }
    }
}
