/*
 * Plays a skill cast reported by the server. For the main character's own cast, a NotUse result
 * unlocks the skill and returns to fight idle; otherwise the pet AI follows the attack unless the
 * skill's target type is 3. For other casters, a failed useType 1 cast returns that pet to idle. A
 * useType 1 cast with a target is synced through PetAPI, and any other cast runs on the caster
 * character.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;
    using UnityEngine;
    using Vector3 = UnityEngine.Vector3;
    using UIFrameWork;

    /// <summary>
    /// [服务器-> 客户端] 
    ///返回使用技能 
    /// 607
    ///  同屏其他玩家使用技能或者释放自己使用技能
    ///  1、如果同屏其他玩家使用技能目标为自己或者召唤兽，无法拿到此协议。2、技能表现走通用类。
    /// </summary>
    public class ProcesserResUseSkillMessage : ProcesserBase<ResUseSkillMessage, ProcesserResUseSkillMessage>
    {
        public const int ID = 215102;
        public Vector3 m_dir;		// 使用技能的
        public Quaternion m_quaternion = Quaternion.identity;	// 使用技能时的方向

        public override void process()
        {
            if (m_ProtoObj.CasterID == MainCharacterBase.instance.mInfo.id)
            {
                if (m_ProtoObj.isUseSucceed == (int)UseSkillResultType.NotUse)
                {
                    MainCharacterSkillManager.instance.LockSkill(m_ProtoObj.SkillID, false);
                    MainCharacterBase.instance.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                }
                else
                {
                    // If the skill definition is not found, the target-type check is skipped and
                    // FollowAttack still runs.
                    SkillDef data = PetAPI.instance.GetSkillDef(m_ProtoObj.SkillID);
                    if (data != null)
                    {
                        //锁定技能时返回
                        if (data.m_targetType == 3)
                        {
                            return;
                        }
                    }

                    PetAI.instance.FollowAttack(m_ProtoObj);
                }
                return;
            }
            else
            {
                // A useType 1 caster is looked up with GetPet. A failed cast just puts that pet
                // back to idle, if it exists.
                if (m_ProtoObj.useType == 1 && m_ProtoObj.isUseSucceed == (int)UseSkillResultType.NotUse)
                {
                    Pet _pet = CharacterManager.instance.GetPet(m_ProtoObj.CasterID);
                    if (_pet != null)
                    {
                        _pet.GetFSM().ChangeState(CharacterStateType.IDLE_STATE);
                    }
                    return;
                }

                if (m_ProtoObj.useType == 1 && m_ProtoObj.targetID != 0)
                {
                    PetAPI.instance.UseSkillSync(m_ProtoObj);
                }
                else
                {
                    // A caster that is not loaded, or that has no meshControl, is skipped without
                    // any log.
                    MessageCharacter _character = CharacterManager.instance.GetCharacter(m_ProtoObj.CasterID);
                    if (_character == null)
                    {
                        return;
                    }
                    if (_character.meshControl == null)
                    {
                        return;
                    }
                    _character.SkillCast(m_ProtoObj);
                }
            }
        }
    }
}
