/*
 * Keeps the main character's skill state and auto-fight options. MainCharacterSkillManager holds
 * learned skills as SkillGroup objects keyed by skill ID, the hotkey bar as a list of those
 * groups, and equipped-skill info. Server messages rebuild these, and request methods send learn,
 * equip and hotkey changes over TCP. CreateBySkillLearn must run before SetHotKeySkills for the
 * bar to share the learned groups; otherwise SetHotKeySkills adds level 1 groups for missing
 * skills. FightSettings is filled from PlayerPrefs keys that include the character's ID, so each
 * role keeps its own options.
 */
using System;
using UnityEngine;
using Util;
using System.Collections.Generic;
using Util.SingleInstance;
using ProtoMessage;
using Util.Network;
using LitJson;

namespace Game
{
    /// <summary>
    /// Holds the auto-fight options that LoadFightSetting fills; skillForbiddenList holds skill IDs
    /// read from a JSON array.
    /// </summary>
    public class FightSettings
    {
        public float fightRange;
        public float usepill;
        public int autopills_reload;
        public int autoPickUpItem;
        public List<int> skillForbiddenList = new List<int>();
    }
    public class MainCharacterSkillManager : BaseManager<MainCharacterSkillManager>
    {
        private List<EquipSkillInfo> listEquipSkillInfo;
        private FightSettings curFightSetting;
       
        private Dictionary<int, SkillGroup> m_haveSkillDic = new Dictionary<int, SkillGroup>();
        private List<SkillGroup> m_setSkill = new List<SkillGroup>();
        private ReqFightSetMessage reqFightSetting;
        ReqEquipSkillMessage reqEquipSkill;
        List<int> sKillIDs = new List<int>();

        public MainCharacterSkillManager()
        {
            // Marks this manager for release when the game resets.
            this.FreeType = ManagerFreeType.NeedFreeOnResetGame;

            this.listEquipSkillInfo = new List<EquipSkillInfo>();
            this.reqFightSetting = new ReqFightSetMessage();
            // One request object of each kind is kept and refilled for every send; equipSkill is
            // allocated once here and reused by RequestEquipSkill.
            this.reqEquipSkill = new ReqEquipSkillMessage();
            this.curFightSetting = new FightSettings();

            this.reqEquipSkill.equipSkill = new EquipSkillInfo();
        }

        public void InitSkillLock()
        {
            var data = SingleInstance<SkillDefManager>.instance.data;
            foreach (var v in data.Values)
            {
            }
        }

        public void RequestInitFightSetting()
        {


        }

        /// <summary>
        /// Sends nothing when the item ID is not in the bag; otherwise fills the shared request
        /// with the item ID, the item's config ID as model ID, and the target position.
        /// </summary>
        public void RequestEquipSkill(int pos, long itemId)
        {
            Item curClickItem = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, itemId);
            if (curClickItem == null)
            {
                return;
            }

            this.reqEquipSkill.equipType = 1;//0-脱下 1-装上
            this.reqEquipSkill.equipSkill.itemSkillId = itemId;
            this.reqEquipSkill.equipSkill.itemModelid = curClickItem.configID;
            this.reqEquipSkill.equipSkill.position = pos;
            TCPConnection.Instance.Send(MID.ReqEquipSkill, reqEquipSkill);
        }

        public void ReceiveFightSetting(ResFightSetMessage msg)
        {
        }

        /// <summary>
        /// Copies the entries into the manager's own list, which keeps its identity, so lists
        /// returned earlier by GetEquipSkillList see the update.
        /// </summary>
        public void ReceiveSkillEquip(List<EquipSkillInfo> infoList)
        {
            this.listEquipSkillInfo.Clear();
            foreach (var v in infoList)
            {
                this.listEquipSkillInfo.Add(v);
            }
        }

