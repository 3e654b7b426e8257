/*
 * Drives the main character's controlled fall: each frame the fall speed grows under a fixed
 * gravity up to a cap, is added below the camera-relative input direction, and is applied through
 * the base fall helper. The isOnLand flag ties the navmesh landing check to the fall helper, which
 * can also set it through its ref parameter; once set, falling stops until the mount helper
 * reports ground state. Release sends a stop message and clears both speed and flag.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Game;
using UnityEngine.AI;

public class ControlFallingState : MoveControlStateBase
{ 
    //现有表现方式为从给定高度以给定速度下坠
    
    private const float gravity = 5f;
    /// <summary>
    /// With gravity 5 the speed reaches this cap after two seconds of falling (10 / 5).
    /// </summary>
    private const float speedMax = 10f;//升高，下坠效果强烈
    private float fallspeed;
    private bool isOnLand;
    private Tweener tweenerRecover;
    public ControlFallingState()
    {
    }

    public override void Enter(CharacterUnitBase character, params object[] args)
    {
        Reset();
        character.GetSkillControl().EndSkill();
    }

    public override bool KindOf(MoveStateEnum e)
    {
        return e == MoveStateEnum.ControlFall;
    }

    public override void OnRelease(CharacterUnitBase character, params object[] args)
    {
        SendMessage(character, character.m_transform.position, Vector3.zero, character.m_transform.position);
        sendTime = GameDefine.MOVE_SENDMESSAGE_INTERVAL * 0.8f;
        fallspeed = 0;
        isOnLand = false;
    }

   

    public override void Update(CharacterUnitBase character)
    {
        
       // Ground state clears the flag so that a later fall can detect landing again.
       if (Util.BaseManager<MainCharacterMountHelper>.instance.CurrentFlyState == (int)CharacterMountStateType.Ground_State)
        {
            isOnLand = false;
        } 

       NavMeshHit hit;
        
       var npos= Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position;
       // The nearest navmesh point within 1000 units counts as the ground; the character has
       // landed once its height is at or below that point.
       if (NavMesh.SamplePosition(npos, out hit, 1000, NavMesh.AllAreas)&& !isOnLand)
       {
           if (npos.y <= hit.position.y)
           {
               isOnLand = true;
               var dir= Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance().mTransform.localRotation * GameGlobalData.moveControlDir;

               MainCharacterFallOnLand(dir,hit.position);
               // While the 0.4 second delayed reset is still playing, repeated landings skip both
               // wings requests, so only one sequence runs at a time.
               if(tweenerRecover== null || !tweenerRecover.IsPlaying())
               {
                   Util.BaseManager<MainCharacterMountHelper>.instance.RequestWingsStatus(3);
                   tweenerRecover = Util.Helper.AddDelayAction(0.4f, () => {  Util.BaseManager<MainCharacterMountHelper>.instance.RequestWingsStatus(0); });
               }
           }
       }

        if (!isOnLand)
        {
            if (Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance() == null)
                return;
            fallspeed = Mathf.Clamp(fallspeed + Time.deltaTime * gravity, 0,  speedMax);
            Vector3 dir = Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance()
                .mTransform.localRotation * GameGlobalData.moveControlDir;
            dir.Normalize();
            // The input direction is unit length, so at full speed the downward part outweighs
            // sideways steering ten to one.
            dir += Vector3.down * fallspeed;
            if (!dir.Equals(Vector3.zero))
            {
                MainCharacterFallByDirection(dir, ref isOnLand);
            }
            //character控制方向下落   
        }
    }
}
