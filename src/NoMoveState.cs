/*
 * A movement state that does nothing on enter, update or release, and reports itself as the None
 * kind.
 */
using Game;
using UnityEngine;

public class NoMoveState : MoveControlStateBase
{
    public override void Enter(CharacterUnitBase data, params object[] args)
    {
    }

    public override bool KindOf(MoveStateEnum e)
    {
        // Matches only the None kind.
        return e == MoveStateEnum.None;
    }

    public override void OnRelease(CharacterUnitBase data, params object[] args)
    {
    }

    public override void Update(CharacterUnitBase data)
    {
    }
}
