/*
 * Holds one character slot shown at login. ChangeInfoByMessage copies a server PlayerBase into it,
 * casting the raw sex and job numbers to enums, and marks the slot as created. The mesh references
 * select the model for each sex. LoginCharacterEquipment pairs an equipment part with an item id.
 */
using UnityEngine;
using ProtoMessage;

namespace Game
{
    public class LoginCharacterInfo
    {
        public bool m_create;
        public string m_name;
        public Sex_Type m_sex = Sex_Type.Man;
        public Career_Type m_career;
        public int m_level;
        public long m_ID;
        public long m_createTime;

        public GameObject m_manMesh;
        public GameObject m_womanMesh;

        public void ChangeInfoByMessage(PlayerBase player)
        {
            m_create = true;
            m_name = player.name;
            m_level = player.level;
            m_ID = player.id;
            m_sex = (Sex_Type)player.sex;
            m_career = (Career_Type)player.job;
            m_createTime = player.createTime;
        }
    }

    public class LoginCharacterEquipment
    {
        public EquipPart m_part;
        public int m_itemID;
    }
}
