/*
 * Startup state: Enter brings up the resource, upload, scene, monster, skill, effect, wizard and
 * skill-indicator managers in sequence. The first Update then moves straight to Login, so anything
 * Enter starts asynchronously may still be loading when the login state begins.
 */
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Util.Resources;

using Upload;
using UnityEngine;


namespace Game
{
    public class GSInit : GameState
    {
        public override void Enter(GameStateData data, params object[] args)
        {

            ResourceManager.GetInstance();
            UploadMangager.Install();
             SceneGroup.instance.LoadFile("Scenes");
           MonsterDefManager.Instance.InitAllMonsters();
           //数据加载
           SkillEffectManager.instance.LoadByGame();

           GameDefine.LoadByGame();

            EffectManager.instance.PreLoadEffect();


            WizardInfoManager.GetInstance();

            SkillIndicatorManager.Instance.Initialize();

        }

        public override void Update(GameStateData data)
        {
                // Runs on the first tick after Enter, so this state lasts a single update.
                GSM.instance.ChangeState(GameStateEnum.Login);
        }

   

        public override void Release(GameStateData data, params object[] args)
        {
        }

        /// <summary>
        /// GameStateMachine registers this object under the Logo key, which is also the state
        /// GSGuest switches to.
        /// </summary>
        public override GameStateEnum GetStateEnum()
        {
            return GameStateEnum.Logo;
        }

        private void ChechNetWork()
        {


            switch (Application.internetReachability)
            {
                case NetworkReachability.NotReachable:
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    break;
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    break;
            }

        }
    }
}
