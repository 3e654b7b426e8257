/*
 * Enters character creation. In guest mode it hands off to GSGuest's CreateRole stage. Otherwise
 * it loads the login scene and, when loading finishes, sets up that scene, opens the creation
 * panel and releases the wait indicator.
 */
using UnityEngine;

using Util;
using UIFrameWork;
using Util.SingleInstance;

namespace Game
{
    public class GSCreateRole : GameState
    {
        public override void Enter(GameStateData data, params object[] args)
        {
            if (AppConst.IsGuestMode)
            {
                GSGuest.DispathchLoadRes(GSGuest.Type.CreateRole);
            }
            else
            {
                SceneLoader.LoadScene("denglujiemian", SceneLoadComplete, null);
            }
        }

        public override GameStateEnum GetStateEnum()
        {
            return GameStateEnum.Create_Role;
        }
        
        public override void Update(GameStateData data)
        {
        }

        public override void Release(GameStateData data, params object[] args)
        {
        }

        
        /// <summary>
        /// Called by SceneLoader only after the scene has loaded, so InitScene and the panel both
        /// work on the loaded scene.
        /// </summary>
        private void SceneLoadComplete(bool b)
        {
            LoginSystem.instance.InitScene();
            UIManager.Instance.ShowUI("ui_create_character_panel");
            WaitForResponse.Release();
        }
       
    }
}