        /// <summary>
        /// Rebuilds the learned-skill map from scratch, and a repeated skill ID keeps its first
        /// entry. The hotkey bar is not touched and keeps its old group objects.
        /// </summary>
        public void CreateBySkillLearn(ResLearnSkillMessage msg)
        {
            m_haveSkillDic.Clear();

            for (int i = 0; i < msg.skillInfo.Count; i++)
            {
                if (!m_haveSkillDic.ContainsKey(msg.skillInfo[i].skillID))
                {
                    //创建技能组
                    SkillDef data = SingleInstance<SkillDefManager>.instance.GetDataByID(msg.skillInfo[i].skillID, msg.skillInfo[i].level);
                    // The level falls back in order: the requested level, then one below, then
                    // level 1. Example: skill 101 sent at level 5, with no level 5 or level 4
                    // definition, ends up with its level 1 definition.
                    if (data == null)
                    {
                        Debug.Log(String.Format("技能越级，SkillId为{0}的技能没有{1}级",msg.skillInfo[i].skillID, msg.skillInfo[i].level));
                        data = SingleInstance<SkillDefManager>.instance.GetDataByID(msg.skillInfo[i].skillID, msg.skillInfo[i].level-1);
                    }
                    if (data == null)
                    {
                        data =  SingleInstance<SkillDefManager>.instance.GetDataByID(msg.skillInfo[i].skillID, 1);
                    }
                    m_haveSkillDic.Add(msg.skillInfo[i].skillID, new SkillGroup(data));
                }
            }
        }

        /// <summary>
        /// Rebuilds the bar in message order and skips 0 values, so empty slots collapse and the
        /// hotkey key field is ignored. Example: values 101, 0, 102 give a two-entry bar where slot
        /// 1 is skill 102.
        /// </summary>
        public void SetHotKeySkills(ResPlayerHotkeyOneMessage msg)
        {
            m_setSkill.Clear();
            for (int i = 0; i < msg.hotKey.Count; i++)
            {
                int skillId = msg.hotKey[i].value;
                if (skillId == 0)
                {
                    continue;
                }
                if (m_haveSkillDic.ContainsKey(skillId))
                {
                    m_setSkill.Add(m_haveSkillDic[skillId]);
                
                }
                else
                {
                    // A hotkey skill not yet learned gets a level 1 group, which is added to the
                    // map so later lookups find it.
                    m_haveSkillDic.Add(skillId, new SkillGroup(SingleInstance<SkillDefManager>.instance.GetDataByID(skillId, 1)));
                    m_setSkill.Add(m_haveSkillDic[skillId]);
                    Debug.Log(String.Format("HotKeyId = {0},但是没有学过该技能", skillId));
                }
            }
        }
        
        /// <summary>
        /// Sends the bar as hotkeys numbered by list position, each carrying its group's first
        /// skill ID.
        /// </summary>
        public void RequestSkillListSwap(List<SkillGroup> setSkillNoSave)
        {
            ReqPlayerHotkeyMessage hotkeysMessage = new ReqPlayerHotkeyMessage();
            for (int i = 0; i < setSkillNoSave.Count; i++)
            {
                HotKey hKey = new HotKey();
                hKey.key = i;
                hKey.value = setSkillNoSave[i].GetSkill(0).Info.m_skillId;
                hotkeysMessage.hotKey.Add(hKey);
            }
            TCPConnection.instance.Send(hotkeysMessage.msgID, hotkeysMessage);
        }

        public override void Init()
        {
            // Replaces the map with a new empty one; references returned earlier by GetSkillDic
            // keep the old map.
            m_haveSkillDic = new Dictionary<int, SkillGroup>();
        }
        public override void Dispose()
        { 
        }

        public override void Free()
        {
        }

        /// <summary>
        /// Returns the live map, not a copy, so changes made by callers alter the manager's state.
        /// </summary>
        public  Dictionary<int, SkillGroup> GetSkillDic()
        {
            return this.m_haveSkillDic;
        }

        public List<SkillGroup>  GetSkillSetList()
        {
            return this.m_setSkill;
        }

        public List<EquipSkillInfo> GetEquipSkillList()
        {
            return this.listEquipSkillInfo;
        }

        /// <summary>
        /// The fallback instance is not stored, so changes made to it are lost.
        /// </summary>
        public FightSettings GetFightSetting()
        {
            if (this.curFightSetting == null)
            {
                return new FightSettings();
            }
            return this.curFightSetting;
        }

        public SkillGroup FindHaveSkill(int skillID)
        {
            SkillGroup skillGroup = null;
            m_haveSkillDic.TryGetValue(skillID, out skillGroup);
            return skillGroup;
        }


        public SkillGroup GetSkillBySlot(int skillIndex)
        {
            if (m_setSkill == null)
            {
                Util.DebugTools.DebugHelper.LogError("ResPlayerHotkeyOneMessage 消息没收到", Util.DebugTools.DebugTypeEnum.Base);
            }
            // Out-of-range slots return null, including every slot before any hotkeys have been
            // set.
            if (skillIndex < 0 || skillIndex >= m_setSkill.Count)
            {
                return null;
            }
            return m_setSkill[skillIndex];  
        }

