/*
 * Reads safe-area outlines. Each child of a "safeareadef" node becomes one SafeAreaInfo, whose
 * list holds one point per child node in document order. Each point has the XML y and z swapped
 * and every coordinate multiplied by XmlConfigMap.Rate. The data property hands out the live list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// 安全区数据
/// </summary>
public class SafeAreaInfo
{
    /// <summary>
    /// The points of one area, in the order the XML gives them; neither a minimum count nor a
    /// closing point is required.
    /// </summary>
    public List<Vector3> safeArea;

    public SafeAreaInfo()
    {
        safeArea = new List<Vector3>();
    }
}

public class SafeAreaXmlConfig : IXmlCofig
{
    private List<SafeAreaInfo> m_data;

    public SafeAreaXmlConfig()
    {
        m_data = new List<SafeAreaInfo>();
    }

    public void Load(XmlNode node)
    {
        m_data.Clear();
        if (node.Name.Equals("safeareadef"))
        {
            XmlNodeList npcNodeList = node.ChildNodes;
            for (int i = 0, count = npcNodeList.Count; i < count; i++)
            {
                SafeAreaInfo _info = new SafeAreaInfo();
                XmlNodeList childList = npcNodeList[i].ChildNodes;
                foreach (XmlNode childNode in childList)
                {
                    // pos is created before the name check and added after it, so every child node
                    // adds a point, and a child that is not "position" adds (0, 0, 0). For
                    // example, an area with two position nodes and one other node yields three
                    // points, with a zero point where the other node stood.
                    Vector3 pos = Vector3.zero;
                    if (childNode.Name == "position")
                    {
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
                    }
                    _info.safeArea.Add(pos);
                }

                // Areas are not keyed, so none are merged or dropped; the list keeps every area in
                // order.
                m_data.Add(_info);
            }
        }
    }

    public List<SafeAreaInfo> data
    {
        get
        {
            return m_data;
        }
    }
}
