/*
 * Reads a list of collect points from an XML config element and serves them by id. Load walks each
 * child of a "collectdef" node, builds one CollectInfo from that child's id, position, radius and
 * number sub-elements, and appends it to a list that Data exposes directly and Get searches in
 * order. Each Load call empties the list first, so the list only ever holds the result of the
 * latest load.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Plain record for one collect point; the constructor leaves every field at zero until Load fills
/// it in.
/// </summary>
public class CollectInfo
{
    public CollectInfo()
    {
        this.id = 0;
        this.position = Vector3.zero;
        this.radius = 0;
        this.number = 0;
    }

    public int id;
    public Vector3 position;
    public float radius;
    public int number;
}

public class CollectXmlConfig : IXmlCofig
{
    /// <summary>
    /// Refilled by every Load; Data hands out this same list, so callers see later loads, and any
    /// change they make to it also affects what Get finds.
    /// </summary>
    private List<CollectInfo> m_data;

    public CollectXmlConfig()
    {
        this.m_data = new List<CollectInfo>();

    }

    public List<CollectInfo> Data
    {
        get { return this.m_data; }
    }

    public void Load(XmlNode node)
    {
        // The list is cleared even when the node name does not match, so passing the wrong node
        // leaves the config empty.
        this.m_data.Clear();

        if (node.Name.Equals("collectdef"))
        {
            var collectList = node.ChildNodes;
            for (var j = 0; j < collectList.Count; j++)
            {
                // One entry is added per child element, even when none of its sub-elements are
                // recognized; such an entry keeps id 0 and zero values.
                var info = new CollectInfo();

                var nodes = collectList[j].ChildNodes;
                for (var i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].Name.Equals("id") && nodes[i].Attributes["value"] != null && !string.IsNullOrEmpty(nodes[i].Attributes["value"].Value))
                    {
                        // Only sub-elements with a non-empty value attribute are read; if the text
                        // does not parse, TryParse writes 0 into the field. When a sub-element
                        // repeats, the last one wins.
                        int.TryParse(nodes[i].Attributes["value"].Value, out info.id);
                    }
                    #region 解析position
                    else if (nodes[i].Name.Equals("position"))
                    {
                        Vector3 position = Vector3.zero;
                        XmlNodeList list = nodes[i].ChildNodes;
                        foreach (XmlNode xn in list)
                        {
                            // The file's y is stored in position.z and its z in position.y, so
                            // x="3" y="5" z="2" becomes Vector3(3, 2, 5); any axis that is missing
                            // stays 0.
                            if (xn.Name == "x" && xn.Attributes["value"] != null && !string.IsNullOrEmpty(xn.Attributes["value"].Value))
                            {
                                float.TryParse(xn.Attributes["value"].Value, out position.x);
                                position.x = position.x * 1;
                            }
                            else if (xn.Name == "y" && xn.Attributes["value"] != null && !string.IsNullOrEmpty(xn.Attributes["value"].Value))
                            {
                                float.TryParse(xn.Attributes["value"].Value, out position.z);
                                position.z = position.z * 1;
                            }
                            else if (xn.Name == "z" && xn.Attributes["value"] != null && !string.IsNullOrEmpty(xn.Attributes["value"].Value))
                            {
                                float.TryParse(xn.Attributes["value"].Value, out position.y);
                                position.y = position.y * 1;
                            }
                        }
                        info.position = position;
                    }
                    #endregion
                    else if (nodes[i].Name.Equals("radius") && nodes[i].Attributes["value"] != null && !string.IsNullOrEmpty(nodes[i].Attributes["value"].Value))
                    {
                        float.TryParse(nodes[i].Attributes["value"].Value, out info.radius);

                        info.radius = info.radius * 1;
                    }
                
                    else if (nodes[i].Name.Equals("number") && nodes[i].Attributes["value"] != null && !string.IsNullOrEmpty(nodes[i].Attributes["value"].Value))
                    {
                        int.TryParse(nodes[i].Attributes["value"].Value, out info.number);
                    }
                }
                this.m_data.Add(info);

            }
        }
    }

    /// <summary>
    /// 根据id获取collect
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CollectInfo Get(int id)
    {
        // Linear scan in load order: with duplicate ids the first loaded entry is returned, and
        // null comes back when nothing matches.
        foreach (CollectInfo tf in m_data)
        {
            if (tf.id == id)
            {
                return tf;
            }
        }
        return null;
    }
}
