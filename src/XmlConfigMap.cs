/*
 * Parses one map XML document into typed section loaders. Load walks the section nodes, picks a
 * loader class from each node's class attribute, lets that loader read the node, and files it
 * under its type name; Get<T> then returns the loader for T. XmlConfigMapData derives from
 * SingleInstance<XmlConfigMap>, and Rate is the factor every loader multiplies coordinates by.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;

public class XmlConfigMapData : SingleInstance<XmlConfigMap>
{

}

public class XmlConfigMap : XmlResourceBinaryFile
{
    //读取为世界的单位值
    public const float Rate = 1f;
    /// <summary>
    /// Keyed by the loader's GetType().ToString(), and holds at most one loader per section class.
    /// </summary>
    private Dictionary<string, IXmlCofig> m_data;
    public bool bInitCopyData = false;

    public XmlConfigMap()
    {
        m_data = new Dictionary<string, IXmlCofig>();
    }

    protected override void Load(string text)
    {
        // Cleared before parsing, so a reload drops every earlier loader even when the new text
        // fails to parse.
        m_data.Clear();
        try
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(text);
            // Sections are expected as the children of the first child of the document's first
            // node. A shallower tree throws and ends in the catch below.
            XmlNodeList mapNodeList = document.ChildNodes[0].ChildNodes[0].ChildNodes;
            for (int i = 0; i < mapNodeList.Count; i++)
            {
                if (mapNodeList[i].Attributes["class"] != null)
                {
                    // MapInfoDef sections are accepted but not loaded, and class values not listed
                    // here are skipped without a log.
                    if (mapNodeList[i].Attributes["class"].Value.Equals("MapInfoDef"))
                    {
                    }
                    else if (mapNodeList[i].Attributes["class"].Value.Equals("NpcDef"))
                    {
                        NpcXmlConfig npcData = new NpcXmlConfig();
                        npcData.Load(mapNodeList[i]);
                        // Dictionary.Add throws on a second section of the same class. The catch
                        // below then logs it, and the remaining sections are not read.
                        m_data.Add(npcData.GetType().ToString(), npcData);
                    }
                    else if (mapNodeList[i].Attributes["class"].Value.Equals("MonsterDef"))
                    {
                        MonsterXmlConfig monsterData = new MonsterXmlConfig();
                        monsterData.Load(mapNodeList[i]);
                        m_data.Add(monsterData.GetType().ToString(), monsterData);
                    }
                    else if (mapNodeList[i].Attributes["class"].Value.Equals("PortalDef"))
                    {
                        PortalXmlConfig portalData = new PortalXmlConfig();
                        portalData.Load(mapNodeList[i]);
                        m_data.Add(portalData.GetType().ToString(), portalData);
                    }
                    else if (mapNodeList[i].Attributes["class"].Value.Equals("SafeAreaDef"))
                    {
                        SafeAreaXmlConfig safeAreaData = new SafeAreaXmlConfig();
                        safeAreaData.Load(mapNodeList[i]);
                        m_data.Add(safeAreaData.GetType().ToString(), safeAreaData);
                    }
                    else if (mapNodeList[i].Attributes["class"].Value.Equals("CollectDef"))
                    {
                        CollectXmlConfig collectData = new CollectXmlConfig();
                        collectData.Load(mapNodeList[i]);
                        m_data.Add(collectData.GetType().ToString(), collectData);
                    }
                    else if (mapNodeList[i].Attributes["class"].Value.Equals("CollectionDef"))
                    {
                        CollectionXmlConfig collectionData = new CollectionXmlConfig();
                        collectionData.Load(mapNodeList[i]);
                        m_data.Add(collectionData.GetType().ToString(), collectionData);
                    }
                    else if (mapNodeList[i].Attributes["class"].Value.Equals("TriggerEventDef"))
                    {
                        TriggerEventXmlConfig triggerEvent = new TriggerEventXmlConfig();
                        triggerEvent.Load(mapNodeList[i]);
                        m_data.Add(triggerEvent.GetType().ToString(), triggerEvent);
                    }
                }
                else
                {
                    // Only a node with no class attribute reaches this branch, and its node name
                    // is logged as an error.
                    Util.DebugTools.DebugHelper.LogError(mapNodeList[i].Name, Util.DebugTools.DebugTypeEnum.OtherLog);
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception ends the whole load, and the loaders added before it stay in m_data.
            Util.DebugTools.DebugHelper.LogError(ex.Message, Util.DebugTools.DebugTypeEnum.OtherLog);
        }

    }
    public T Get<T>() where T : IXmlCofig, new()
    {
        // This uses the simple type name, while Load stores GetType().ToString(), which includes
        // any namespace. The two match for types in the global namespace, such as NpcXmlConfig.
        string tName = typeof(T).Name;
        IXmlCofig value = null;

        if (m_data.TryGetValue(tName, out value))
        {
            return (T)value;
        }

        // default(T) is null for class types, so callers get null when the section was absent.
        return default(T);
    }
}
