/*
 * Describes monster spawn entries loaded from XML and gives them a display name and a level order
 * taken from monster definitions. MonsterXmlConfig.Load turns each child of a "monsterdef" node
 * into a MonsterInfo with id, event id, position, radius, number and rotation. MonsterName and
 * CompareTo look the entry's id up in the MonsterDefManager singleton, so those definitions have
 * to be available before either is used.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Util.SingleInstance;

/// <summary>
/// Sortable by monster level, so List&lt;MonsterInfo&gt;.Sort puts lower-level monsters first.
/// </summary>
public class MonsterInfo : System.IComparable<MonsterInfo>
{
    public MonsterInfo()
    {
        this.id = 0;
        this.eventid = 0;
        this.position = Vector3.zero;
        this.radius = 0;
        this.number = 0;
        this.rotation = 0;
    }

    public int id;
    /// <summary>
    /// Neither the constructor nor Load sets mapId, so it stays 0 unless other code assigns it.
    /// </summary>
    public int mapId;
    public int eventid;
    public Vector3 position;
    public float radius;
    public int number;
    public float rotation;

    /// <summary>
    /// Cache for MonsterName; it stays null until a definition is found.
    /// </summary>
    private string monsterName = null;
    public string MonsterName
    {
        get
        {
            // When no definition exists, the getter returns null and looks again on the next read;
            // an empty name is also looked up again every time.
            if (string.IsNullOrEmpty(monsterName))
            {
                var monster = SingleInstance<MonsterDefManager>.instance.GetDataByID(id);

                if (monster != null)
                {
                    monsterName = monster.m_name;
                    return monster.m_name;
                }
            }

            return monsterName;
        }
    }

    //比较等级
    public int CompareTo(MonsterInfo other)
    {
        // Both entries are resolved by id on every comparison, so a sort does two lookups per
        // comparison.
        MonsterDef a = SingleInstance<MonsterDefManager>.Instance.GetDataByID(this.id);
        MonsterDef b = SingleInstance<MonsterDefManager>.Instance.GetDataByID(other.id);

        // Example: levels 3 and 7 give -1, so this entry sorts before the other; equal levels give
        // 0, and this method does not fix their relative order.
        if (a.m_level < b.m_level)
        {
            return -1;
        }
        else if (a.m_level > b.m_level)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}

public class MonsterXmlConfig : IXmlCofig
{
    /// <summary>
    /// Its contents are replaced by each Load; Data returns this list itself.
    /// </summary>
    private List<MonsterInfo> m_data;

    public MonsterXmlConfig()
    {
        this.m_data = new List<MonsterInfo>();

    }

    public List<MonsterInfo> Data
    {
        get { return this.m_data; }
    }

    public void Load(XmlNode node)
    {
        // Cleared before the name check, so a node that is not "monsterdef" leaves the list empty.
        this.m_data.Clear();

        if (node.Name.Equals("monsterdef"))
        {
            var monsterList = node.ChildNodes;
            for (var j = 0; j < monsterList.Count; j++)
            {
                // One entry per child element, including children with no recognized sub-element,
                // which keep the constructor's zeros.
                var info = new MonsterInfo();
                var nodes = monsterList[j].ChildNodes;
                for (var i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].Name.Equals("id") && nodes[i].Attributes["value"] != null && !string.IsNullOrEmpty(nodes[i].Attributes["value"].Value))
                    {
                        // Unparsable text leaves 0 in the field, because TryParse writes the
                        // default value on failure.
                        int.TryParse(nodes[i].Attributes["value"].Value, out info.id);
                    }
                    else if (nodes[i].Name.Equals("eventid") && nodes[i].Attributes["value"] != null && !string.IsNullOrEmpty(nodes[i].Attributes["value"].Value))
                    {
                        int.TryParse(nodes[i].Attributes["value"].Value, out info.eventid);
                    }
                    #region 解析position
                    else if (nodes[i].Name.Equals("position"))
                    {
                        Vector3 position = Vector3.zero;
                        XmlNodeList list = nodes[i].ChildNodes;
                        foreach (XmlNode xn in list)
                        {
                            // As in the other configs, the file's y goes to z and its z to y:
                            // x="1" y="4" z="0.5" becomes Vector3(1, 0.5, 4).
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
                    else if (nodes[i].Name.Equals("rotation") && nodes[i].Attributes["value"] != null && !string.IsNullOrEmpty(nodes[i].Attributes["value"].Value))
                    {
                        // Rotation is stored as the parsed float, with 0 when it fails to parse.
                        float.TryParse(nodes[i].Attributes["value"].Value, out info.rotation);
                    }
                }
                this.m_data.Add(info);

            }
        }
    }
}
