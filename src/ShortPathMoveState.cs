/*
 * Walks a character along a navmesh path to a skill target, then starts the skill when it arrives.
 * Enter reads the action type, the arrival distance and, for AttackTarget, the SkillUseInfo, and
 * computes the waypoint list once. Each Update steers toward the first waypoint and drops it when
 * close enough. When no waypoints remain, the move state ends and the character enters SKILL_STATE
 * with the stored skill info. A missing or dead target ends the move without casting.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoMessage;
using Game;
using Util;
using Vector3 = UnityEngine.Vector3;

//短距离寻路移动
class ShortPathMoveState : MoveControlStateBase
{
    private DG.Tweening.Tweener tweener;
    ShortPathMoveAction m_curType;
    float actDist;
    SkillUseInfo curUseInfo;
    Game.CharacterUnitBase targetUnit;
    /// <summary>
    /// Remaining waypoints, with the current one at index 0. They are filled only in Enter, so a
    /// moving target does not update the path.
    /// </summary>
    List<Vector3> movePaths = new List<Vector3>();

    public override void Enter(Game.CharacterUnitBase character, params object[] args)
    {
        // Expected arguments: action type, then arrival distance as a float, then a SkillUseInfo
        // for AttackTarget.
        m_curType = (ShortPathMoveAction)args[0];
        actDist = (float)args[1];
        switch (m_curType)
        {
            case ShortPathMoveAction.None:
                break;
            case ShortPathMoveAction.AttackTarget:
                {
                    curUseInfo = args[2] as SkillUseInfo;
                    targetUnit = curUseInfo.m_target;
                    // A null path leaves the list empty, so the next Update casts the skill at
                    // once from the current spot.
                    var _paths = NavPathControl.FindPath(character.transform.position, targetUnit.transform.position, 1f);
                    movePaths.Clear();
                    if (_paths != null)
                    {
                        foreach (var s in _paths)
                        {
                            movePaths.Add(s);
                        }
                    }
                }
                break;
            default:
                break;
        }
       
    }

    public override bool KindOf(MoveStateEnum e)
    {
        return e == MoveStateEnum.ShortPathMove;
    }

    public override void OnRelease(Game.CharacterUnitBase character, params object[] args)
    {
        sendTime = GameDefine.MOVE_SENDMESSAGE_INTERVAL * 0.9f;
    }

    public override void Update(Game.CharacterUnitBase character)
    {
        // Stopping always goes through the main character's move control, whichever character is
        // passed in.
        if (targetUnit == null || targetUnit.GetState() == CharacterStateType.DEAD_STATE)
        {
            MainCharacterBase.instance.moveControl.ChangeState(MoveStateEnum.None);
            return;
        }
        switch (m_curType)
        {
            case ShortPathMoveAction.None:
                break;
            case ShortPathMoveAction.AttackTarget:
                {
                    if (movePaths.Count == 0)
                    {
                        MainCharacterBase.instance.moveControl.ChangeState(MoveStateEnum.None);
                        character.ChangeState(CharacterStateType.SKILL_STATE, curUseInfo);
                    }
                    else
                    {

                        Vector3 changeDir = movePaths[0] - character.transform.position;

                        // Steering is flattened to the horizontal plane. A zero direction, such as
                        // a waypoint directly above or below, sends no move.
                        changeDir.y = 0;
                        changeDir.Normalize();
                        if(!changeDir.Equals(Vector3.zero))
                            MainCharacterMoveByDirection(changeDir, false);
                       
                    
                        float toNextPointDist = Vector3.Distance(movePaths[0], character.transform.position);

                        // Intermediate waypoints count as reached within 0.6. The last one uses
                        // actDist, so the character stops at skill range. For example, with
                        // actDist 3, a final waypoint 2.5 away is removed and the next Update
                        // casts.
                        float overDist = 0.6f;
                        if (movePaths.Count == 1)
                        {
                            overDist = actDist;
                        }

                        if (toNextPointDist < overDist)
                        {
                            movePaths.RemoveAt(0);
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
}
