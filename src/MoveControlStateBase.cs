/*
 * Base class for the movement states of a character's state machine. Subclasses supply Enter,
 * Update, KindOf and OnRelease, and Release simply forwards to OnRelease. The protected helpers
 * move the main character one frame at a time: walking clamped to the nav mesh, flying that climbs
 * toward the ground beneath, falling until contact, and placing on landing. Each helper
 * accumulates frame time in sendTime and calls SendMessage once it passes
 * GameDefine.MOVE_SENDMESSAGE_INTERVAL. SendMessage refills and resends one ModifyRequest built in
 * the constructor.
 */
using DG.Tweening;
using Game;
using UnityEngine;
using UnityEngine.AI;
using Util;
using Util.Network;
using Util.SingleInstance;




public abstract class MoveControlStateBase : IState<CharacterUnitBase>
{
    public abstract void Enter(CharacterUnitBase data, params object[] args);

    public abstract void Update(CharacterUnitBase data);

    public abstract bool KindOf(MoveStateEnum e);

    public abstract void OnRelease(CharacterUnitBase data, params object[] args);

    public void Release(CharacterUnitBase data, params object[] args)
    {
        // Release adds nothing of its own; all cleanup lives in the subclass's OnRelease.
        OnRelease(data, args);
    }

    /// <summary>
    /// Last direction and position sent to the server, written by SendMessage and zeroed by Reset.
    /// </summary>
    protected Vector3 m_netCurDir = Vector3.zero;
    protected Vector3 m_netCurPos = Vector3.zero;

    /// <summary>
    /// Time accumulated since the last throttled send; one counter per state instance, shared by
    /// all the movement helpers.
    /// </summary>
    protected float sendTime = 0;

    private ProtoMessage.Vector3 m_msgPos = new ProtoMessage.Vector3();
    private ProtoMessage.Vector3 m_msgDir = new ProtoMessage.Vector3();
    private ProtoMessage.Vector3 m_msgTarget = new ProtoMessage.Vector3();
    /// <summary>
    /// One request object is reused for every send, so nothing new is allocated per message.
    /// </summary>
    private ProtoMessage.ModifyRequest m_msg = new ProtoMessage.ModifyRequest();

    protected MoveControlStateBase()
    {
        m_msg.absInfos = new ProtoMessage.AbsInfo();

        // The request's absInfos is wired once to the three vectors, so later in-place writes to
        // them are what gets sent.
        m_msg.absInfos.direction = m_msgDir;
        m_msg.absInfos.position = m_msgPos;
        m_msg.absInfos.targetPosition = m_msgTarget;
    }

    protected void Reset()
    {
        m_netCurDir = Vector3.zero;
        m_netCurPos = Vector3.zero;
        // When no camera controller exists yet, only a log line is written and auto-rotation is
        // left as is.
        if (CameraContrller.instance != null)
        {
            CameraContrller.instance.SetAutoRotateEnable(false);
        }
        else
        {
            Debug.Log("摄像机没有初始化完成");
        }
    }

