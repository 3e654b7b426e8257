/*
 * Character info for a collectible, filled from a MapObject message. The message's modelID becomes
 * the config ID used to fetch the CollectDef. Mesh name, name and duration are then read from that
 * definition, and the size is fixed at 1. SetInfoByMessage must run before any of these getters,
 * or they have no definition to read.
 */
using UnityEngine;
using Util.SingleInstance;

namespace Game
{
    class CollectInfo : CharacterBaseInfo
    {
        private CollectDef m_def;
        public CollectInfo()
           : base()
        {
        }

        public void SetInfoByMessage(ProtoMessage.MapObject message)
        {
            ConfigID = message.modelID;

            m_def = CollectDefManager.instance.GetDataByID(ConfigID);
            id = message.id;
        }

        public override string MeshName
        {
            get
            {
                return m_def.m_meshName;
            }
        }

        public override string Name
        {
            get
            {
                return m_def.m_name;
            }
        }

        public float duration
        {
            get
            {
                return m_def.m_duration;
            }
        }

        public override float Size
        {
            get
            {
                return 1.0f;
            }
        }
    }
}
