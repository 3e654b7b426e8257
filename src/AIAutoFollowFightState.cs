/*
 * Follows a team captain in combat. While the team is following and the player is not steering,
 * the character attacks whenever the captain is in its skill state; otherwise it leaves the state.
 * Enter takes the captain and an AutoAttackSkill from the caller.
 */
using AI;
using Game;
using UnityEngine;
using Util;

/// <summary>
/// 跟随队长自动战斗的状态
/// </summary>
public class AIAutoFollowFightState : MainCharacterAIStatesBase
{
    /// <summary>
    /// Thinks every 0.08 seconds, about 12 times a second.
    /// </summary>
    protected override float ThinkInterval => 0.08F; 
    AutoAttackSkill autoFight;
    /// <summary>
    /// 队长
    /// </summary>
    OtherPlayer captain;
    public AIAutoFollowFightState() : base()
    {

    }
    //所有攻击型类都可以响应的逻辑（释放法术动作可能不一样）
    public override void Enter(MainCharacterBase character, params object[] args)
    {
        // The captain and helper are taken only when those fields are unset. OnRelease clears only
        // the captain, so the first helper is kept across later entries.
        if(captain == null)
        {
            captain = args[0] as OtherPlayer;
        }
        if(autoFight == null)
        {
            this.autoFight = args[1] as AutoAttackSkill;
        }
    }

    protected override void OnThinking()
    {
        if (captain == null || !Util.BaseManager<TeamInfoManager>.Instance.GetFollowingState() || GameGlobalData.moveControlDir != Vector3.zero)
        {
            Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.aiControl.ChangeState(MainCharacterAIStateType.None);
            return;
        }
        if (captain.Machine.GetState().m_type == CharacterStateType.SKILL_STATE)
        {
            this.autoFight.Attack(true);
        }
        if(MainCharacterAIHelper.isAutoRunning && !BaseManager<TeamInfoManager>.Instance.GetFollowingState())
        {
            BaseManager<MainCharacterAIHelper>.Instance.AIRecoverNone();
            return;
        }
    }


    public override bool KindOf(MainCharacterAIStateType e)
    {
        return e == MainCharacterAIStateType.AutoFollowFight;
    }

    protected override void OnRelease()
    {
        base.OnRelease();
        captain = null;
    }
}
