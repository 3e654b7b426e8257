/*
 * Holds character data for an NPC. A config id, taken from a server message or given directly,
 * selects an NpcDef row, and most properties read straight from that row. The message path also
 * keeps the server id and a limit time, which LimitTime attribute changes update and forward to a
 * HUD that the NPC registers.
 */
using UnityEngine;

using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using Util;

using Util.SingleInstance;
namespace Game
{
    class NpcInfo : CharacterBaseInfo
    {

        /// <summary>
        /// Null when the config id has no def; Size alone looks it up again on demand.
        /// </summary>
        private NpcDef m_def = null;

        private int m_limitTime;

        private HUDNPC mHud;

        public NpcInfo(){

        }

        /// <summary>
        /// Also records the server object id and limit time; a missing def is only logged, using
        /// the server id.
        /// </summary>
        public void SetInfoByMessage(ProtoMessage.MapObject message)
        {
            this.ConfigID = message.modelID;
            m_def = SingleInstance<NpcDefManager>.instance.GetDataByID(ConfigID);
            if (null == m_def)
            {
                Debug.Log(string.Format("未找到Id = {0}的NPC", message.id));
            }
            id = message.id;
            m_limitTime = message.person.limitTime;

        }

        public void SetInfoByConfig(int configid)
        {
            this.ConfigID = configid;
            m_def = SingleInstance<NpcDefManager>.instance.GetDataByID(ConfigID);
        }
        public void SetHud(HUDNPC hud)
        {
            mHud = hud;
        }
        /// <summary>
        /// Beyond the base handling, only LimitTime changes are acted on: the value is stored and
        /// shown on the HUD when one was registered through SetHud.
        /// </summary>
        protected override void ChangeAttribute(ProtoMessage.AttributeChanged info)
        {
            base.ChangeAttribute(info);

            Property_Type type = (Property_Type)info.type;
            switch (type)
            {
                case Property_Type.LimitTime:
                    m_limitTime = (int)info.value1;
                    if (mHud != null)
                        mHud.SetMoZu((int)info.value1);
                    break;
            }
        }
        public override string MeshName
        {
            get
            {
                return this.m_def.m_mesh;
            }
        }

        /// <summary>
        /// The setter is empty, so the name always comes from the NpcDef.
        /// </summary>
        public override string Name
        {
            get
            {
                return this.m_def.m_name;
            }
            set { }
        }
        public int Type
        {
            get
            {
                return m_def.m_type;
            }
        }
        /// <summary>
        /// Resolves the def's base-talk language id to text.
        /// </summary>
        public string TalkString
        {
            get
            {
                return Helper.GetLanguage(m_def.m_basetalk);
            }
        }
        public string FunctionString
        {
            get
            {
                return m_def.m_function;
            }
        }

        public string FunctionCondition
        {
            get
            {
                return m_def.m_funtion_condition;
            }
        }
        public int LimitTime
        {
            get{
                return m_limitTime;
            }
        }
        /// <summary>
        /// Resolves the def from ConfigID if it is still null before reading the size.
        /// </summary>
        public override float Size
        {
            get
            {
                if (null == m_def)
                {
                    m_def = SingleInstance<NpcDefManager>.instance.GetDataByID(ConfigID);
                }
                return this.m_def.m_size;
            }
        }
    }
}
