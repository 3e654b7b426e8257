/*
 * Wraps one named state whose behaviour lives in a Lua script. Each Enter reloads the script,
 * rebinds its on_enter, on_execute and on_exit functions, then calls on_enter. Execute and Exit
 * call the functions bound at the last Enter and do nothing when a function is absent.
 */
using UnityEngine;
using Util.SingleInstance;
using Util;
using Util.Resources;
using XLua;
using ProtoMessage;

namespace BSR
{
    /// <summary>
    /// 状态表类
    /// </summary>
    public class BSRState
    {
        /// <summary>
        /// 状态名
        /// </summary>
        public string stateName { get; private set; }

        /// <summary>
        /// 事件脚本
        /// </summary>
        public string targetScript { get; private set; }

        /// <summary>
        /// Lua functions are bound to this delegate type; CSharpCallLua marks it for XLua's
        /// Lua-to-delegate binding.
        /// </summary>
        [CSharpCallLua]
        public delegate void StateDelegate();

        protected StateDelegate onEnter;

        protected StateDelegate onExecute;

        protected StateDelegate onExit;

        protected BSRState()
        {
        }

        /// <summary>
        /// 状态表类
        /// </summary>
        /// <param name="_stateName">状态名</param>
        /// <param name="script">事件脚本</param>
        public BSRState(string _stateName, string script)
        {
            stateName = _stateName;
            targetScript = script;
        }

        private void LoadScript()
        {
            // The environment is named after the runtime type, and the three delegates are
            // replaced on every load.
            BaseManager<LuaManager>.Instance.LoadByScript(targetScript, this.GetType().Name, scriptEnv =>
            {
                scriptEnv.Get("on_enter", out onEnter);
                scriptEnv.Get("on_execute", out onExecute);
                scriptEnv.Get("on_exit", out onExit);
            });
        }

        public void Enter()
        {
            LoadScript();
            if (onEnter != null)
            {
                onEnter();
            }
        }

        public void Exit()
        {
            if (onExit != null)
            {
                onExit();
            }
        }

        public void Execute()
        {
            if (onExecute != null)
            {
                onExecute();
            }
        }
    }
}
