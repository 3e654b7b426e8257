/*
 * Loads portal entries from a map section into PortalInfo objects keyed by id. Each entry can set
 * an id, a trigger position, a radius and a born position, with position axes remapped and every
 * distance multiplied by XmlConfigMap.Rate. PortalInfo.PortalName later turns a portal's id into a
 * name in two lookups: PortalDefManager gives the portal definition, and MapDefManager gives its
 * target map. The name is cached once found. Get returns the entry for an id, or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class PortalInfo
{
    public int id;
    public Vector3 position;
    /// <summary>
    /// Stored already multiplied by XmlConfigMap.Rate, in the same units as both positions.
    /// </summary>
    public float radius;
    public Vector3 bornPosition;
    // 目标地图名称缓存
    private string portalName;

    public PortalInfo()
    {
        id = 0;
        position = Vector3.zero;
        radius = 0.0f;
        bornPosition = Vector3.zero;
    }

    public string PortalName
    {
        get
        {
            // Until a non-empty name has been found, each read repeats both lookups. If either
            // definition is missing, the field is returned as it stands, which is null at first,
            // so a later read can still succeed.
            if (string.IsNullOrEmpty(portalName))
            {
                global::PortalDef portalDef = Util.SingleInstance.SingleInstance<global::PortalDefManager>.instance.GetDataByID(id);
                if (portalDef != null)
                {
                    // The portal definition's m_targetMap is the id used to find the map, and that
                    // map's m_name becomes the portal name.
                    MapDef mapDef = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(portalDef.m_targetMap);
                    if (mapDef != null)
                    {
                        portalName = mapDef.m_name;
                        return mapDef.m_name;
                    }
                }
            }
            return portalName;
        }
    }
}

public class PortalXmlConfig : IXmlCofig
{
    /// <summary>
    /// Public and filled only by Load; callers can read it directly or through Get.
    /// </summary>
    public Dictionary<int, PortalInfo> m_data;
    public PortalXmlConfig()
    { 
        m_data = new Dictionary<int, PortalInfo>();
    }

    public void Load(XmlNode node)
    {
        // This loader neither clears m_data nor checks the node name. A second Load therefore adds
        // to the existing entries, and any id seen before is logged as a duplicate.
        XmlNodeList npcNodeList = node.ChildNodes;
        for (int i = 0, count = npcNodeList.Count; i < count; i++)
        {
            PortalInfo _info = new PortalInfo();
            XmlNodeList npcChildList = npcNodeList[i].ChildNodes;
            foreach (XmlNode childNode in npcChildList)
            {
                if (childNode.Name == "id" && childNode.Attributes["value"] != null 
                    && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                {
                    int.TryParse(childNode.Attributes["value"].Value, out _info.id);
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
                            // XML y is stored as z and XML z as y. For example, x=4, y=0, z=7
                            // gives (4, 7, 0) at Rate 1.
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
                else if (childNode.Name.Equals("radius") && childNode.Attributes["value"] != null
                    && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                {
                    float.TryParse(childNode.Attributes["value"].Value, out _info.radius);
                    // The radius is scaled like a distance, so it stays in the same units as the
                    // positions.
                    _info.radius = _info.radius * XmlConfigMap.Rate;
                }
                else if (childNode.Name == "bornPosition")
                {
                    // The vector starts from zero, so an axis missing from bornPosition reads as
                    // 0.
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
                    _info.bornPosition = pos;
                }
            }
            // The first entry per id is kept. An entry without a readable id falls under id 0.
            if (!m_data.ContainsKey(_info.id))
            {
                m_data.Add(_info.id, _info);
            }
            else
            {
                Util.DebugTools.DebugHelper.Log(string.Format("传送门id{0}已存在", _info.id), Util.DebugTools.DebugTypeEnum.OtherLog);
            }
        }
    }

    public PortalInfo Get(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
}
