/*
 * Login state: shows the loading panel, preloads the bundles listed in bundlePreLoad and reports
 * progress through LoadingUI_Progress events. Once loading counts as done it either starts the
 * guest login stage or opens the login panel. Completion is stored in isLoadComplete on this
 * reused state object, so a later Enter can skip preloading.
 */
using System;
using Util.SingleInstance;
using Util.Resources;
using UIFrameWork;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 登录
    /// </summary>
    public class GSLogin : GameState
    {
        /// <summary>
        /// Set only in the per-bundle callback; with an empty bundle list it stays false, and every
        /// Enter takes the empty-list path.
        /// </summary>
        private bool isLoadComplete = false;

        //需要预加载的资源路径
        string[] bundlePreLoad = new string[] { };
        public override void Enter(GameStateData data, params object[] args)
        {
            UIBase loginPanel = UIManager.Instance.GetPanel("ui_login_panel");
            // An existing login panel is made visible again before the loading panel is shown.
            if (loginPanel != null)//断线重连
                loginPanel.gameObject.SetActive(true);

            UIManager.Instance.ShowUI("ui_loading_panel");

            float percent = 0.0f;
            // Each finished bundle adds this share, so all bundles together reach 0.95; for
            // example, four bundles add 0.2375 each.
            float progress = 0.95f / bundlePreLoad.Length;
            if (!isLoadComplete)
            {

                // Nothing to load: progress jumps straight to 1 and login starts at once; the loop
                // below then runs zero times.
                if (bundlePreLoad.Length == 0)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent<float,string>(GameEventEnum.LoadingUI_Progress, 1f, string.Empty);
                    if (AppConst.IsGuestMode)
                    {
                        GSGuest.DispathchLoadRes(GSGuest.Type.Login);
                    }
                    else
                    {
                        UIManager.Instance.ShowUI("ui_login_panel");
                    }

                }
                foreach(string bundleName in bundlePreLoad)
                {
                    SingleInstance<ResourceManager>.instance.PreLoadBunder(
                        bundleName, () =>
                        {
                            // Callbacks share percent through the closure: with two bundles the
                            // first raises it to 0.475 and the second to 0.95, which passes the
                            // 0.9 threshold and completes loading.
                            percent += progress;
                            Debug.Log(string.Format("{0}预加载完毕",bundleName));
                            if (percent >= 0.9f)
                            {
                                SingleInstance<GameEventManager>.Instance.OnEvent<float,string>(GameEventEnum.LoadingUI_Progress, 1f, string.Empty);
                                isLoadComplete = true;
                                if (AppConst.IsGuestMode)
                                {
                                    GSGuest.DispathchLoadRes(GSGuest.Type.Login);
                                }
                                else
                                {
                                    UIManager.Instance.ShowUI("ui_login_panel");
                                }
                            }
                            else
                            {
                                SingleInstance<GameEventManager>.Instance.OnEvent<float,string>(GameEventEnum.LoadingUI_Progress, percent, string.Empty);
                            }
                        }
                    );
                    
                }
              
            }
            else
            {
                // Already loaded: reports full progress and opens the login panel, without the
                // guest-mode branch.
                SingleInstance<GameEventManager>.Instance.OnEvent<float,string>(GameEventEnum.LoadingUI_Progress, 1f, string.Empty);
                UIManager.Instance.ShowUI("ui_login_panel");
            }
        }

        public override GameStateEnum GetStateEnum()
        {
            return GameStateEnum.Login;
        }

        public override void Update(GameStateData data)
        {
        }

        public override void Release(GameStateData data, params object[] args)
        {
        }
    }
}