        public void SkillCoolingUpdate(ResSkillCoolingMessage msg)
        {

        }
        //锁住某个技能
        public void LockSkill(int skillId,bool state)
        {
            // Works on the bar only, and stops at the first slot whose first skill has the ID.
            for (int i = 0; i < m_setSkill.Count; i++)
            {
                if (m_setSkill[i] == null)
                {
                    continue;
                }
                var skill = m_setSkill[i].GetSkill(0);
                if (skill!=null && skill.Info.m_skillId == skillId)
                {
                    skill.SetLock(state);
                    break;
                }
            }
        }

        /// <summary>
        /// Like LockSkill, this changes only the first matching bar slot.
        /// </summary>
        public void SkillCastCD( int skillId,long endTime)
        {
            for (int i = 0; i < m_setSkill.Count; i++)
            {
                if (m_setSkill[i] == null)
                {
                    continue;
                }
                var skill = m_setSkill[i].GetSkill(0);
                if (skill != null && skill.Info.m_skillId == skillId)
                {
                    skill.SetEndTime(endTime);
                    break;
                }
            }
        }

        public void RequestSkillUpLevel(SkillInfo skillInfo,int type)
        {
            ReqLearnSkillUpLevelMessage msg = new ReqLearnSkillUpLevelMessage();
            msg.skillInfo = skillInfo;
            msg.type = type;
            Util.SingleInstance.SingleInstance<TCPConnection>.Instance.Send(MID.ReqLearnSkillUpLevel, msg);
        }

