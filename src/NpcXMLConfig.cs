/*
 * Builds the NPC table for one map section. Load walks each child entry of an "npcdef" node and
 * reads its id, rotation, position and disableOnMap from value attributes. It stores one NpcInfo
 * per id, with the XML y and z swapped into z and y and each coordinate multiplied by
 * XmlConfigMap.Rate. Data and GetInfos expose the result, and Get looks up a single id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class NpcXmlConfig : IXmlCofig 
{
    private Dictionary<int, NpcInfo> m_data;

    public NpcXmlConfig()
    { 
        m_data = new Dictionary<int, NpcInfo>();
    }

    public Dictionary<int, NpcInfo> Data
    {
        get { return m_data; }
    }

    public List<NpcInfo> GetInfos()
    {
        // The values are copied into a new list, so changing that list leaves the table untouched;
        // the NpcInfo objects themselves are shared.
        return new List<NpcInfo>(m_data.Values);
    }

    public void Load(XmlNode node)
    {
        // Because the table is cleared first, each Load replaces it, and a node named anything
        // other than "npcdef" leaves it empty.
        m_data.Clear();
        if (node.Name.Equals("npcdef"))
        {
            XmlNodeList npcNodeList = node.ChildNodes;
            for (int i = 0, count = npcNodeList.Count; i < count; i++)
            {
                NpcInfo _info = new NpcInfo();
                XmlNodeList npcChildList = npcNodeList[i].ChildNodes;
                foreach (XmlNode childNode in npcChildList)
                {
                    if (childNode.Name == "id" && childNode.Attributes["value"] != null && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                    {
                        // TryParse writes 0 on failure, so an NPC with an unparsable or missing id
                        // is filed under id 0.
                        int.TryParse(childNode.Attributes["value"].Value, out _info.id);
                    }
                    else if (childNode.Name == "rotation" && childNode.Attributes["value"] != null && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                    {
                        float.TryParse(childNode.Attributes["value"].Value, out _info.rotation);
                    }
                    else if (childNode.Name == "position")
                    {
                        Vector3 pos = Vector3.zero;
                        XmlNodeList positionList = childNode.ChildNodes;
                        for (int j = 0, cout = positionList.Count; j < cout; ++j)
                        {
                            if (positionList[j].Name == "x" && positionList[j].Attributes["value"] != null 
                                && !string.IsNullOrEmpty(positionList[j].Attributes["value"].Value))
                            {
                                float.TryParse(positionList[j].Attributes["value"].Value, out pos.x);
                                pos.x = pos.x * XmlConfigMap.Rate;
                            }
                            else if (positionList[j].Name == "y" && positionList[j].Attributes["value"] != null 
                                && !string.IsNullOrEmpty(positionList[j].Attributes["value"].Value))
                            {
                                // XML y is stored as z and XML z as y. With x=1, y=2, z=3 and Rate
                                // 1, the stored position is (1, 3, 2).
                                float.TryParse(positionList[j].Attributes["value"].Value, out pos.z);
                                pos.z = pos.z * XmlConfigMap.Rate;
                            }
                            else if (positionList[j].Name == "z" && positionList[j].Attributes["value"] != null 
                                && !string.IsNullOrEmpty(positionList[j].Attributes["value"].Value))
                            {
                                float.TryParse(positionList[j].Attributes["value"].Value, out pos.y);
                                pos.y = pos.y * XmlConfigMap.Rate;
                            }
                        }
                        _info.position = pos;
                    }
                    else if (childNode.Name == "disableOnMap" && childNode.Attributes["value"] != null)
                    {
                        // bool.TryParse accepts only true or false, in any letter case. A value
                        // such as 1 leaves the flag false.
                        bool.TryParse(childNode.Attributes["value"].Value, out _info.disableOnMap);
                    }
                }
                // The first entry for an id wins; later entries with the same id are logged and
                // dropped.
                if (!m_data.ContainsKey(_info.id))
                {
                    m_data.Add(_info.id, _info);
                }
                else
                {
                    Util.DebugTools.DebugHelper.Log(string.Format("NPC id{0}已存在", _info.id), Util.DebugTools.DebugTypeEnum.OtherLog);
                }
            }
        }
    }

    public NpcInfo Get(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
}
