/*
 * Binds this panel to a Lua script environment. On load, it passes the serialized injections, the
 * button array and the panel itself into the script. It then reads the script's onshow function
 * and runs its onloaded function if one exists. OnShow forwards its arguments to that Lua
 * function.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util;
using System;
using XLua;

namespace UI
{
    public class PlayerOperationPanel : UIBase
    {
        [SerializeField]
        private LuaInjection[] injections;
        private UIParamsDelegate luaOnShow;
        [SerializeField]
        private Button[] buttonList;

        public override void OnLoaded()
        {
            base.OnLoaded();
            BaseManager<LuaManager>.Instance.BuildScriptEnv("LuaPlayerOperationPanel", "PlayerOperationPanel", (LuaTable scriptEnv) =>
            {
                foreach (var injection in injections)
                {
                    scriptEnv.Set(injection.name, injection.value);
                }
                scriptEnv.Set("buttonlist", buttonList);
                scriptEnv.Set("self", this);
                // luaOnShow is set only inside this callback. Until the callback has run, or if
                // the script defines no onshow, OnShow skips the Lua call.
                scriptEnv.Get("onshow", out luaOnShow);
                Action onLoaded = scriptEnv.Get<Action>("onloaded");
                if (onLoaded != null)
                {
                    onLoaded();

                }
            });
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            if (luaOnShow != null)
            {
                luaOnShow(_args);
            }
        }

        public void CloseClick()
        {
            HideSelf();
        }
    }
}