    /// <summary>
    /// 通过方向来移动mainCharater角色
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="possive"></param>
    protected void MainCharacterMoveByDirection(Vector3 dir, bool possive = false)
    {
        //防止摇杆和WSAD冲突
        if (!Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.IsMoveAble && !possive)
        {
            return;
        }

        MainCharacterBase mainCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
        mainCharacter.mInfoBase.Dir = dir;
        Vector3 oldPos = mainCharacter.transform.position;
        // One frame's step along dir; for example, speed 6, deltaTime 0.02 and dir (1, 0, 0) move
        // 0.12 along x.
        Vector3 newPos = mainCharacter.transform.position + mainCharacter.mInfoBase.Dir * mainCharacter.mInfoBase.Speed * Time.deltaTime;
        NavMeshHit navMeshHit;
        // If the step crosses a nav mesh edge, the new position is pulled back to the hit point
        // and nudged 0.033 along the edge normal, or along +x when the normal is zero.
        if (NavMesh.Raycast(oldPos, newPos, out navMeshHit,NavMesh.AllAreas))
        {
            if (!navMeshHit.normal.Equals(Vector3.zero))
            {
                newPos = navMeshHit.position + navMeshHit.normal * 0.033f;
            }
            else
            {
                newPos = navMeshHit.position + Vector3.right * 0.033f;
            }
        }

        // The step is accepted only if nav mesh lies within 1 unit, and the character then takes
        // the mesh's height there.
        if (NavMesh.SamplePosition(newPos, out navMeshHit, 1f, NavMesh.AllAreas))
        {
            newPos.y = navMeshHit.position.y;
            mainCharacter.transform.position = newPos;
        }
        else
        {
            //没有mesh的地方坠落
            if (mainCharacter.GetCharacterType() == CharacterType.MainCharacter && mainCharacter.meshControl != null && mainCharacter.meshControl.IsMountNow
                && MainCharacterMountHelper.instance.CurrentFlyState == WingStatusEnum.None)
            {
                // A mounted character off the mesh, with no wing state active, moves through its
                // CharacterController and then drops 10 units per second. If that drop touches
                // nothing, the wing state is set to Falling.
                var characterController = mainCharacter.GetComponentInChildren<CharacterController>();
                CollisionFlags moveFlag = characterController.Move(newPos - oldPos);
                moveFlag = characterController.Move(Vector3.down * 10f * Time.deltaTime);

                if (moveFlag == CollisionFlags.None)
                {
                    MainCharacterMountHelper.instance.RequestWingsStatus(WingStatusEnum.Falling);
                }
            }
        }

        sendTime += Time.deltaTime;
        if (sendTime > GameDefine.MOVE_SENDMESSAGE_INTERVAL)
        {
            sendTime = 0;
            SendMessage(mainCharacter, oldPos, dir, newPos);
        }
    }

    /// <summary>
    /// 通过方向来移动mainCharater角色
    /// </summary>
    /// <param name="dir"></param>
    protected void MainCharacterFlyByDirection(Vector3 dir)
    {
        MainCharacterBase mainCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;

        // Charged flight goes 1.5 times as fast.
        var speedRatio = GameGlobalData.isFlyCharge ? 1.5f : 1f;
        // Forward is turned toward dir by at most deltaTime times the fly rotate speed in radians,
        // keeping unit length; dir's vertical part is then applied directly.
        Vector3 flyDir = Vector3.RotateTowards(mainCharacter.transform.forward, dir,
            (Time.deltaTime * GameDefine.MAINCHARACTER_FLY_ROTATE_SPEED), 0.0f);
        flyDir.y = dir.y;
        mainCharacter.mInfoBase.Dir = new Vector3(flyDir.x, 0f,flyDir.z).normalized;
        Vector3 curPos = mainCharacter.transform.position;
        Vector3 newPos = mainCharacter.transform.position + flyDir * mainCharacter.mInfoBase.Speed * Time.deltaTime *speedRatio;
        // Flight height is capped at 150.
        newPos.y = Mathf.Min(newPos.y,150);
        NavMeshHit navMeshHit;
        if (NavMesh.SamplePosition(newPos, out navMeshHit, 200f, NavMesh.AllAreas))
        {
            // If the nav mesh found within 200 units is above the new point, the climb per frame
            // is limited to twice the step. The move is then rescaled to the normal step length.
            // For example, speed 10, deltaTime 0.02 and ratio 1 give a 0.2 step and at most 0.4 of
            // lift.
            if (navMeshHit.position.y > newPos.y)
            {
                newPos.y = Mathf.Min(navMeshHit.position.y, newPos.y + mainCharacter.mInfoBase.Speed * Time.deltaTime * speedRatio *2);
                newPos = mainCharacter.transform.position + (newPos - curPos).normalized * mainCharacter.mInfoBase.Speed * Time.deltaTime * speedRatio;
            }
            mainCharacter.GetComponentInChildren<CharacterController>().Move(newPos - curPos);
        }
        else
        {
            //坠落
            if (mainCharacter.GetCharacterType() == CharacterType.MainCharacter)
            {

                // No nav mesh within 200 units: the main character still moves by the unchecked
                // step through its controller.
                mainCharacter.GetComponentInChildren<CharacterController>().Move(newPos - curPos);
            }          
        }

        sendTime += Time.deltaTime;
        if (sendTime > GameDefine.MOVE_SENDMESSAGE_INTERVAL)
        {
            sendTime = 0;
            SendMessage(mainCharacter, curPos, dir, newPos);
        }
    }

