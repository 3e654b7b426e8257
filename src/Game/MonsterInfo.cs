/*
 * MonsterInfo holds one monster's state. SetInfoByMessage copies ids, HP, speed, team, flags,
 * level, max HP and buffs from a MapObject and looks up the MonsterDef config by model id. Name,
 * mesh, icon, size and boss status are read from that config, and HP changes refresh the owning
 * character's HUD.
 */
using ProtoMessage;
using Util.SingleInstance;

namespace Game
{
    public class MonsterInfo : CharacterBaseInfo
    {
        /// <summary>
        /// Config record that most display properties read directly; it stays unset until
        /// SetInfoByMessage or SetDefault assigns it, or Size loads it.
        /// </summary>
        public MonsterDef m_baseInfo;
        #region implement interface

        public override int MaxHP
        {
            get;set;
        }

        public override string Name
        {
            get
            {
                return m_baseInfo.m_name;
            }
            // The setter discards values, so Name always comes from the config.
            set{ }
        }

        public override int UseTips
        {
            get
            {
                return m_baseInfo.m_usetips;
            }
            // Also discards values; UseTips always comes from the config.
            set { }
        }
        public override string MeshName
        {
            get
            {
                return m_baseInfo.m_meshName;
            }
        }

        public override string MonsterIconName
        {
            get
            {
                return m_baseInfo.m_bossicon;
            }
        }

        #endregion

        public override float Size
        {
            get
            {
                // Loads the config by ConfigID on demand if it has not been set yet.
                if (m_baseInfo == null)
                    m_baseInfo = SingleInstance<MonsterDefManager>.instance.GetDataByID(ConfigID);
                return m_baseInfo.m_size;
            }
        }

        public bool isBoss
        {
            get
            {
                // Boss status is read from the config type compared against MonsterType.Boss.
                return m_baseInfo.m_type == (int)MonsterType.Boss;
            }
        }

        public int Level
        {
            get;
            set;
        }

        public int TeamID
        {
            get;
            // Set only from the message's teamState in SetInfoByMessage.
            private set;
        }

        public void SetInfoByMessage(MapObject message)
        {
            ID = message.id;
            ConfigID = message.modelID;
            var defaultConfig = SingleInstance<MonsterDefManager>.instance.GetDataByID(ConfigID);
            // When no config is found, the miss is logged and m_baseInfo keeps whatever it held
            // before.
            if (defaultConfig == null)
            {
                UnityEngine.Debug.Log(string.Format("not find Monster config ID {0}", ConfigID));
            }
            else
            {
                m_baseInfo = defaultConfig;
            }
            HP = message.person.hp;
            Speed = message.person.speed;
            TeamID = message.person.teamState;
            FlagState = new CharacterStateFlag(message.person.fight_state);
            Level = message.person.level;
            MaxHP = message.person.maxHp;
            // A duplicate buff id in the message keeps the first entry and logs the repeat;
            // existing buffs are not cleared here.
            foreach (var item in message.person.buffInfo)
            {
                if (!Buffs.ContainsKey(item.buffId))
                {
                    Buffs.Add(item.buffId, item);
                }
                else
                {
                    UnityEngine.Debug.Log(string.Format("buffId = {0}有重复", item.buffId));
                }
            }
        }
        
        public void SetDefault(MonsterDef def)
        {
            // Assigns the config directly, without a message.
            m_baseInfo = def;
        }

        protected override void ChangeAttribute(AttributeChanged info)
        {
            // The base class applies the change first; only HP then refreshes the HUD, with
            // NoChange keeping its current display mode.
            base.ChangeAttribute(info);
            switch ((Property_Type)info.type)
            {
                case Property_Type.Hp:
                    m_character.PlayHUD(HUDShowMode.NoChange);
                    break;
                case Property_Type.FightState:
                    break;
                default:
                    break;
            }
        }
    }
}
