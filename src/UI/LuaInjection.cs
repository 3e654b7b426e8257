using System;

namespace UI
{
    /// <summary>
    /// An object set on a Lua-driven panel in the prefab and handed to its script under name.
    /// </summary>
    [Serializable]
    public class LuaInjection
    {
        public string name;
        public UnityEngine.Object value;
    }
}
