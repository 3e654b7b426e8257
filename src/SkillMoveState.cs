/*
 * Moves a character through a timed skill displacement. Enter takes the start point from the move
 * data's path and sets the end point to where the path's first leg hits a wall, snapped to the
 * navmesh. Update places the character each frame by interpolating between the two points over
 * needTime, optionally shaped by an animation curve. At or past the end time it snaps to the end
 * point and, only for the main character, returns move control to None.
 */
using ProtoMessage;
using Game;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

//技能移动状态
class SkillMoveState : MoveControlStateBase
{
    CharacterSkillMoveData targetData;

    Vector3 m_skillStartPos = Vector3.zero;
    Vector3 m_skillTargetPos  = Vector3.zero;

    public override void Enter(Game.CharacterUnitBase character, params object[] args)
    {
        this.Reset();
        targetData = args[0] as CharacterSkillMoveData;
        // Resetting the counter makes elapsed time start at Enter.
        targetData.counter.ResetCounter();

        // Start and end points are computed only when the path has at least two points.
        if(targetData.m_path != null && targetData.m_path.Count > 1)
        {
            m_skillStartPos = targetData.m_path[0];

            // The end point is clipped where the line from start to the second path point hits a
            // wall, then snapped to the navmesh within 4.
            m_skillTargetPos = NavPathControl.Raycast(m_skillStartPos, targetData.m_path[1]);//获取指定点A，从点B到A碰撞墙
            m_skillTargetPos = NavPathControl.GetSamplePosition(m_skillTargetPos, 4f);
        }

    }

    public override bool KindOf(MoveStateEnum e)
    {
        return e == MoveStateEnum.SkillMove;
    }

    public override void OnRelease(Game.CharacterUnitBase character, params object[] args)
    {

    }

    public override void Update(Game.CharacterUnitBase character)
    {
        // A needTime of 0 is skipped, which guards the division below.
        if (targetData == null || targetData.needTime == 0)
            return;
        // Fraction of the move elapsed. For example, 0.15 passed of a 0.3 needTime gives 0.5, the
        // midpoint, before any curve reshaping.
        float perc = targetData.counter.GetPassTime() / targetData.needTime;


        if (perc < 1)
        {
            Vector3 pos = character.m_transform.position;

            Vector3 changePos = Vector3.zero;
            if(targetData.animationCurve == null)
            {
                changePos = Vector3.Lerp(m_skillStartPos, m_skillTargetPos, perc);
            }
            else
            {
                changePos = Vector3.Lerp(m_skillStartPos, m_skillTargetPos, targetData.animationCurve.Evaluate(perc));
            }
            // Each interpolated point is snapped to the navmesh within 7, so the character stays
            // on walkable ground.
            changePos = NavPathControl.GetSamplePosition(changePos, 7);
            character.GetTransform().position = changePos;
        }
        else
        {
            Vector3 changePos = NavPathControl.GetSamplePosition(m_skillTargetPos, 7);
            character.GetTransform().position = changePos;
            // Only the main character hands control back; other characters keep this state and
            // stay at the end point.
            if (character.mInfoBase.ID == MainCharacterBase.instance.mInfoBase.ID)
            {
                MainCharacterBase.instance.GetMoveControl().ChangeState(MoveStateEnum.None);
            }

        }

    }
}
