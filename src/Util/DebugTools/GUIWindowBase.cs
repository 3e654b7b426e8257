using UnityEngine;

namespace Util.DebugTools
{
    /// <summary>
    /// Base of the in-game debug windows: the window's screen rect, and DrawWindow for its content.
    /// </summary>
    public abstract class GUIWindowBase
    {
        protected Rect m_rect;

        public GUIWindowBase(Rect rect)
        {
            m_rect = rect;
        }

        protected abstract void DrawWindow();
    }
}
