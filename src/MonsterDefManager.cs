/*
 * Loads monster definitions from a binary resource and builds an auto-hunt catalogue from map
 * data. InitAllMonsters reads map IDs from global setting 34, loads each map's XML config and
 * collects its monster entries by monster ID. GetMonsterInfoByMonsterID and GetMonsterAutoHuntList
 * read that collection, so InitAllMonsters must run first. The auto-hunt list filters by map level
 * limit, a level window and the autoPlay flag, keeping one monster per level and at most four.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Game;
using UnityEngine;
using Util;
using Util.SingleInstance;

public class MonsterDefManager : ResourceBinaryFile
{
    public string m_fileName = "MonsterDef";

    private Dictionary<int, MonsterInfo> monsterAutoDic;

    private Dictionary<int, MonsterDef> m_data;

    /// <summary>
    /// Half-width of the monster level window around the character's level.
    /// </summary>
    private int monsterAutoScope = 5;

    /// <summary>
    /// Maximum number of entries GetMonsterAutoHuntList returns.
    /// </summary>
    private int monsterAutoMacCount = 4;

    public Dictionary<int, MonsterDef> data
    {
        get { return m_data; }
    }

    public MonsterDefManager()
    {
        m_data = new Dictionary<int, MonsterDef>();
        m_path = "MonsterDef";
    }

    /// <summary>
    /// 初始化所有的monster
    /// </summary>
    public void InitAllMonsters()
    {
        monsterAutoDic = new Dictionary<int, MonsterInfo>();
        GlobalDef def = SingleInstance<GlobalDefManager>.Instance.GetDataByID(34);
        if (def == null) return;
        string[] mapIds = def.m_value.Split(',');
        foreach (var mapidStr in mapIds)
        {
            int mapId;
            int.TryParse(mapidStr, out mapId);
            // Entries that fail to parse also come out as 0 and are skipped.
            if (mapId == 0) continue;

            var mapdef = SingleInstance<MapDefManager>.instance.GetDataByID(mapId);
            if (mapdef != null)
            {
                var l = GetMonsterByMapId(mapId);
                foreach (var monsterInfo in l)
                {
                    // A monster ID found on several maps keeps the entry from the first map
                    // listed.
                    if (!monsterAutoDic.ContainsKey(monsterInfo.id))
                        monsterAutoDic.Add(monsterInfo.id, monsterInfo);
                }
            }
        }

        // Logs the first collected monster ID that has no definition and stops checking there.
        foreach (var valuePair in monsterAutoDic)
        {
            var monsterDef = SingleInstance<MonsterDefManager>.Instance.GetDataByID(valuePair.Key);
            if (monsterDef == null)
            {
                Debug.Log(valuePair.Key + "不存在");
                return;
            }
        }
    }

    public MonsterInfo GetMonsterInfoByMonsterID(int monsterId)
    {
        MonsterInfo info = null;
        if (monsterAutoDic.ContainsKey(monsterId))
        {
            return monsterAutoDic[monsterId];
        }
        return info;
    }

    public List<MonsterInfo> GetMonsterAutoHuntList()
    {
        int level = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;

        Dictionary<int, MonsterInfo> tempDic = new Dictionary<int, MonsterInfo>();
        foreach (var valuePair in monsterAutoDic)
        {
            var def = SingleInstance<MonsterDefManager>.Instance.GetDataByID(valuePair.Key);
            var mapDef = SingleInstance<MapDefManager>.instance.GetDataByID(valuePair.Value.mapId);
            // With character level 20 and scope 5, monster levels 16 to 24 qualify, and only the
            // first qualifying monster of each level is kept.
            if (level >= mapDef.m_limitlevel && def != null && def.m_level < level + monsterAutoScope
                                             && def.m_level + monsterAutoScope > level
                                             && def.m_autoPlay == 1 && !tempDic.ContainsKey(def.m_level))
            {
                tempDic.Add(def.m_level, valuePair.Value);
            }
        }

        // The list follows the dictionary's enumeration order.
        List<MonsterInfo> list = tempDic.Values.ToList();

        if (list.Count <= monsterAutoMacCount)
            return list;

        // Trims from the front, so with six entries the first two are removed and the last four
        // kept.
        list.RemoveRange(0, list.Count - monsterAutoMacCount);
        return list;
    }

    List<MonsterInfo> GetMonsterByMapId(int mapId)
    {
        XmlConfigMap map = new XmlConfigMap();
        map.LoadFile(mapId.ToString());

        List<MonsterInfo> ret = new List<MonsterInfo>();
        // A map with no monster config yields an empty list.
        List<MonsterInfo> list = map.Get<MonsterXmlConfig>()?.Data;
        if (list == null)
            return new List<MonsterInfo>();
        // Walking backwards reverses the config order, and each entry is tagged with its map ID
        // for the level-limit check in GetMonsterAutoHuntList.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            list[i].mapId = mapId;
            ret.Add(list[i]);
        }

        return ret;
    }

    public MonsterDef GetDataByID(int id)
    {
        if (!m_data.ContainsKey(id))
            return null;

        return m_data[id];
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();

        // Reads records until the stream ends; a duplicate key makes Add throw.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            MonsterDef info = new MonsterDef();

            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
