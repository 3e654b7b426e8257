/*
 * Maps scene ids to scene names read from an XML text, with LoadSceneGroup giving shared access to
 * one SceneGroup through SingleInstance. Load fills a string-keyed dictionary that Get and
 * GetMapsDic read.
 */
using System.Collections.Generic;
using System.Xml;
using XLua;
using Util.SingleInstance;

public class LoadSceneGroup : SingleInstance<SceneGroup>
{

}

public class SceneGroup : XmlResourceBinaryFile
{
    /// <summary>
    /// 用于存储配置数据
    /// </summary>
    private Dictionary<string, string> m_scenes;

    public SceneGroup()
    {
        m_scenes = new Dictionary<string, string>();
    }

    protected override void Load(string text)
    {
        m_scenes.Clear();
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(text);

        XmlNodeList roleList = xmldoc.ChildNodes;
        if (roleList != null && roleList.Count > 0)
        {
            // Only the children of the document's first child node are read as scene entries.
            XmlNodeList noad = roleList[0].ChildNodes;

            // Declared outside the loop, so an element missing mapID or sceneName reuses the
            // previous element's value.
            string Name = string.Empty;
            string Path = string.Empty;
            foreach (XmlElement xn in noad)
            {
                if (!string.IsNullOrEmpty(xn.GetAttribute("mapID")))
                {
                    Name = xn.Attributes["mapID"].InnerText;
                }
                if (!string.IsNullOrEmpty(xn.GetAttribute("sceneName")))
                {
                    Path = xn.Attributes["sceneName"].InnerText;
                }

                
                // Dictionary.Add throws ArgumentException when the key is already present, so a
                // repeated mapID stops the load at that element.
                m_scenes.Add(Name, Path);
               
            }
        }
    }
    /// <summary>
    /// 根据场景ID
    /// </summary>
    /// <param name="mapID"></param>
    /// <returns></returns>
    public string Get(int mapID)
    {
        // The id is turned into its decimal string to match the stored keys; an unknown id returns
        // an empty string.
        return m_scenes.ContainsKey(mapID.ToString()) ? m_scenes[mapID.ToString()] : string.Empty;
    }
    /// <summary>
    /// 获取地图字典
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, string> GetMapsDic()
    {
        if (m_scenes == null)
        {
            LoadSceneGroup.instance.LoadFile("Scenes");
        }
        return m_scenes;
    }
}
