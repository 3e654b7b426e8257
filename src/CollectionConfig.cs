/*
 * Loads collection points from a "collectiondef" XML element into a list and looks them up by id.
 * Load clears the list, then makes one CollectionInfo per child element from its id, position,
 * radius and number sub-elements. Data returns the list itself, and Get scans it for the first
 * entry whose id matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Holds one collection point; all fields start at zero and only change when Load finds a matching
/// sub-element.
/// </summary>
public class CollectionInfo
{
    public CollectionInfo()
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

public class CollectionXmlConfig : IXmlCofig
{
    /// <summary>
    /// Owned by this config but shared through Data, so outside edits show up in Get results.
    /// </summary>
    private List<CollectionInfo> m_data;

    public CollectionXmlConfig()
    {
        this.m_data = new List<CollectionInfo>();

    }

    public List<CollectionInfo> Data
    {
        get { return this.m_data; }
    }

    public void Load(XmlNode node)
    {
        // Emptied before the node name is checked, so a node with another name yields an empty
        // config rather than keeping the previous data.
        this.m_data.Clear();

        if (node.Name.Equals("collectiondef"))
        {
            var collectionList = node.ChildNodes;
            for (var j = 0; j < collectionList.Count; j++)
            {
                // Every child becomes an entry, so a child with no known sub-elements still adds
                // an entry with id 0.
                var info = new CollectionInfo();
                var nodes = collectionList[j].ChildNodes;
                for (var i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].Name.Equals("id") && nodes[i].Attributes["value"] != null && !string.IsNullOrEmpty(nodes[i].Attributes["value"].Value))
                    {
                        // A value attribute that fails to parse makes TryParse set the field to 0;
                        // a repeated sub-element overwrites the earlier one.
                        int.TryParse(nodes[i].Attributes["value"].Value, out info.id);
                    }
                    else if (nodes[i].Name.Equals("position"))
                    {
                        Vector3 position = Vector3.zero;
                        XmlNodeList list = nodes[i].ChildNodes;

                        foreach (XmlNode xn in list)
                        {
                            // The y and z axes are swapped on read: x="1" y="8" z="2" gives
                            // Vector3(1, 2, 8). A position element without axis children stays at
                            // Vector3.zero.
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
    /// 根据id获取collection
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CollectionInfo Get(int id)
    {
        // Returns the first entry with a matching id in load order, or null when there is none.
        foreach (var tf in m_data)
        {
            if (tf.id == id)
            {
                return tf;
            }
        }
        return null;
    }
}
