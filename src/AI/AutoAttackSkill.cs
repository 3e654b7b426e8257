using Game;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace AI
{
    /// <summary>
    /// Skill user of the auto-fight states: picks a monster within findDistance (only monsters of
    /// targetMonsterId when that is set), selects it and presses the first ready skill slot the
    /// fight settings allow, else the normal attack, through the same MainUI_Skill event as the HUD.
    /// </summary>
    public class AutoAttackSkill
    {
        public float findDistance = 15f;
        public int targetMonsterId;

        /// <summary>
        /// With anyTarget the skill is pressed even when no monster is within findDistance, so the
        /// skill control picks an enemy within the skill's own range (used when following a captain).
        /// </summary>
        public void Attack(bool anyTarget = false)
        {
            var mc = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            if (mc.m_bWillDead || !mc.GetFSM().IsCanSkill())
                return;
            CharacterUnitBase target = FindTarget(mc.transform.position);
            if (target == null && !anyTarget)
                return;
            if (target != null)
                SingleInstance<GameGlobalData>.instance.SelectCharacter = target;
            SingleInstance<GameEventManager>.instance.OnEvent<int, SkillInputType, Vector3>(GameEventEnum.MainUI_Skill, NextSlot(), SkillInputType.None, Vector3.zero);
        }

        /// <summary>
        /// Forgets the target monster, so a new step starts without the earlier one.
        /// </summary>
        public void Recover()
        {
            targetMonsterId = 0;
        }

        private CharacterUnitBase FindTarget(Vector3 pos)
        {
            // The current selection is kept while it is still a fitting live monster in range.
            var cur = SingleInstance<GameGlobalData>.instance.SelectCharacter as Monster;
            if (cur != null && !cur.m_bWillDead && cur.GetState() != CharacterStateType.DEAD_STATE
                && (targetMonsterId == 0 || cur.m_info.ConfigID == targetMonsterId)
                && Vector3.Distance(pos, cur.transform.position) < findDistance)
                return cur;
            if (targetMonsterId == 0)
                return BaseManager<CharacterManager>.instance.GetMonsterByDis(pos, findDistance);
            Monster nearest = null;
            foreach (var m in BaseManager<CharacterManager>.instance.GetSpecialMonsterListByDis(pos, findDistance, targetMonsterId))
            {
                if (nearest == null || m.DistanceToTargetPos(pos) < nearest.DistanceToTargetPos(pos))
                    nearest = m;
            }
            return nearest;
        }

        /// <summary>
        /// Slot 0 is the normal attack; slots 1.. are the skill bar.
        /// </summary>
        private int NextSlot()
        {
            var mgr = BaseManager<MainCharacterSkillManager>.instance;
            var forbidden = mgr.GetFightSetting().skillForbiddenList;
            int count = mgr.GetSkillSetList().Count;
            for (int i = 1; i < count; i++)
            {
                var group = mgr.GetSkillBySlot(i);
                var skill = group == null ? null : group.GetSkill(0);
                if (skill != null && !skill.IsCountDown() && !skill.HasLock() && !forbidden.Contains(skill.Info.m_skillId))
                    return i;
            }
            return 0;
        }
    }
}
