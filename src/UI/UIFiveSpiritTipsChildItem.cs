/*
 * Fills one section of a stone's tooltip, chosen by type. Type 1 shows base info (quality, current
 * and upgrade experience), 2 the stone's attribute, 3 the effect title and 4 the realm attributes
 * along the whole realm chain. Sections with several lines enlarge their RectTransform height from
 * the size read at the start of the call, and sections with nothing to show hide themselves.
 * realmPos is only read for type 4.
 */
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

namespace UI
{
    public class UIFiveSpiritTipsChildItem : MonoBehaviour
    {
        public Text textTitle;
        public Text textShuxing;

        /// <summary>
        /// Extra height for itemCount additional text lines: 18 units per line times 1.3 line
        /// spacing. For example, 2 lines give 46.8.
        /// </summary>
        private float ItemHeight(int itemCount)
        {
            return (float)(itemCount * 18 * 1.3);
        }

        public void UpdateItem(ProtoMessage.FiveSpirit fiveSpirit, ProtoMessage.RealmPos realmPos, int type)
        {
            // The size is captured before any change, so added height is measured from the current
            // sizeDelta.
            Vector2 item = this.transform.GetComponent<RectTransform>().sizeDelta;
            Five_spirit_stoneDef five_spirit_stoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
            switch (type)
            {
                case 1:
                    this.textTitle.text = "基础属性";
                    // m_quality indexes m_qualitysStr directly, so it must be a valid index into
                    // that array.
                    this.textShuxing.text = string.Concat(new object[]
                    {
                    "品质：",
                    SingleInstance<StringMananger>.instance.m_qualitysStr[five_spirit_stoneDef.m_quality],
                    "色\n当前经验：",
                    fiveSpirit.current_exp,
                    "\n升级经验：",
                    five_spirit_stoneDef.m_exp_up
                    });
                    // The text has three lines, so the row grows by two extra lines (2 × 18 × 1.3
                    // = 46.8).
                    this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(item.x, item.y + ItemHeight(2));
                    break;
                case 2:
                    {
                        this.textTitle.text = "五灵属性";
                        string[] array = five_spirit_stoneDef.m_attr.Split(new char[]
                        {
                          '_'
                        });
                        this.textShuxing.text = FiveSpiritUtil.GetAttrName(array[0]) + " +" + array[1];
                        break;
                    }
                case 3:
                    // Only the title is set. A stone whose m_buff_id is 0 has no effect, and the
                    // section hides.
                    this.textTitle.text = "五灵效果";
                    if (five_spirit_stoneDef.m_buff_id == 0)
                    {
                        base.gameObject.SetActive(false);
                    }
                    break;
                case 4:
                    {
                        this.textTitle.text = "境界属性";
                        RealmDef realmDef = SingleInstance<RealmDefManager>.instance.GetDataByID(realmPos.modelId);
                        List<AttributeItem> list = new List<AttributeItem>();
                        // The list is still empty, so index is 0. Each earlier realm is inserted
                        // at the front, so walking back along prevLevelId leaves the oldest realm
                        // first.
                        int index = list.Count;
                        string m_levelAttr = realmDef.m_levelAttr;
                        // Earlier realms are collected only when the current realm has its own
                        // level attribute. The walk stops at -1 or at a missing definition.
                        if (m_levelAttr != string.Empty)
                        {
                            int prevLevelId = realmDef.prevLevelId;
                            while (prevLevelId != -1)
                            {
                                RealmDef prevRealmDef = SingleInstance<RealmDefManager>.instance.GetDataByID(prevLevelId);
                                if (prevRealmDef == null)
                                {
                                    break;
                                }
                                if (prevRealmDef.m_levelAttr != string.Empty)
                                {
                                    string[] changeAttr = prevRealmDef.m_levelAttr.Split(new char[]
                                    {
                                        '_'
                                    });
                                    // Earlier realm attributes are stored with level 0, so they
                                    // get no activation suffix later.
                                    list.Insert(index, new AttributeItem(changeAttr[0], changeAttr[1], 0));
                                }
                                prevLevelId = prevRealmDef.prevLevelId;
                            }
                        }
                        if (m_levelAttr != string.Empty)
                        {
                            string[] toValAttr = m_levelAttr.Split(new char[]
                            {
                                '_'
                            });
                            // The current realm goes after all earlier ones, also with level 0.
                            list.Add(new AttributeItem(toValAttr[0], toValAttr[1], 0));
                        }
                        // Later realms are walked forward via nextLevelId even when the current
                        // realm has no attribute. They keep their m_level. Example: for chain
                        // A→B→C with B current and all attributes set, the list is A(0), B(0),
                        // C(C's level).
                        int nextLevelId = realmDef.nextLevelId;
                        while (nextLevelId != -1)
                        {
                            RealmDef nextRealmDef = SingleInstance<RealmDefManager>.instance.GetDataByID(nextLevelId);
                            if (nextRealmDef == null)
                            {
                                break;
                            }
                            if (nextRealmDef.m_levelAttr != string.Empty)
                            {
                                string[] toValAttr2 = nextRealmDef.m_levelAttr.Split(new char[]
                                {
                                    '_'
                                });
                                list.Add(new AttributeItem(toValAttr2[0], toValAttr2[1], nextRealmDef.m_level));
                            }
                            nextLevelId = nextRealmDef.nextLevelId;
                        }
                        StringBuilder stringBuilder = new StringBuilder();
                        // Each entry starts with a newline, and the leading one is removed
                        // afterwards, so lines are separated without a blank first line.
                        foreach (AttributeItem current in list)
                        {
                            object[] array2 = new object[4];
                            array2[0] = "\n";
                            array2[1] = FiveSpiritUtil.GetAttrName(current.type.ToString());
                            array2[2] = " +";
                            array2[3] = current.value;
                            stringBuilder.Append(string.Concat(array2));
                            // Only entries with a positive level (the later realms) get the suffix
                            // naming their realm level.
                            if (current.level > 0)
                            {
                                stringBuilder.Append(string.Concat(new object[]
                                {
                                    " (境界",
                                    current.level,
                                    "激活)"
                                }));
                            }
                        }
                        if (list.Count > 0)
                        {
                            stringBuilder.Remove(0, 1);
                            // Height grows by one line per entry beyond the first. For example, 3
                            // entries add 2 × 18 × 1.3 = 46.8.
                            this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(item.x, item.y + ItemHeight(list.Count - 1));
                            this.textShuxing.text = stringBuilder.ToString();
                        }
                        else
                        {
                            // With no realm attributes at all, the section hides.
                            base.gameObject.SetActive(false);
                        }
                        break;
                    }
            }
        }
    }
}
