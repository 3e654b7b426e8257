/*
 * Applies the server's damage results for one skill cast. It resolves the attacker and looks up
 * the skill definition at level 1. If the skill id is not in the table, it logs and stops. Each
 * hurt entry is applied to its target, with extra hit feedback when the main character or one of
 * its pets cast the skill. Damage numbers are then shown for all entries at once. When the main
 * character or a pet was among the targets, further events and state changes follow.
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
    //返回技能伤害结果 
    /// 607
    //若同屏玩家使用技能，则攻击者的普通攻击已在前面接口表现，
    //手动使用技能时，若目标为自己或召唤兽，则技能效果已在前面接口表现，
    //若目标类型为己方，则客户端不用表现，其余均需表现
    /// </summary>
    public class ProcesserResSkillHurtResultMessage : ProcesserBase<ResCountHurtResultMessage, ProcesserResSkillHurtResultMessage>
    {
        public const int ID = 215011;
        public Vector3 m_dir;		// 使用技能的
        public Quaternion m_quaternion = Quaternion.identity;   // 使用技能时的方向

        /// <summary>
        /// Returns true when the first hurt entry is a dodge or a recovery; an empty list counts as valid
        /// damage.
        /// </summary>
        private bool IsInvalidDamage(HurtResultInfo v)
        {
            if (v.hurtResult.Count == 0)
            {
                return false;
            }
            else
            {
                // Only the first entry decides. A dodge first counts as invalid even if later
                // entries do damage, and a dodge in second place does not.
                return (v.hurtResult[0].hurtType == (int)Damage_Type.dodge || v.hurtResult[0].hurtType == (int)Damage_Type.recovery);
            }
        }

        public override void process()
        {
            CharacterUnitBase _attacker = null;
            MainCharacterBase _mainCharacter = MainCharacterBase.instance;
            // The main character is used directly. Any other caster is looked up in
            // CharacterManager by CasterID.
            if (_mainCharacter.mInfo.ID != m_ProtoObj.CasterID)
            {
                _attacker = CharacterManager.instance.GetCharacter(m_ProtoObj.CasterID);
            }
            else
            {
                _attacker = _mainCharacter;
            }

            SkillDef def = SkillDefManager.instance.GetDataByID(m_ProtoObj.skillID, 1);
            if (def == null)
            {
                UnityEngine.Debug.Log(string.Format("服务器发过来的技能ID在技能表找不到:{0}", m_ProtoObj.skillID));
                return;
            }

            // Later entries overwrite earlier ones. For example, if the main character is hit
            // first and a pet second, workPlayer ends as 2. The main-character branch at the end
            // then does not run.
            int workPlayer = 0;     //0：不是主角和主角的同行者，1：主角被攻击，2：主角PVE同行者被攻击,暂时不用
            // Set when any entry cast by the main character or a pet starts with a dodge or
            // recovery. It then suppresses the caster's Character_Hurt_Play event below.
            bool isInvalidDamage = false;
            foreach (var v in m_ProtoObj.hurtResult)
            {
                //被伤害单位ID
                if (v.TargetID == MainCharacterBase.instance.mInfo.id)
                {
                    workPlayer = 1;
                }
                if (PetManager.instance.HasPet(v.TargetID))
                {
                    workPlayer = 2;
                }

                CharacterUnitBase _target = CharacterManager.instance.GetBaseCharacter(v.TargetID);

                // Targets not found locally get no OnAttack, but their entries still reach
                // OnShowNumber below.
                if (_target != null)
                {
                    // Hit feedback (Character_Hurt_Play for the target and an EnterBattle HUD) is
                    // given only for casts by the main character or one of its pets.
                    if (_mainCharacter.mInfo.id == m_ProtoObj.CasterID || PetManager.instance.HasPet(m_ProtoObj.CasterID))
                    {
                        if (IsInvalidDamage(v))
                        {
                            isInvalidDamage = true;
                        }
                        else 
                        {
                            GameEventManager.instance.OnEvent(GameEventEnum.Character_Hurt_Play, _target.mInfoBase.id);
                            _target.PlayHUD(HUDShowMode.EnterBattle);
                        }
                    }
                    // OnAttack runs for every found target, whoever cast the skill. Knockback is
                    // applied only when repel is present.
                    _target.OnAttack(def, _attacker, v.hurtResult);

                    if (v.repel != null)
                    {
                        _target.OnHitBack(v.repel, def);
                    }
                }
            }
            DamageNumManager.instance.OnShowNumber(m_ProtoObj.hurtResult, m_ProtoObj.CasterID);

            // Raised for the caster only when the main character or a pet was hit and no local
            // cast hit an invalid first entry.
            if (workPlayer != 0 && !isInvalidDamage)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.Character_Hurt_Play, m_ProtoObj.CasterID);
            }

            // Being hit dismounts the main character into the move state, brings it to the ground
            // with Air2Land if it is flying, and cancels any collecting to idle.
            if (workPlayer == 1)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MainCharacterBeHurt);
                //如果主角被攻击，且当前状态是坐骑状态，则下坐骑，并且将自己状态变为跑步状态
                if (_mainCharacter.meshControl != null && _mainCharacter.meshControl.IsMountNow)
                {
                    MainCharacterMountHelper.instance.RequestMountStatus(false, true, false);
                    MainCharacterBase.instance.ChangeState(CharacterStateType.MOVE_STATE);
                }
                if (MainCharacterMountHelper.instance.CurrentFlyState != (int)CharacterMountStateType.Ground_State)
                {
                    MainCharacterMountHelper.instance.RequestWingsStatus((int)CharacterMountStateType.Air2Land);
                }
                if (_mainCharacter.GetState() == CharacterStateType.COLLECT_STATE || _mainCharacter.GetState() == CharacterStateType.COLLECTION_STATE)
                {
                    _mainCharacter.ChangeStateIdle();
                }
            }
        }
    }
}
