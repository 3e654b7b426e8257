/*
 * Walks a mercenary to a Transform's current position by reusing the follow state's path finding
 * and move coroutine. Its arguments come as target, arrival callback, then mercenary data, an
 * order unlike the follow state's.
 */
using Game;
using System;
using UnityEngine;

public class MercenaryFindMoveState : MercenaryFollowState
{

    private Transform target;

    public MercenaryFindMoveState()
    {
        m_type = CharacterStateType.FIND_MOVE;
    }


    public override void Enter(MessageCharacter character, params object[] args)
    {
        target = args[0] as Transform;
        arrived = args[1] as Action;
        data = args[2] as MercenaryManager.MercenaryData;
        GetPath(character.transform, target.position);
        if (!isEnter)
        {
            isEnter = true;
            fsm = character.GetFSM();
            anim = (character.meshControl.GetComponent<Animator>());
            anim.SetInteger("state", 1);
            move = character.StartCoroutine(Move(character));
        }

    }
}
