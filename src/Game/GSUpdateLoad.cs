/*
 * Asset update state: initialises UpdateAssets, then runs resource extraction when
 * AppConst.UpdateMode is on, or reports completion at once otherwise. Both paths end in
 * DispatchUpdateComplete.
 */
using Util;
using Util.Network;
using Util.SingleInstance;
using UIFrameWork;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 加载过度状态
    /// </summary>
    public class GSUpdateLoad : GameState
    {
        public override void Enter(GameStateData data, params object[] args)
        {
            UpdateAssets.Init();
            if (AppConst.UpdateMode)
            {
                StartUpdateAssets();
            }
            else
            {
                UpdateAssets.Instance.DispatchUpdateComplete();
            }
        }

        //资源更新
        private void StartUpdateAssets()
        {
            UpdateAssets.Instance.ShowUpdatePanel = true;
            // The update panel stays visible until this callback runs. The callback resets the
            // keep-alive receive counter before dispatching completion, then hides the panel.
            UpdateAssets.Instance.CheckExtractResource(() =>
            {
                SingleInstance<TCPConnection>.Instance.m_keepAliveRecvCounter.ResetCounter();
                UpdateAssets.Instance.DispatchUpdateComplete();
                UpdateAssets.Instance.ShowUpdatePanel = false;
                Debug.Log("更新完成");
            });
        }

        public override GameStateEnum GetStateEnum()
        {
            return GameStateEnum.UpdateLoad;
        }

        public override void Update(GameStateData data)
        {
        }

        public override void Release(GameStateData data, params object[] args)
        {
        }

      
    }
}
