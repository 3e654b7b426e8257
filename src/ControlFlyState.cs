/*
 * Steers the main character in controlled flight and banks its mesh with sideways input. Enter
 * caches the mesh transform that banking and release both use. Update blends camera-relative
 * input, the vertical fly input and, while charging, the character's forward vector; it moves the
 * character, pulls it back when it strays from the navmesh, and tilts the mesh around Z. Release
 * sends a stop message and tweens the tilt back to zero over half a second.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Game;
using UnityEngine.AI;


public class ControlFlyState : MoveControlStateBase
{
    private Tweener tweenerRecover;
    private Transform rotateTarget;
    private float targetEularZ;
    public ControlFlyState()
    {
    }

    public override void Enter(CharacterUnitBase character, params object[] args)
    {
        Reset();
        character.GetSkillControl().EndSkill();
        rotateTarget = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl.transform;
    }

    public override bool KindOf(MoveStateEnum e)
    {
        return e == MoveStateEnum.ControlFly;
    }

    public override void OnRelease(CharacterUnitBase character, params object[] args)
    {
        SendMessage(character, character.m_transform.position, Vector3.zero, character.m_transform.position);
        sendTime = GameDefine.MOVE_SENDMESSAGE_INTERVAL * 0.8f;
        // Killing a tween that is still playing keeps two rotations from fighting over the same
        // transform.
        if (tweenerRecover != null && tweenerRecover.IsPlaying())
        {
            tweenerRecover.Kill();
        }

        if (rotateTarget != null)
        {
            tweenerRecover = rotateTarget.DOLocalRotate(Vector3.zero, 0.5f);
        }
    }

    public override void Update(CharacterUnitBase character)
    {
        if (Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance() == null)
            return;

        Vector3 dir = Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance().mTransform.localRotation * GameGlobalData.moveControlDir;
        dir.Normalize();
        //优化逻辑后这里只做飞行状态下的控制
        dir = dir + GameGlobalData.flyControlDir ;
        if (GameGlobalData.isFlyCharge)
        {
            dir += Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.forward;
        }
        dir.Normalize();

        if (!dir.Equals(Vector3.zero))
        {
            MainCharacterFlyByDirection(dir);
        }

        NavMeshHit hit;

        // If no navmesh point lies within 300 units but one lies within 400, the character is
        // snapped onto it and a tip is raised; beyond 400 nothing happens.
        if (!NavMesh.SamplePosition(character.transform.position, out hit, 300, NavMesh.AllAreas))
        {
            if (NavMesh.SamplePosition(character.transform.position, out hit, 400, NavMesh.AllAreas))
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(43));
                character.transform.position = hit.position;
            }
        }

        if (rotateTarget != null)
        {
            float currZ = rotateTarget.localEulerAngles.z;
            // Euler angles come back in 0..360, so values above 180 are mapped to a signed tilt,
            // for example 350 becomes -10.
            if (currZ > 180)
            {
                currZ -= 360;
            }
            // Input to the right past the threshold tilts toward the negative limit and input to
            // the left toward the positive one, both scaled by input strength; otherwise the tilt
            // eases back to zero.
            if (GameGlobalData.moveControlDir.x > GameDefine.MAINCHARACTER_FLY_SLOPE_THRESHOLD)
            {
                currZ = Mathf.Max(-GameDefine.MAINCHARACTER_FLY_SLOPE_DEGREE, currZ - GameDefine.MAINCHARACTER_FLY_SLOPE_SPEED * GameGlobalData.moveControlDir.x * Time.deltaTime);
            }
            else if (GameGlobalData.moveControlDir.x < -GameDefine.MAINCHARACTER_FLY_SLOPE_THRESHOLD)
            {
                currZ = Mathf.Min(GameDefine.MAINCHARACTER_FLY_SLOPE_DEGREE, currZ + GameDefine.MAINCHARACTER_FLY_SLOPE_SPEED * -GameGlobalData.moveControlDir.x * Time.deltaTime);
            }
            else
            {
                currZ = Mathf.MoveTowards(currZ, 0, GameDefine.MAINCHARACTER_FLY_SLOPE_SPEED * Time.deltaTime);
            }
            rotateTarget.localEulerAngles = new Vector3(0, 0, currZ);
        }
    }
}
