/*
 * Holds one NPC's id, placement and map flag, and reads its display name lazily from the
 * NpcDefManager singleton.
 */
using UnityEngine;

public class NpcInfo
{
    public NpcInfo()
    {
        this.id = 0;
        this.position = Vector3.zero;
    }

    public int id;

    /// <summary>
    /// The constructor does not set rotation or disableOnMap, so they start at 0 and false.
    /// </summary>
    public float rotation;

    public Vector3 position;

    public bool disableOnMap;

    private string npcName = null;
    public string NpcName
    {
        get
        {
            // The name is cached after the first lookup that succeeds; while no definition is
            // found, null is returned and the lookup runs again on the next read.
            if (string.IsNullOrEmpty(npcName))
            {
                var npc = Util.SingleInstance.SingleInstance<NpcDefManager>.instance.GetDataByID(id);
                if (npc != null)
                {
                    npcName = npc.m_name;

                    return npc.m_name;
                }
            }

            return npcName;
        }
    }
}
