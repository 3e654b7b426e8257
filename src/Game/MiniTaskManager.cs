/*
 * Declares a serializable task entry that pairs two UI text fields with state and counters hidden
 * from the inspector, and a BaseManager singleton holding a list of such entries whose Init, Free
 * and Dispose do nothing.
 */
using System.Collections.Generic;
using UIFrameWork;
using Util;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    [System.Serializable]
    public class MiniTaskItem
    {
        public Text textTitle;
        public Text textContent;

        [HideInInspector] public MiniTaskState state;
        [HideInInspector] public int curCount;
        [HideInInspector] public int targetCount;
    }

    public class MiniTaskManager : BaseManager<MiniTaskManager>
    {
        private List<MiniTaskItem> taskList = new List<MiniTaskItem>();

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        public override void Init()
        {
        }
    }
}