        /// <summary>
        /// Applies only when personId is the main character's. Each upgraded skill gets a new group
        /// at the new level in the map, and each bar slot holding that skill gets another new
        /// group, so the bar and the map no longer share the object.
        /// </summary>
        public void ReceiveSkillUpLevel(long personId, List<SkillInfo> skillInfos)
        {
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == personId)
            {
                foreach (var v in skillInfos)
                {
                    if (!m_haveSkillDic.ContainsKey(v.skillID))
                    {
                        m_haveSkillDic.Add(v.skillID, new SkillGroup(SingleInstance<SkillDefManager>.instance.GetDataByID(v.skillID, v.level)));
                    }
                    else
                    {
                        m_haveSkillDic[v.skillID] = new SkillGroup(SingleInstance<SkillDefManager>.instance.GetDataByID(v.skillID, v.level));
                    }
                    //更新快捷栏
                    for (int i = 0; i < m_setSkill.Count; i++)
                    {
                        if (m_setSkill[i].GetSkill(0).Info.m_skillId == v.skillID)
                        {
                            m_setSkill[i] = new SkillGroup(SingleInstance<SkillDefManager>.instance.GetDataByID(v.skillID, v.level));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys are formatted with the character's ID, e.g. Role_42_FightSetting_FightRange.
        /// Defaults are 0.5 for both ranges, 0 for pill reload and ALL for pickup. The forbidden
        /// list is replaced by the parsed JSON, or cleared when nothing is stored.
        /// </summary>
        public void LoadFightSetting()
        {
            this.curFightSetting.usepill = PlayerPrefs.GetFloat(string.Format("Role_{0}_FightSetting_PillRange", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id), 0.5f);
            this.curFightSetting.fightRange = PlayerPrefs.GetFloat(string.Format("Role_{0}_FightSetting_FightRange", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id), 0.5f);
            this.curFightSetting.autopills_reload = PlayerPrefs.GetInt(string.Format("Role_{0}_FightSetting_AutoPillReload", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id), 0);
            this.curFightSetting.autoPickUpItem = PlayerPrefs.GetInt(string.Format("Role_{0}_FightSetting_AutoPick", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id), (int)PickUpItemType.ALL);
            string skillcasts = PlayerPrefs.GetString(string.Format("Role_{0}_FightSetting_AutoSkillCast", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id), string.Empty);
            if (!string.IsNullOrEmpty(skillcasts))
            {
                this.curFightSetting.skillForbiddenList = JsonMapper.ToObject<List<int>>(skillcasts);
            }
            else
            {
                this.curFightSetting.skillForbiddenList.Clear();
            }
        }

        /// <summary>
        /// Unlocks every bar skill and sets its cooldown end to the current Unix time in
        /// milliseconds.
        /// </summary>
        public void RecoverAllCooling()
        {
            foreach(var v in m_setSkill)
            {
                Skill sk = v.GetSkill(0);
                if (sk == null)
                {
                    continue;
                }
                sk.SetLock(false);
                sk.SetEndTime(TimeHelper.UnixTimeMSec());
            }
        }

        /// <summary>
        /// Returns the dictionary key, not the skill ID, of the first FaBao entry in the data's
        /// enumeration order whose skill ID matches; returns 0 when none matches.
        /// </summary>
        public int GetFirstFaBaoID(int skillid)
        {
            var data = SingleInstance<SkillDefManager>.instance.data;
            foreach(var v in data)
            {
                if (v.Value.m_skill_user == (int)AttackType.FaBao && v.Value.m_skillId == skillid)
                {
                    return v.Key;
                }
            }
            return 0;
        }

        /// <summary>
        /// Adds to the sKillIDs field, which is never cleared, skipping IDs already present, and
        /// returns that same list instance each time.
        /// </summary>
        public List<int> GetFaBaoSkillIDs()
        {
            var data = SingleInstance<SkillDefManager>.instance.data;
            foreach (var v in data)
            {
                if (v.Value.m_skill_user == (int)AttackType.FaBao && !sKillIDs.Contains(v.Value.m_skillId))
                {
                    sKillIDs.Add(v.Value.m_skillId);
                }
            }
            return sKillIDs;
        }

        /// <summary>
        /// Builds a new list of every FaBao entry's key on each call.
        /// </summary>
        public List<int> GetFaBaoIDs()
        {
            var data = SingleInstance<SkillDefManager>.instance.data;
            List<int> ids = new List<int>();
            foreach (var v in data)
            {
                if (v.Value.m_skill_user == (int)AttackType.FaBao)
                {
                    ids.Add(v.Key);
                }
            }
            return ids;
        }

        /// <summary>
        /// These writes use the same key formats as LoadFightSetting and do not call
        /// PlayerPrefs.Save.
        /// </summary>
        public void SaveAutoPillRange(float range)
        {
            string key = string.Format("Role_{0}_FightSetting_PillRange", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id);
            PlayerPrefs.SetFloat(key, range);
        }
        public void SaveAutoFightRange(float range)
        {
            string key = string.Format("Role_{0}_FightSetting_FightRange", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id);
            PlayerPrefs.SetFloat(key, range);
        }
        public void SaveAutoPickItem(int state)
        {
            string key = string.Format("Role_{0}_FightSetting_AutoPick", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id);
            PlayerPrefs.SetInt(key, state);

        }
        public void SaveAutoPillReload(int state)
        {
            string key = string.Format("Role_{0}_FightSetting_AutoPillReload", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id);
            PlayerPrefs.SetInt(key, state);
        }
        /// <summary>
        /// Stores the list as a JSON array that LoadFightSetting parses back into
        /// skillForbiddenList.
        /// </summary>
        public void SaveAutoSkillCast(List<int> list)
        {
            string key = string.Format("Role_{0}_FightSetting_AutoSkillCast", MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id);
            string json = LitJson.JsonMapper.ToJson(list);
            PlayerPrefs.SetString(key, json);
        }
        /// <summary>
        /// Returns early, without calling AddData, while the skill function is locked at the
        /// character's level.
        /// </summary>
        public void CheckSkillRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.JiNeng, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            foreach(var v in m_haveSkillDic)
            {
                Skill sk = v.Value.GetSkill(0);
                if (sk != null)
                {
                    // A skill qualifies when three conditions hold: the next level's definition
                    // exists, the character meets its level requirement, and the cost passes
                    // GameDefine.CheckCost. Example: a level 3 skill 101 whose level 4 needs level
                    // 20 gets the red point Skill_Item_101 for a level 25 character who can pay.
                    SkillDef skUpLevelDef = SingleInstance<SkillDefManager>.Instance.GetDataByID(sk.Info.m_skillId, sk.Info.m_level + 1);
                    if (skUpLevelDef != null)
                    {
                        if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= skUpLevelDef.m_needLevel && GameDefine.CheckCost(skUpLevelDef.m_needMoney))
                        {
                            reds.Add(new RedPointsDataManager.Red(RedType.Skill, "Skill_Item_"+v.Key));
                        }
                    }
                }
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Skill, reds);
        }
    }

    
}
