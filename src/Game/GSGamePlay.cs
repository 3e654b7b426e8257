/*
 * Gameplay state: on entry the EffectQueuePlay object is given a CameraChangeSys if it lacks one.
 * While the state is current, each state-machine update advances the skill indicator manager.
 */
using System.Security.Cryptography;
using UnityEngine;

using Util;
using Util.SingleInstance;
using ProtoMessage;
using UI;
using Util.Resources;

using UIFrameWork;
using DG.Tweening;


namespace  Game
{
    public class GSGamePlay:GameState
    {
        public override void Enter(GameStateData data, params object[] args)
        {
            // Adds a CameraChangeSys when this state is entered, unless one is already attached.
            if (EffectQueuePlay.Instance.gameObject.GetComponent<CameraChangeSys>() == null)
                EffectQueuePlay.Instance.gameObject.AddComponent<CameraChangeSys>();

            if (!SingleInstance<GameGlobalData>.instance.m_reconnection)
            {
                SingleInstance<GameGlobalData>.instance.m_reconnection = false;
            }

        }

       


        public override GameStateEnum GetStateEnum()
        {
            return GameStateEnum.Game_Play;
        }

        /// <summary>
        /// Skill indicators are ticked from here, so they advance only while Game_Play is the
        /// current state.
        /// </summary>
        public override void Update(GameStateData data)
        {
            SingleInstance<SkillIndicatorManager>.Instance.Update();
        }

        public override void Release(GameStateData data, params object[] args)
        {
        }

       
    }
}
