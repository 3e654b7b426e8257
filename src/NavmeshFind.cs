/*
 * Moves the main character along a navmesh path to a destination and reports its movement to the
 * server along the way. GetPath filters repeat requests, adjusts the destination, configures the
 * NavMeshAgent and starts the FindPath coroutine. FindPath waits for a complete path, puts the
 * character into moving, mounting when allowed, and sends ModifyReq messages at a fixed interval.
 * On arriving within stopDis + 1 it disables the agent and calls the callback. Stop cancels a run
 * without calling it, and the field targetPos and coroutine handle c are reset by GetPath, Stop
 * and FindPath.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using System;
using Game;
using ProtoMessage;
using Util.SingleInstance;
using Util;
using Util.Network;
using Vector3 = UnityEngine.Vector3;

public class NavmeshFind : MonoBehaviour
{
    NavMeshAgent agent;
    Coroutine c;
    Coroutine c1;
    Vector3 targetPos;
    ModifyRequest moveRequest = new ModifyRequest();
    ProtoMessage.Vector3 selfPosition = new ProtoMessage.Vector3();
    ProtoMessage.Vector3 selfDir = new ProtoMessage.Vector3();
    ProtoMessage.Vector3 targetPosition = new ProtoMessage.Vector3();

    void Awake()
    {
        agent = UITools.AddMissComponent<NavMeshAgent>(gameObject);
        // -1 sets every area bit, so the agent may path over all navmesh areas.
        agent.areaMask = -1;
    }

    private void OnEnable()
    {
        GameEventManager.Instance.AddEvent<bool>(GameEventEnum.MainCharacterFightStateChanged, OnFightState);
    }

    private void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<bool>(GameEventEnum.MainCharacterFightStateChanged, OnFightState);
    }

    private void OnFightState(bool obj)
    {
        // When combat ends while the agent is enabled and a mount is set, mounting is requested
        // again.
        if (obj == false)
        {
            if (agent.enabled && MainCharacterBase.instance.mInfo.Mount != 0)
            {
                MainCharacterMountHelper.instance.RequestMountStatus(true, true, false);
            }
        }
    }

    /// <summary>
    /// 获取路径
    /// </summary>
    /// <param name="endPos">结束位置</param>
    /// <param name="stopDis">停止距离</param>
    public void GetPath(Vector3 endPos, float stopDis, bool withoutMount, Action call)
    {
        bool isFollowing = TeamInfoManager.instance.GetFollowingState();
        // While following a team y is zeroed for the repeat check, so a height difference alone
        // does not restart the path.
        endPos = isFollowing ? new Vector3(endPos.x, 0, endPos.z) : endPos;
        // A request equal to the previous destination is ignored; Stop and arrival reset
        // targetPos, after which the same point can be requested again.
        if (targetPos == endPos)
        {
            return;
        }
        targetPos = endPos;

        // When following, the destination takes the character's height, then the height of a
        // navmesh point within 50 units if one is found.
        endPos = isFollowing ? new Vector3(endPos.x, MainCharacterBase.instance.transform.position.y, endPos.z) : endPos; // 道具采集点有高度  的修改
        if (isFollowing && NavMesh.SamplePosition(endPos, out var hit, 50, NavMesh.AllAreas))
        {
            endPos.y = hit.position.y;
        }



        // targetPos is already stored, so after this or the next early exit the same point is
        // rejected at the repeat check.
        if (!gameObject.activeSelf)//没有挂载navmeshagent的组件的精灵不能设置位置
        {
            MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
            return;
        }
        // Within 3 units no path is started: the character idles and the callback runs at once.
        if ((MainCharacterBase.instance.transform.position - endPos).magnitude < 3)//如果目标点很近不寻路
        {
            MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
            call();
            return;
        }
        // A running FindPath is stopped before the agent is reconfigured, so only one run drives
        // it; the stopped run's callback never fires.
        if (c != null)
        {
            agent.enabled = false;
            StopCoroutine(c);
        }
        agent.enabled = true;
        agent.destination = endPos;
        agent.speed = MainCharacterBase.instance.mInfo.speed;
        // High acceleration and angular speed let the agent reach full speed and turn almost
        // immediately.
        agent.acceleration = 800;
        agent.angularSpeed = 1200;
        MainCharacterBase.instance.isCloseRotate = true;
        c = StartCoroutine(FindPath(stopDis, withoutMount, call));
    }

    /// <summary>
    /// 等待寻路结果，寻路中或者不可到达时不做处理，
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitPath()
    {
        // Waits for a complete path like FindPath, then leaves a new GameObject named POINT at
        // agent.nextPosition and plays the move animation.
        c1 = null;
        while (!agent.hasPath || agent.pathStatus != NavMeshPathStatus.PathComplete)
        {
            yield return null;
        }
        GameObject go = new GameObject("POINT");
        go.transform.position = agent.nextPosition;

        ChangeMove();
    }

    void ChangeIdle()
    {
        MainCharacterBase mainCharacter = MainCharacterBase.instance;
        // Riding animations are used while mounted; without meshControl nothing changes.
        // ChangeMove below follows the same rule.
        if (null != mainCharacter.meshControl && mainCharacter.meshControl.IsMountNow)
        {
            mainCharacter.meshControl.SetState(AnimatorStateEnum.Animator_RidingIdle);
        }
        else if (null != mainCharacter.meshControl)
        {
            mainCharacter.meshControl.SetState(AnimatorStateEnum.Animator_IDLE);
        }
    }

    void ChangeMove()
    {
        MainCharacterBase mainCharacter = MainCharacterBase.instance;
        if (null != mainCharacter.meshControl && mainCharacter.meshControl.IsMountNow)
        {
            mainCharacter.meshControl.SetState(AnimatorStateEnum.Animator_RidingMove);
        }
        else if (null != mainCharacter.meshControl)
        {
            mainCharacter.meshControl.SetState(AnimatorStateEnum.Animator_MOVE);
        }
    }

    public void Stop()
    {
        if (c != null)
        {
            StopCoroutine(c);
            c = null;
        }
        // Clearing targetPos lets a later GetPath to the old destination through; the callback is
        // not invoked.
        targetPos = Vector3.zero;
        agent.enabled = false;
		MainCharacterBase.instance.isCloseRotate = false;
    }

    //暂时不处理vf，不检查碰撞，
    IEnumerator FindPath(float stopDis, bool withoutMount, Action call)
    {
        // The agent must not move the transform while the path is computed; a partial or invalid
        // path keeps this loop waiting until Stop.
        agent.updatePosition = false;
        while (!agent.hasPath || agent.pathStatus != NavMeshPathStatus.PathComplete)
        {
            yield return null;
        }

        agent.updatePosition = true;

        MainCharacterBase.instance.ChangeState(CharacterStateType.MOVE_STATE);

        float sendTime = 0;
        // Mounting is requested only when allowed, not suppressed by withoutMount, and not already
        // in MOUNT_MOVE_STATE.
        if (MainCharacterMountHelper.instance.IsCanMount() && !withoutMount && MainCharacterBase.instance.GetState() != CharacterStateType.MOUNT_MOVE_STATE)
        {
            MainCharacterMountHelper.instance.RequestMountStatus(true, true, false);
        }

        // The loop ends within stopDis + 1 of the destination, so stopDis 2 stops at 3 units or
        // closer.
        while ((MainCharacterBase.instance.transform.position - agent.destination).magnitude > stopDis + 1)
        {
            //添加camera自动旋转开关
            if (CameraContrller.instance != null)
            {
                CameraContrller.instance.SetAutoRotateEnable(true);
            }

            List<Vector3> poslist = new List<Vector3>();
            Vector3 oldPos = MainCharacterBase.instance.transform.position;

            // The current corner list is copied into GameGlobalData.curAutoMovePath every frame.
            foreach (var item in agent.path.corners)
            {
                poslist.Add(item);
            }

            GameGlobalData.curAutoMovePath = poslist;
            agent.speed = MainCharacterBase.instance.mInfo.Speed;
            MainCharacterBase.instance.mInfoBase.Dir = transform.forward;
            yield return null;
            sendTime += Time.deltaTime;
            if (sendTime > GameDefine.MOVE_SENDMESSAGE_INTERVAL)
            {
                sendTime = 0;
                // This local shadows the targetPos field, which stays untouched; it extrapolates
                // one frame ahead along Dir at Speed, while oldPos is the position before this
                // frame's yield.
                Vector3 targetPos = MainCharacterBase.instance.transform.position + MainCharacterBase.instance.mInfoBase.Dir * MainCharacterBase.instance.mInfoBase.Speed * Time.deltaTime;
                SendMessage(oldPos, targetPos);
            }
        }

        // Shared state is cleared before the callback, so the callback can start a new GetPath.
        MainCharacterBase.instance.isCloseRotate = false;

        //关闭camera自动旋转开关
        if (CameraContrller.instance != null)
        {
            CameraContrller.instance.SetAutoRotateEnable(false);
        }
        agent.enabled = false;
        targetPos = Vector3.zero;
        c = null;
        call();
    }

    void SendMessage(Vector3 curPos, Vector3 targetPos)
    {
        Helper.V3ToNetV3(curPos, ref selfPosition);
        // Only yaw is sent as direction; no other selfDir component is ever written.
        selfDir.y = MainCharacterBase.instance.m_transform.rotation.eulerAngles.y;
        Helper.V3ToNetV3(targetPos, ref targetPosition);
        // The request and vector fields are reused between sends; only AbsInfo is created anew.
        moveRequest.absInfos = new AbsInfo();
        moveRequest.absInfos.direction = selfDir;
        moveRequest.absInfos.position = selfPosition;
        moveRequest.absInfos.targetPosition = targetPosition;
        moveRequest.mapId = SceneManager.Instance.CurSceneMapId;
        TCPConnection.instance.Send(MID.ModifyReq, moveRequest);
    }

    public static NavmeshFind Install(GameObject go)
    {
        return UITools.AddMissComponent<NavmeshFind>(go);
    }
}
