/*
 * Loads trigger volumes from a "triggereventdef" section. Each child entry becomes a
 * TriggerEventInfo with an id, a delay, a string trigger id and parameter, a type code, and a
 * position, scale and rotation, and is stored in a dictionary keyed by id. Position uses the same
 * y/z swap as the other map loaders, while scale and rotation keep their axes in order, and all
 * three are multiplied by XmlConfigMap.Rate. Get looks up one entry, and GetInfos copies all
 * entries into a new list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class TriggerEventInfo
{
    public int id;
    /// <summary>
    /// Kept as the raw attribute text, not parsed, and empty when the entry has none.
    /// </summary>
    public string triggerid;
    public string param;
    /// <summary>
    /// Read with int.TryParse, so a non-numeric type stays 0.
    /// </summary>
    public int type;
    public Vector3 position;
    public Vector3 scale;
    public Vector3 rot;
    /// <summary>
    /// Parsed as a whole number, so a value such as 1.5 fails to parse and leaves 0.
    /// </summary>
    public int delay;
    public TriggerEventInfo()
    {
        id = 0;
        triggerid = string.Empty;
        param = string.Empty;
        position = Vector3.zero;
        // The scale defaults to one on every axis. A scale node that lacks an axis still sets that
        // axis to 0, because its parse starts from zero.
        scale = Vector3.one;
        rot = Vector3.zero;
        type = 0;
        delay = 0;
    }
}

public class TriggerEventXmlConfig : IXmlCofig
{
    /// <summary>
    /// Public and filled by Load, which clears it first.
    /// </summary>
    public Dictionary<int, TriggerEventInfo> m_data;
    public TriggerEventXmlConfig()
    {
        m_data = new Dictionary<int, TriggerEventInfo>();
    }

    public List<TriggerEventInfo> GetInfos()
    {
        // A fresh list is built on each call, but the TriggerEventInfo objects in it are the same
        // ones held in m_data.
        return new List<TriggerEventInfo>(m_data.Values);
    }

    public void Load(XmlNode node)
    {
        m_data.Clear();
        // Any other root name leaves m_data empty after the Clear above.
        if (node.Name.Equals("triggereventdef"))
        {
            XmlNodeList _strElementNodeList = node.ChildNodes;
            for (int i = 0, count = _strElementNodeList.Count; i < count; i++)
            {
                TriggerEventInfo _info = new TriggerEventInfo();
                XmlNodeList npcChildList = _strElementNodeList[i].ChildNodes;
                foreach (XmlNode childNode in npcChildList)
                {
                    // This test stands apart from the else-if chain below. A node named "id"
                    // matches none of the later names, so it is still read exactly once.
                    if (childNode.Name == "id" && childNode.Attributes["value"] != null && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                    {
                        // A missing or unparsable id leaves 0, since TryParse writes 0 on failure.
                        int.TryParse(childNode.Attributes["value"].Value, out _info.id);
                    }
                    if (childNode.Name == "delay" && childNode.Attributes["value"] != null && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                    {
                        int.TryParse(childNode.Attributes["value"].Value, out _info.delay);
                    }
                    else if (childNode.Name == "triggerid" && childNode.Attributes["value"] != null && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                    {
                        // Only a non-empty value replaces the default empty string, and the same
                        // holds for param.
                        _info.triggerid = childNode.Attributes["value"].Value;
                    }
                    else if (childNode.Name == "param" && childNode.Attributes["value"] != null && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                    {
                        _info.param = childNode.Attributes["value"].Value;
                    }
                    else if (childNode.Name == "type" && childNode.Attributes["value"] != null && !string.IsNullOrEmpty(childNode.Attributes["value"].Value))
                    {
                        int.TryParse(childNode.Attributes["value"].Value, out _info.type);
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
                                // XML y is stored as z and XML z as y, so x=1, y=2, z=3 becomes
                                // (1, 3, 2) at Rate 1.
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
                    else if (childNode.Name == "scale")
                    {
                        // There is no swap here: x=2 and y=3 with no z gives a scale of (2, 3, 0),
                        // multiplied by Rate like a length.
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
                                float.TryParse(positionList[j].Attributes["value"].Value, out pos.y);
                                pos.y = pos.y * XmlConfigMap.Rate;
                            }
                            else if (positionList[j].Name == "z" && positionList[j].Attributes["value"] != null
                                && !string.IsNullOrEmpty(positionList[j].Attributes["value"].Value))
                            {
                                float.TryParse(positionList[j].Attributes["value"].Value, out pos.z);
                                pos.z = pos.z * XmlConfigMap.Rate;
                            }
                        }
                        _info.scale = pos;
                    }
                    else if (childNode.Name == "rotation")
                    {
                        // Rotation axes also keep their order and are multiplied by Rate, so (0,
                        // 90, 0) stays (0, 90, 0) only while Rate is 1.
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
                                float.TryParse(positionList[j].Attributes["value"].Value, out pos.y);
                                pos.y = pos.y * XmlConfigMap.Rate;
                            }
                            else if (positionList[j].Name == "z" && positionList[j].Attributes["value"] != null 
                                && !string.IsNullOrEmpty(positionList[j].Attributes["value"].Value))
                            {
                                float.TryParse(positionList[j].Attributes["value"].Value, out pos.z);
                                pos.z = pos.z * XmlConfigMap.Rate;
                            }
                        }
                        _info.rot = pos;
                    }
                }
                // The first entry per id wins; later entries with the same id are logged and
                // skipped.
                if (!m_data.ContainsKey(_info.id))
                {
                    m_data.Add(_info.id, _info);
                }
                else
                {
                    Util.DebugTools.DebugHelper.Log(string.Format("Trigger id{0}已存在", _info.id), Util.DebugTools.DebugTypeEnum.OtherLog);
                }
            }
        }
    }

    public TriggerEventInfo Get(int id)
    {
        // Returns null for an id that was never loaded, including when Load has not run.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
}
