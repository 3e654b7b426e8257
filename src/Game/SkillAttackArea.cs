/*
 * Works out which characters a skill hits. SkillUseInfo holds the input for one cast. In its
 * FindTarget, self and friend skill types target the main character or the selected character
 * directly. Every other type asks SkillAttackAreaCreater for a pooled SkillAttackArea built from
 * the skill definition and runs that area's FindTarget. SkillAttackArea fetches nearby characters
 * from CharacterManager, filters them by the team or enemy rules of the skill, and keeps those
 * that IsInArea places inside a circle, sector or rectangle. Rect3D supplies the rectangle test.
 * The hit list ends up in m_area.m_targets.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

namespace Game
{
    public class SkillUseInfo
    {
        public SkillUseInfo()
        {

        }

        public SkillUseInfo(int skillid)
        {
            // Goes through the SkillInfo setter so the derived range and target fields are filled.
            // An unknown id only logs and leaves SkillInfo null.
            SkillDef def = SkillDefManager.instance.GetDataByID(skillid);

            if(def == null)
            {
                Debug.Log(string.Format("未找到id = {0}的技能",skillid));
            }
            SkillInfo = def;
        }

        public SkillDef m_skillInfo;
        public SkillAttackRangeType m_rangeType;
        public SkillAttackTargetType m_targetType;
        public MonsterSkillAttackRangeType m_casterTargetType;
        public SkillInputType m_inputType;
        public Vector3 m_attackPostion;
        public Vector3 m_movePostion;
        public Vector3 m_dir;
        public CharacterUnitBase m_target;
        public CharacterUnitBase m_caster;
        public SkillAttackArea m_area;
        public bool m_needRepel;

        public SkillDef SkillInfo
        {
            get
            {
                return m_skillInfo;
            }
            // Setting a definition resets the per-cast state: range and target types come from the
            // definition, while positions, target and input type are cleared. A null value is
            // stored, and the other fields keep their old values.
            set
            {
                
                m_skillInfo = value;
                if (m_skillInfo == null)
                    return;
                m_rangeType = m_skillInfo.attackRangeType;
                m_targetType = (SkillAttackTargetType)m_skillInfo.m_targetType;
                m_casterTargetType = (MonsterSkillAttackRangeType)m_skillInfo.m_targetArea;
                m_attackPostion = Vector3.zero;
                m_movePostion = Vector3.zero;
                m_target = null;
                m_inputType = SkillInputType.None;
            }
        }

        /// <summary>
        /// SkillInfo must be set beforehand, along with whichever of m_caster, m_target,
        /// m_attackPostion or m_dir the branch reads. Self and friend skills return true even when
        /// no target was added, for example when nothing is selected. Every other type returns
        /// whether the area kept at least one target.
        /// </summary>
        public bool FindTarget()
        {
            //查找我方
            if (m_skillInfo.skillEffectInfo.m_playerSkillType == (int)MonsterCasterSkillType.Self_Common_Skill
                || m_skillInfo.skillEffectInfo.m_playerSkillType == (int)MonsterCasterSkillType.Self_Hidden_Skill)
            {
                // CreateArea always measures from MainCharacterBase.instance, so the character
                // passed first only becomes the area's m_target.
                m_area = SkillAttackAreaCreater.CreateArea(m_caster, m_attackPostion, m_skillInfo);
                m_area.m_targets.Add(MainCharacterBase.GetInstance());
                return true;
            }
            //查找队友
            else if (m_skillInfo.skillEffectInfo.m_playerSkillType == (int)MonsterCasterSkillType.Friend_Common_Skill)
            {
                m_area = SkillAttackAreaCreater.CreateArea(m_caster, m_attackPostion, m_skillInfo);
                if (GameGlobalData.instance.SelectCharacter != null)
                {
                    m_area.m_targets.Add(GameGlobalData.instance.SelectCharacter);
                }
                
                return true;
            }
            //其他的逻辑，现针对技能位置性质去添加
            if(m_skillInfo.isPositionBy)
            {
                m_area = SkillAttackAreaCreater.CreateArea(m_target, m_attackPostion, m_skillInfo);
            }
            else
            {
                m_area = SkillAttackAreaCreater.CreateArea(m_target, m_dir, m_skillInfo);
            }
            return m_area.FindTarget();
        }
    }

    /// <summary>
    /// A flat rectangle on the x–z plane, held as four corners in order around its edge, used for
    /// rectangular skill areas.
    /// </summary>
    public struct Rect3D
    {
        Vector3[] m_pos;

        /// <summary>
        /// 创建矩形
        /// </summary>
        /// <param name="dir">矩形宽高分为为1</param>
        /// <param name="dis">矩形高度</param>
        /// <param name="degree">矩形宽度</param>
        public Rect3D(Vector3 start, Vector3 dir, float dis, float degree)
        {
            // Heights are dropped, so only x and z matter. dir should be unit length for dis to
            // act as a length. Corners 0 and 1 sit half the width either side of start, along dir
            // × up, and corners 3 and 2 are those pushed forward by dis. Example: start (0,0,0),
            // dir (0,0,1), dis 4, width 2. The normal is (-1,0,0), so the corners are (-1,0,0),
            // (1,0,0), (1,0,4) and (-1,0,4).
            start.y = 0;
            dir.y = 0;

            m_pos = new Vector3[4];
            Vector3 normal = Vector3.Cross(dir, Vector3.up);
            m_pos[0] = start + normal * degree * 0.5f;
            m_pos[1] = start - normal * degree * 0.5f;
            m_pos[2] = m_pos[1] + dir * dis;
            m_pos[3] = m_pos[0] + dir * dis;
        }

        /// <summary>
        /// The y of each cross product is the signed side of the point against one edge. The first
        /// test asks whether the point lies between edges 0→1 and 2→3, the second whether it lies
        /// between 1→2 and 3→0. A product of exactly 0, a point on an edge, counts as outside.
        /// Example with the rectangle above and pos (0,0,2): the first pair of y values is 4 and 4,
        /// and the second is 4 and 4. Both products are positive, so the result is true.
        /// </summary>
        public bool IsInRect3D(Vector3 pos)
        {
            Vector3 A = m_pos[1] - m_pos[0];
            Vector3 B = m_pos[3] - m_pos[2];
            Vector3 C = m_pos[1] - pos;
            Vector3 D = m_pos[3] - pos;
            if (Vector3.Cross(A, C).y * Vector3.Cross(B, D).y > 0)
            {
                A = m_pos[2] - m_pos[1];
                B = m_pos[0] - m_pos[3];
                C = m_pos[2] - pos;
                D = m_pos[0] - pos;
                if (Vector3.Cross(A, C).y * Vector3.Cross(B, D).y > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Comes from ClassPool through SkillAttackAreaCreater. FindTarget clears m_targets when it
    /// starts, and CreateArea overwrites the other fields.
    /// </summary>
    public class SkillAttackArea
    {
        public SkillAttackArea()
        {

        }

        public SkillDef m_skillInfo;

        public Vector3 m_center;

        public Vector3 m_dir;
        /// <summary>
        /// 距离角色的距离
        /// </summary>
        public float m_dis;
        /// <summary>
        /// m_angle = m_skillInfo.attackCastDist;
        /// </summary>
        public float m_angle;

        public SkillAttackTargetType m_attackTargetType;

        public SkillAttackRangeType m_areaType;

        public CharacterUnitBase m_target;

        /// <summary>
        /// Filled by FindTarget, or directly by SkillUseInfo for self and friend skills.
        /// </summary>
        public List<CharacterUnitBase> m_targets = new List<CharacterUnitBase>();

        /// <summary>
        /// Each shape pads its reach by the target's mInfoBase.Size, so larger characters are
        /// caught sooner. A null character is never inside.
        /// </summary>
        public bool IsInArea(CharacterUnitBase character)
        {
            if (character == null)
                return false;
            Vector3 pos = character.transform.position;

            switch (m_areaType)
            {
                // Example: m_dis 3 and Size 0.5 hit any character whose position lies within 3.5
                // of m_center. The distance is fully 3D, so height differences count.
                case SkillAttackRangeType.Circular_Area:
                    {
                        float dis = Vector3.Distance(m_center, pos);
                        return dis <= (m_dis + character.mInfoBase.Size);
                    }
                case SkillAttackRangeType.Sector_Area:
                    {
                        float dis = Vector3.Distance(m_center, pos);
                        if (dis <= m_dis + character.mInfoBase.Size)
                        {
                            {
                                Vector3 toTarget = pos - m_center;
                                toTarget.y = 0;
                                toTarget.Normalize();
                                float angle = Vector3.Angle(m_dir, toTarget);
                                // Vector3.Angle is in degrees, so m_angle 90 accepts targets up to
                                // 45 degrees either side of m_dir. Any target nearer than 0.5
                                // passes whatever its angle.
                                if (angle < m_angle * 0.5f || dis < 0.5f)
                                {
                                    return true;
                                }
                            }
                        }

                        return false;
                    }
                case SkillAttackRangeType.Rect_Area:
                    {
                        // The rectangle starts at the centre, runs along m_dir for m_dis plus the
                        // target's Size, and is m_angle wide.
                        Rect3D rect = new Rect3D(m_center, m_dir, m_dis + character.mInfoBase.Size, m_angle);
                        return rect.IsInRect3D(pos);
                    }
                // These area types, and any other value, never report a character as inside.
                case SkillAttackRangeType.Single:
                    break;
                case SkillAttackRangeType.Caster_Circular_Area:
                    break;
                default:
                    break;
            }
            return false;

        }

        /// <summary>
        /// Candidates are limited to characters that CharacterManager finds within twice m_dis of
        /// m_center. An empty or null list returns false at once. The method returns whether any
        /// target was kept. Target types other than Team and Enemy add nothing.
        /// </summary>
        public bool FindTarget()
        {
            m_targets.Clear();

            List<CharacterUnitBase> list = CharacterManager.instance.GetCharacterListByDis(m_center,m_dis * 2f);
            if(list == null || list.Count == 0)
            {
                return false;
            }
            switch (m_attackTargetType)
            {
                case SkillAttackTargetType.Team:

                    // Single-target team skills add m_target as it is, with no area or side check.
                    if (m_skillInfo.attackRangeType == (int)SkillAttackRangeType.Single)
                    {
                        m_targets.Add(m_target);
                    }
                    else
                    {
                        // Other players count as allies when marked Friend or on the main
                        // character's TeamSide. Monsters are also accepted in this branch. Every
                        // accepted character must still pass IsInArea.
                        foreach (CharacterUnitBase info in list)
                        {
                            //玩家对战
                            if ((info.GetCharacterType() == CharacterType.OtherPlayer && info.GetBattleTargetType() == BattleTargetType.Friend) ||
                                (info.GetCharacterType() == CharacterType.OtherPlayer && info.mInfoBase.TeamSide == MainCharacterBase.instance.mInfo.TeamSide))
                            {
                                if (IsInArea(info))
                                {
                                    m_targets.Add(info);
                                }
                            }
                            //Boss
                            else if (info.GetCharacterType() == CharacterType.Monster)
                            {
                                if (IsInArea(info))
                                {
                                    m_targets.Add(info);
                                }
                            }
                        }
                    }
                    break;
                case SkillAttackTargetType.Enemy:
                    // Only m_target is considered here. A duel target must be inside the area. A
                    // monster is added with no area check. An enemy player or pet is added when it
                    // stands outside the safe area, also without an area check.
                    if (m_skillInfo.attackRangeType == (int)SkillAttackRangeType.Single)
                    {
                        if (m_target != null)
                        {
                            if (m_target.GetBattleTargetType() == BattleTargetType.DuelTarget)
                            {
                                if (IsInArea(m_target))
                                {
                                    m_targets.Add(m_target);
                                }
                            }
                            else
                            {
                                if (m_target.GetCharacterType() == CharacterType.Monster)
                                {
                                    m_targets.Add(m_target);
                                }

                                if (m_target.GetCharacterType() == CharacterType.OtherPlayer || m_target.GetCharacterType() == CharacterType.Pet)
                                {
                                    if (m_target.GetBattleTargetType() == BattleTargetType.Enemy)
                                    {
                                        if (!Helper.IsPointInSafeArea(m_target.transform.position))
                                        {
                                            m_targets.Add(m_target);
                                        }
                                    }  
                                }
                            }
                        }
                    }
                    else
                    {
                        // Duel targets are decided by the area alone and skip the later checks via
                        // continue. Monsters need only the area. Enemy players and pets must be
                        // outside the safe area and inside the area. Any other character is
                        // ignored.
                        foreach (CharacterUnitBase info in list)
                        {
                            //PVP对战
                            if (info.GetBattleTargetType() == BattleTargetType.DuelTarget)
                            {
                                if (IsInArea(info))
                                {
                                    m_targets.Add(info);
                                }

                                continue;
                            }
                            //boss，食人花，石头
                            if (info.GetCharacterType() == CharacterType.Monster)
                            {
                                if (IsInArea(info))
                                {
                                    m_targets.Add(info);
                                }
                            }
                            //敌方玩家，没有在安全区周围的
                            else if (info.GetCharacterType() == CharacterType.OtherPlayer || info.GetCharacterType() == CharacterType.Pet)
                            {
                                if (info.GetBattleTargetType() == BattleTargetType.Enemy)
                                {

                                    //技能范围是否在安全区
                                    if (!Helper.IsPointInSafeArea(info.transform.position))
                                    {
                                        if (IsInArea(info))
                                        {
                                            m_targets.Add(info);
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                    break;
            }

            if (m_targets.Count > 0)
            {
                return true;
            }
            return false;
        }
    }

    public class SkillAttackAreaCreater : SingleInstance<SkillAttackAreaCreater>
    {
        public SkillAttackAreaCreater()
        {
        }
        /// <summary>
        /// 去掉距离的设置，由技能来定义
        /// </summary>
        public static SkillAttackArea CreateArea(CharacterUnitBase target, Vector3 attackPos, SkillDef skillinfo)
        {

            // A null definition logs an error and returns null. The caster is always
            // MainCharacterBase.instance, whatever character the caller is acting for.
            SkillAttackArea area = Util.Pool.ClassPool<SkillAttackArea>.Spawn();

            CharacterUnitBase caster = MainCharacterBase.instance;
            if (skillinfo == null)
            {
                Util.DebugTools.DebugHelper.LogError("没传入技能", Util.DebugTools.DebugTypeEnum.Base);
                return null;
            }

            area.m_skillInfo = skillinfo;

            // attackRange becomes the reach m_dis, and attackCastDist becomes m_angle, which
            // IsInArea uses as the sector angle or the rectangle width.
            area.m_dis = skillinfo.attackRange;
            area.m_attackTargetType = (SkillAttackTargetType)skillinfo.m_targetType;
            area.m_areaType = skillinfo.attackRangeType;
            area.m_angle = skillinfo.attackCastDist;
            area.m_target = target;

            if (skillinfo.isPositionBy)
            {
                area.m_center = attackPos;
                // The direction runs flat from the caster toward the attack position.
                Vector3 dir = attackPos - caster.m_transform.position;
                // Zeroing y before normalizing keeps the direction flat when the caster and the
                // point differ in height. A point directly above or below the caster gives a zero
                // direction.
                dir.y = 0;
                area.m_dir = dir.normalized;
            }
            else
            {
                area.m_center = caster.m_transform.position;
                // Here attackPos is used as the direction itself, not as a point, and is neither
                // flattened nor normalized.
                area.m_dir = attackPos;
            }
            return area;
            
        }
    }
}
