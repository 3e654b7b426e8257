using System;
using Util.Resources;
using XLua;

namespace Util
{
    /// <summary>
    /// Owns the one Lua environment. Scripts run in their own table whose lookups fall back to the
    /// globals, and the caller gets that table once the script has run.
    /// </summary>
    public class LuaManager : BaseManager<LuaManager>
    {
        private LuaEnv m_luaEnv;

        public override void Init()
        {
        }

        public LuaEnv GetLuaEnv()
        {
            if (m_luaEnv == null)
            {
                m_luaEnv = new LuaEnv();
            }
            return m_luaEnv;
        }

        /// <summary>
        /// Loads the script text asset "scriptName" through ResourceManager and runs it as chunkName.
        /// </summary>
        public void BuildScriptEnv(string scriptName, string chunkName, Action<LuaTable> onBuilt)
        {
            SingleInstance.SingleInstance<ResourceManager>.instance.LoadText(scriptName, (asset) =>
            {
                if (asset != null)
                {
                    LoadByScript(asset.text, chunkName, onBuilt);
                }
            });
        }

        public void LoadByScript(string script, string chunkName, Action<LuaTable> onBuilt)
        {
            LuaEnv env = GetLuaEnv();
            LuaTable scriptEnv = env.NewTable();
            LuaTable meta = env.NewTable();
            meta.Set("__index", env.Global);
            scriptEnv.SetMetaTable(meta);
            meta.Dispose();
            env.DoString(script, chunkName, scriptEnv);
            if (onBuilt != null)
            {
                onBuilt(scriptEnv);
            }
        }

        public override void Dispose()
        {
            if (m_luaEnv != null)
            {
                m_luaEnv.Dispose();
                m_luaEnv = null;
            }
        }

        public override void Free()
        {
        }
    }
}
