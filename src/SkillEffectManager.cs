/*
 * Loads every SkillEffectInfo from the EffectConfig asset into a dictionary keyed by m_name.
 * Whenever the talent list updates, it zeroes and then re-adds the talent bonuses kept in each
 * skill's additive values.
 */
using UnityEngine;
using Util.SingleInstance;
using System.Collections.Generic;
using Util.Resources;

/// <summary>
/// Asset type holding the configured effect infos as one list.
/// </summary>
internal class SkillEffectConfigDatas : ScriptableObject
{
    public List<SkillEffectInfo> m_data = new List<SkillEffectInfo>();
}
public class SkillEffectManager : SingleInstance<SkillEffectManager>
{
    const string PATH = "Assets/Res/EffectConfig/EffectConfig.asset";
    public Dictionary<string, SkillEffectInfo> m_data = new Dictionary<string, SkillEffectInfo>();

    public void LoadByGame()
    {
        // m_data fills only when the load callback runs; Find returns null for every name until
        // then. Each m_name in the asset must be unique, because Dictionary.Add throws on a
        // repeated key.
        SingleInstance<ResourceManager>.instance.LoadAsset<SkillEffectConfigDatas>("EffectConfig",
         "asset",
          (asset) =>
          {
              if (asset != null)
              {
                  foreach (SkillEffectInfo item in asset.m_data)
                  {
                      m_data.Add(item.m_name, item);
                  }
              }
          },true);

        // Talent bonuses are recomputed whenever the talent list update event fires.
        Game.GameEventManager.instance.AddEvent(Game.GameEventEnum.Talent_List_Update,OnSkillTalentChanged);
    }

    /// <summary>
    /// Returns null for names that are not loaded.
    /// </summary>
    public SkillEffectInfo Find(string name)
    {
        if (m_data.ContainsKey(name))
        {
            return m_data[name];
        }

        return null;
    }

    /// <summary>
    /// Rebuilds bonuses from scratch. First the four additive fields of every loaded info are
    /// zeroed. Then each talent's additions are summed into the skill that each addition names:
    /// type 1 to preSkillTime, 2 to strikeRange, 3 to moveDist and 4 to castDist. Example: two
    /// talents each adding 0.5 castDist to the same skill leave that skill's castDist at 1.0.
    /// </summary>
    void OnSkillTalentChanged()
    {
        Dictionary<int, Game.SkillTalentItem> talentDic = Game.SkillTalentInfoManager.instance.GetTalentDictionary();

        foreach (SkillEffectInfo info in m_data.Values)
        {
            info.additive.preSkillTime = 0;
            info.additive.strikeRange = 0;
            info.additive.moveDist = 0;
            info.additive.castDist = 0;
        }
        
        foreach (var item in talentDic)
        {
            SkilltalentDef def = SkilltalentDefManager.instance.GetDataByID(item.Value.talentId);
            if (def == null)
            {
                Debug.Log(string.Format("未找到id = {0}的天赋配置", item.Value.talentId));
                // A talent without a config is logged and skipped, and the remaining talents are
                // still applied.
                continue;
            }
            foreach (SkillTalentAddition info in def.TalentAddtionList)
            {
                SkillDef skill = SkillDefManager.instance.GetDataByID(info.skillId);
                switch (info.type)
                {
                    case 1:
                        skill.skillEffectInfo.additive.preSkillTime += info.effect;
                        break;
                    case 2:
                        skill.skillEffectInfo.additive.strikeRange += info.effect;
                        break;
                    case 3:
                        skill.skillEffectInfo.additive.moveDist += info.effect;
                        break;
                    case 4:
                        skill.skillEffectInfo.additive.castDist += info.effect;
                        break;
                    // Addition types outside 1 to 4 change nothing.
                    default:
                        break;
                }
            }
        }
    }
}
