/*
 * Walks a mercenary along a navmesh path and reports its position to the server. Enter computes
 * the path and, on first entry only, starts a coroutine that steps through the waypoints one frame
 * at a time; a later Enter while active only replaces the path. Update sends a move request every
 * 0.4 seconds. At the last waypoint the coroutine calls the arrival callback and switches the
 * state machine to idle; Release stops the coroutine and resets the timer and entry flag.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Vector3 = UnityEngine.Vector3;
public class MercenaryFollowState : MessageCharacterStateBase
{
    private List<Vector3> curPaths = new List<Vector3>();

    protected bool isEnter = false;
    private Vector3 targetPos;
    private float rotateSpeed = 16;
    protected Animator anim;
    protected Coroutine move;
    private float syncTime = 0.4f;
    protected MessageCharacterMachine fsm;
    private float timer;
    private bool isFirstMoveIn;
    protected MercenaryManager.MercenaryData data;
    protected Action arrived;

    public MercenaryFollowState()
    {
        m_type = CharacterStateType.FOLLOW_MOVE;
    }

    public override void Enter(MessageCharacter character, params object[] args)
    {
        // Arguments are target position, mercenary data and arrival callback; data must be set
        // before Update, since MoveSync reads its team player id.
        targetPos = (Vector3)args[0];
        data = args[1] as MercenaryManager.MercenaryData;
        arrived = args[2] as Action;
        GetPath(character.transform, targetPos);
        if (!isEnter)
        {
            isEnter = true;
            fsm = character.GetFSM();
            anim = (character.meshControl.GetComponent<Animator>());
            anim.SetInteger("state", 1);

            if (move != null)
                character.StopCoroutine(move);
            move = character.StartCoroutine(Move(character));
        }
    }

    public override void Release(MessageCharacter character, params object[] args)
    {
        timer = 0;
        isEnter = false;
        if (move != null)
            character.StopCoroutine(move);
    }


    /// <summary>
    /// 获取路线
    /// </summary>
    /// <param name="targetPos"></param>
    protected void GetPath(Transform self, Vector3 targetPos)
    {
        curPaths.Clear();
        NavMeshHit hit;
        // The target is snapped to the navmesh within 10 units when possible; a null path leaves
        // the list empty, so the coroutine ends at once and reports arrival.
        if (UnityEngine.AI.NavMesh.SamplePosition(targetPos, out hit, 10, UnityEngine.AI.NavMesh.AllAreas))
        {
            targetPos = hit.position;
        }

        var p = NavPathControl.FindPath(self.position, targetPos,1);
        if (p != null)
        {
            curPaths = p.ToList();
        }
    }
    public override void Update(MessageCharacter character)
    {
        timer += Time.deltaTime;
        // isFirstMoveIn is set once and never cleared, so only the first Update of this instance
        // sends at once; later sends follow the timer.
        if (timer >= syncTime || !isFirstMoveIn)
        {
            isFirstMoveIn = true;
            timer = 0;
            MoveSync(character.transform);
        }
    }


    ModifyRequest moveRequest = new ModifyRequest();
    ProtoMessage.Vector3 selfPosition = new ProtoMessage.Vector3();
    ProtoMessage.Vector3 selfDir = new ProtoMessage.Vector3();
    ProtoMessage.Vector3 targetPosition = new ProtoMessage.Vector3();
    //广播角色位置数据和方向数据

    public void MoveSync(Transform t)
    {
        Util.Helper.V3ToNetV3(t.position, ref selfPosition);
        Util.Helper.V3ToNetV3(t.eulerAngles, ref selfDir);
        Util.Helper.V3ToNetV3(t.position, ref targetPosition);
        moveRequest.absInfos = new AbsInfo();
        moveRequest.absInfos.direction = selfDir;
        moveRequest.absInfos.position = selfPosition;
        moveRequest.absInfos.targetPosition = targetPosition;
        moveRequest.mapId = Util.SingleInstance.SingleInstance<SceneManager>.Instance.CurSceneMapId;
        moveRequest.robotId = data.teamPlayer.id;
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(ProtoMessage.MID.ModifyReq,
            moveRequest);
    }
    protected IEnumerator Move(MessageCharacter character)
    {
        for (int i = 0; i < curPaths.Count; i++)
        {
            var currentPoint = curPaths[i];
            var dir = (currentPoint - character.transform.position).normalized;
            Rotate(character.transform, dir);
            // Speed is fixed at 4.5 units per second, for example 0.075 per frame at 60 frames per
            // second.
            float step = 4.5f * Time.deltaTime;
            character.transform.position += dir * step;

            NavMeshHit hit;
            if (NavMesh.SamplePosition(character.transform.position, out hit, 2, NavMesh.AllAreas))
            {
                character.transform.position = hit.position;
            }

            // Decrementing i keeps the loop on the same waypoint until it is within one step, so
            // the index advances only once a waypoint is reached.
            if ((currentPoint - character.transform.position).magnitude > step)
            {
                i--;
            }

            yield return null;
        }

        move = null;
        arrived();
        fsm.ChangeState(CharacterStateType.IDLE_STATE);
    }

    private void Rotate(Transform t, Vector3 dir)
    {
        if (dir == Vector3.zero)
        {
            return;
        }

        t.rotation = Quaternion.Lerp(t.rotation, Quaternion.LookRotation(dir, Vector3.up),
            Time.deltaTime * rotateSpeed);
        // Only yaw is kept, so the mercenary never pitches or rolls on sloped paths.
        t.eulerAngles = new Vector3(0, t.eulerAngles.y, 0);
    }
}
