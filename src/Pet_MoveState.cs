/*
 * Moves a pet along waypoints as a state-machine state. Enter fills curPaths from server sync
 * points or from a navmesh path to a target, and the Move coroutine walks those points at a fixed
 * speed, then switches the FSM to IDLE_STATE. For a pet held by PetManager, Update reports its
 * position through MoveSync, and an optional callback receives the remaining distance each frame.
 * Enter expects a bool sync flag, a PetAbsInfo list or Vector3 target, the PetData, and optionally
 * an Action<float>.
 */
using System;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game;
using ProtoMessage;
using Util;

public class Pet_MoveState : MessageCharacterStateBase
{
    private PetDef def;
    private bool isEnter;
    private Animator anim;
    private MessageCharacterMachine fsm;
    private PetData data;
    private float timer;
    private float rotateSpeed = 16f;
    /// <summary>
    /// Seconds between MoveSync calls while moving.
    /// </summary>
    private float syncTime = 0.31f;
    private Coroutine move;
    private List<Vector3> curPaths = new List<Vector3>();
    private Action<float> movingCallback;
    private Vector3 targetPos;
    private Transform self;
    private bool isSyncMove;
    private bool isFirstMoveIn;
    public Pet_MoveState()
    {
        m_type = CharacterStateType.MOVE_STATE;
    }
    public override void Enter(MessageCharacter character, params object[] args)
    {
        isSyncMove = (bool)args[0];
        data = args[2] as PetData;
        if (character.meshControl == null || data == null)
        {
            return;
        }

        self = character.transform;
        if (isSyncMove)
        {
            //如果是同步状态，直接使用服务器的路径数据
            curPaths.Clear();
            var points = args[1] as List<PetAbsInfo>;
            foreach (var p in points)
            {
                // The sync list can hold entries for other pets, so only this pet's non-flash
                // points are kept.
                if (p.petId == data.id && !p.isFlash)
                    curPaths.Add(Helper.NetV3ToV3(p.absInfos.position));
            }
        }
        else
        {
            targetPos = (Vector3)args[1];
            GetPath(character.transform, targetPos);
        }
        // On re-entry the path is refreshed and the Move coroutine restarts from the first
        // waypoint of the new route.
        if (isEnter)
        {
            if (move != null)
                character.StopCoroutine(move);
            move = character.StartCoroutine(Move(character));
            return;
        }
        isEnter = true;
        def = PetDefManager.Instance.GetDataByID(character.mInfoBase.ConfigID);
        anim = character.meshControl.GetComponent<Animator>();
        anim.SetInteger("state", 1);

        
        // The callback is only taken on first entry; re-entry keeps the earlier one until Release.
        if (args.Length == 4)
            movingCallback = args[3] as Action<float>;
        fsm = character.GetFSM();
        move = character.StartCoroutine(Move(character));
    }
    public override void Release(MessageCharacter character, params object[] args)
    {
        isEnter = false;
        timer = 0;
        if (move != null)
        {
            character.StopCoroutine(move);
            move = null;
        }
        movingCallback = null;
        isFirstMoveIn = false;
    }
    public override void Update(MessageCharacter character)
    {
        if (PetManager.Instance.HasPet(data.id))
        {
            timer += Time.deltaTime;
            // isFirstMoveIn forces a sync on the first Update after entry; after that, one runs
            // every 0.31 s.
            if (timer >= syncTime || !isFirstMoveIn)
            {
                isFirstMoveIn = true;
                timer = 0;
                data.MoveSync(character.transform);
            }
        }
        GetRemDistance();
    }
    private void GetRemDistance()
    {
        if(movingCallback!=null)
            movingCallback(((self.position - targetPos).magnitude));
    }
    /// <summary>
    /// The snapped target feeds only the path search; the targetPos field keeps the requested point
    /// that GetRemDistance measures to. If FindPath returns null, the path stays empty and Move
    /// goes straight to idle.
    /// </summary>
    private void GetPath(Transform self, Vector3 targetPos)
    {
        curPaths.Clear();
        if (NavMesh.SamplePosition(targetPos, out var hit, 5, NavMesh.AllAreas))
        {
            targetPos = hit.position;
        }
        Vector3[] points = NavPathControl.FindPath(self.position, targetPos, 1);
        if (points != null)
            curPaths = points.ToList();
    }
    private IEnumerator Move(MessageCharacter character)
    {
        for (int i = 0; i < curPaths.Count; i++)
        {
            var currentPoint = curPaths[i];
            var dir = (currentPoint - character.transform.position).normalized;
            Rotate(character.transform, dir);
            // The speed is 4.5 units per second, for example 0.09 units at 0.02 s per frame.
            float step = 4.5f * Time.deltaTime;
            character.transform.position += dir * step;
            if (NavMesh.SamplePosition(character.transform.position, out var hit, 2, NavMesh.AllAreas))
            {
                character.transform.position = hit.position;
            }
            // Decrementing i keeps the loop on the same waypoint until the pet is within one step
            // of it.
            if ((currentPoint - character.transform.position).magnitude > step)
            {
                i -= 1;
            }
            yield return null;
        }
        fsm.ChangeState(CharacterStateType.IDLE_STATE);
    }
    private void Rotate(Transform t, Vector3 dir)
    {
        if (dir == Vector3.zero)
            return;
        // The lerp factor deltaTime * 16 turns about a third of the way per 0.02 s frame; the next
        // line keeps only yaw, so the pet never tilts.
        t.rotation = Quaternion.Lerp(t.rotation, Quaternion.LookRotation(dir, Vector3.up),
            Time.deltaTime * rotateSpeed);
        t.eulerAngles = Vector3.up * t.eulerAngles.y;
    }
}
