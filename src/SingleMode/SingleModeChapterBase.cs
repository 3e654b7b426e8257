/*
 * Abstract base for chapter behaviours; each subclass supplies its own setup in OnInit.
 */
using UnityEngine;

namespace SingleMode
{
    /// <summary>
    /// 章节基
    /// </summary>
    public abstract class SingleModeChapterBase : MonoBehaviour
    {
        public abstract void OnInit();
    }
}
