/*
 * Tracks which of four skill slots the main character has unlocked and announces them. On enable,
 * CheckSkill reads the Function_openDef entries for the character's job and sex. For each index it
 * raises SkillOpen with whether the current level reaches that entry's unlock level, and it
 * records reached skill ids. MainCharacterLevelUp finds newly reached skills and, after a short
 * tween, opens the tips panel for the last one and marks the rest through FlyOver. If the tips
 * panel is already up, it marks them all through FlyOver.
 */
using DG.Tweening;
using Game;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class SkillFunctionOpen : MonoBehaviour
{
    /// <summary>
    /// The four slot images, in order, found by name.
    /// </summary>
    private List<GameObject> skills;
    private Tweener playC;
    private int level;
    private int oldLevel;
    /// <summary>
    /// Skill ids already announced; level-ups skip any id in it.
    /// </summary>
    private List<int> openIDs = new List<int>();
    private void Awake()
    {
        skills = new List<GameObject>();
        skills.Add(UITools.RecursionSearch(transform, "Image_Skill_1").gameObject);
        skills.Add(UITools.RecursionSearch(transform, "Image_Skill_2").gameObject);
        skills.Add(UITools.RecursionSearch(transform, "Image_Skill_3").gameObject);
        skills.Add(UITools.RecursionSearch(transform, "Image_Skill_4").gameObject);
    }

    private void OnEnable()
    {
        CheckSkill();

    }

    private void OnDestroy()
    {

    }

    private void Start()
    {
    }
    
    private void CheckSkill()
    {
        level = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
        
        var defs = GetSkillIDList();
        // The event index is the position in the filtered definition list, so the table order of
        // matching entries decides which slot each one maps to.
        for (int i = 0; i < defs.Count; i++)
        {
            var def = defs[i];

            if (def != null)
            {
                GameEventManager.Instance.OnEvent(GameEventEnum.SkillOpen ,i,level >= def.m_unLockLevel);
                if (level >= def.m_unLockLevel)
                {
                   openIDs.Add(def.m_skillID);
                }
            }
            else
            {
                GameEventManager.Instance.OnEvent(GameEventEnum.SkillOpen, i, true);
                openIDs.Add(def.m_skillID);
            }
        }
    }
    /// <summary>
    /// Collects definitions whose m_job and m_sex equal the character's career and sex, in the
    /// table's enumeration order.
    /// </summary>
    private List<Function_openDef> GetSkillIDList()
    {
        var mInfo = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        var data = Util.SingleInstance.SingleInstance<Function_openDefManager>.Instance.data;
        var defs = new List<Function_openDef>();
        foreach (var item in data)
        {
            if (item.Value.m_job == (int) mInfo.m_career && item.Value.m_sex == (int) mInfo.m_sex)
            {
                defs.Add(item.Value);
            }
        }
        return defs;
    }
    /// <summary>
    /// Returns the first definition with the given skill id, or null.
    /// </summary>
    private Function_openDef GetFunctionDef(int skillId)
    {
        var data = Util.SingleInstance.SingleInstance<Function_openDefManager>.Instance.data;
        foreach (var item in data)
        {
            if (item.Value.m_skillID == skillId)
            {
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Slots are 1-based here, so idx 0 asks for slot 1; returns the first skill's id, or -1 when
    /// the slot is null or empty.
    /// </summary>
    private int GetSkillID(int idx)
    {
        var group = BaseManager<MainCharacterSkillManager>.Instance.GetSkillBySlot(idx+1);
        if (group == null)
        {
            return -1;
        }
        return group.Length > 0 ? group[0].m_skillId : -1;
    }
    
    private void MainCharacterLevelUp()
    {
        level = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
        var defs = GetSkillIDList();
        var list = new List<Function_openDef>();
        foreach (var def in defs)
        {
            // Only skills that the new level reaches and that were not announced before are queued
            // and marked, so each is announced at most once.
            if (level >= def.m_unLockLevel && !openIDs.Contains(def.m_skillID))
            {
                list.Add(def);
                openIDs.Add(def.m_skillID);
            }
        }
        if (list.Count == 0)
        {
            return;
        }

        // A pending announcement tween is killed, so its list is dropped in favour of the new one.
        if (playC != null)
        {
            playC.Kill();
        }
        playC = PlayTween(list);
    }
    private Tweener PlayTween(List<Function_openDef> list)
    {
        // The tween moves i from 1 to 0 over 0.2 s, ignoring timescale; the work runs in OnUpdate
        // once i reaches exactly 0, which the final update sets.
        float time = 0.2f;
        float i = 1f;
        float endvalue = 0f;
        playC = DOTween.To(()=> i, x => i = x, endvalue , time)
            .OnUpdate(() =>
            {
                if (i == 0f && list.Count > 0)
                {
                    if (!UIManager.Instance.IsShowPanel("ui_function_open_tips"))
                    {
                        GameEventManager.Instance.OnEvent(GameEventEnum.MainUI_Recover);
                        UIManager.Instance.ShowUI("ui_function_open_tips", list[list.Count - 1]);
                        if (list.Count > 1)
                        {
                            for (int idx = 0; idx < list.Count - 1; idx++)
                            {
                                FlyOver((FunctionFly.PointType)list[idx].m_pointType);
                            }
                        }
                    }
                    else
                    {
                        for (int idx = 0; idx < list.Count; idx++)
                        {
                            FlyOver((FunctionFly.PointType)list[idx].m_pointType);
                        }
                    }
                }
            }).SetUpdate(true);
        return playC;
    }
    /// <summary>
    /// Does the same work as the tween's update callback, after a 0.2 s wait, as a coroutine.
    /// </summary>
    private IEnumerator Play(List<Function_openDef> list)
    {
        yield return new WaitForSeconds(0.2f);
        
        if (list.Count > 0)
        {
            if (!UIManager.Instance.IsShowPanel("ui_function_open_tips"))
            {
                GameEventManager.Instance.OnEvent( GameEventEnum.MainUI_Recover);
                UIManager.Instance.ShowUI("ui_function_open_tips", list[list.Count - 1]);
                if (list.Count > 1)
                {
                    for (int i = 0; i < list.Count - 1; i++)
                    {
                        FlyOver((FunctionFly.PointType)list[i].m_pointType);
                    }
                }
            }
            else
            {
                for (int i = 0; i < list.Count; i++)
                {
                    FlyOver((FunctionFly.PointType)list[i].m_pointType);
                }
            }
        }
    }

    private void FlyOver(FunctionFly.PointType type)
    {
        // Takes the last character of the enum name as a 1-based slot, e.g. Skill3 gives "3" and
        // slot 2; the type's name must end in a digit.
        var slot = int.Parse(type.ToString().Substring(type.ToString().Length - 1, 1)) - 1;

        GameEventManager.Instance.OnEvent(GameEventEnum.SkillOpen, slot, true);
        playC = null;
    }
}