    protected void MainCharacterFallByDirection(Vector3 dir,ref bool isOnLand)
    {
        MainCharacterBase mainCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
        mainCharacter.mInfoBase.Dir = new Vector3(dir.x, 0f, dir.z).normalized;
        Vector3 curPos = mainCharacter.transform.position;
        Vector3 newPos = mainCharacter.transform.position + dir * mainCharacter.mInfoBase.Speed * Time.deltaTime;

        if(!isOnLand && mainCharacter.GetCharacterType() == CharacterType.MainCharacter)
        {
            // While airborne, the fall goes through the CharacterController; any collision flag
            // counts as landing.
            CollisionFlags flags = mainCharacter.GetComponentInChildren<CharacterController>().Move(newPos - curPos);

            if(flags !=CollisionFlags.None)
            {
                // On landing, wings are requested on and the position is sent at once, outside the
                // throttle. Half a second later the wing state is reset to None.
                isOnLand = true;
                MainCharacterMountHelper.instance.RequestWingsStatus(WingStatusEnum.WingOn);
                SendMessage(mainCharacter, curPos, dir, newPos);
                Helper.AddDelayAction(0.5f, () =>
                {
                    MainCharacterMountHelper.instance.RequestWingsStatus(WingStatusEnum.None);
                });
            }
        }

        sendTime += Time.deltaTime;
        if (sendTime > GameDefine.MOVE_SENDMESSAGE_INTERVAL)
        {
            sendTime = 0;
            SendMessage(mainCharacter, curPos, dir, newPos);
        }
    }

    protected void MainCharacterFallOnLand(Vector3 dir, Vector3 newPos)
    {
        MainCharacterBase mainCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
        mainCharacter.mInfoBase.Dir = dir;
        Vector3 curPos = mainCharacter.transform.position;
        // Places the character on the given landing point directly, with no nav mesh check.
        mainCharacter.transform.position = newPos;

        sendTime += Time.deltaTime;
        if (sendTime > GameDefine.MOVE_SENDMESSAGE_INTERVAL)
        {
            sendTime = 0;
            SendMessage(mainCharacter, curPos, dir, newPos);
        }
    }

    protected void SendMessage(CharacterUnitBase character, Vector3 curPos, Vector3 curDir, Vector3 targetPos)
    {
        // In single-player mode no network message is sent, and the cached net position and
        // direction are not updated.
        if (GameGlobalData.SINGLE_MODE)
        {
            return;
        }

        if (character.GetCharacterType() == CharacterType.MainCharacter)
        {
            m_netCurDir = curDir;
            m_netCurPos = curPos;
            Helper.V3ToNetV3(curPos, ref m_msgPos);
            // Only the y component of the direction message is written, and it comes from the
            // transform's current yaw rather than from curDir.
            m_msgDir.y = character.m_transform.rotation.eulerAngles.y;
            Helper.V3ToNetV3(targetPos, ref m_msgTarget);
            // The send moment is recorded in ticks on the global game data.
            SingleInstance<GameGlobalData>.instance.m_time = System.DateTime.Now.Ticks;

            m_msg.mapId = SingleInstance<SceneManager>.Instance.CurSceneMapId;
            // The message ID stored in the request selects the packet type for the TCP send.
            SingleInstance<TCPConnection>.instance.Send((int)m_msg.msgID, m_msg);
        }
    }
}
