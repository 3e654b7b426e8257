/*
 * Gathers what a map holds for later lookup: boss monsters, portals, and NPC names with positions.
 * The add methods are called as entities appear, and Clear empties all three lists together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util.SingleInstance;
using Game;

public class MapCollector : SingleInstance<MapCollector>
{
    public struct NpcMapInfo
    {
        public string m_name;
        public Vector3 m_pos;
    }
    public List<Portal> m_portalList = new List<Portal>();
    public List<Monster> m_monsterList = new List<Monster>();
    public List<NpcMapInfo> m_npcList = new List<NpcMapInfo>();

    public MapCollector()
    {

    }

    public void AddBoss(Game.Monster monster)
    {
        // Non-boss monsters are ignored, so m_monsterList holds only bosses; the same boss added
        // twice is stored twice.
        if (monster.m_info.isBoss)
        {
            m_monsterList.Add(monster);
        }
    }

    public void RemoveBoss(Game.Monster monster)
    {
        if (monster.m_info.isBoss && m_monsterList.Contains(monster))
        {
            m_monsterList.Remove(monster);
        }
    }

    public void AddNpc(NpcInfo npc)
    {
        NpcMapInfo info = new NpcMapInfo();
        // NPCs with no definition are skipped; the stored entry copies only the definition's name
        // and the NPC's position.
        NpcDef def = NpcDefManager.instance.GetDataByID(npc.id);
        if (def == null)
        {
            return;
        }
        info.m_name = def.m_name;
        info.m_pos = npc.position;
        m_npcList.Add(info);
    }

    public void AddPortal(Portal portal)
    {
        m_portalList.Add(portal);
    }

    public void Clear()
    {
        m_npcList.Clear();
        m_monsterList.Clear();
        m_portalList.Clear();
    }
}
