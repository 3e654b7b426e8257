/*
 * Forces `timeScale` onto Time.timeScale every frame and raises single-mode trigger events. While
 * this component is enabled, its value overrides any other time-scale change.
 */
using Util;
using Util.SingleInstance;
using UnityEngine;

namespace SingleMode
{
    public class TimeScaleControl : MonoBehaviour
    {
        public float timeScale;

        /// <summary>
        /// Raises SM_Event_Trigger with `type`; StoryMode_ChapterOne maps 1, 2 and 3 to its steps
        /// 21, 30 and 44.
        /// </summary>
        public void SingleModeTrig(int type)
        {
            SingleInstance<Game.GameEventManager>.Instance.OnEvent<int>(Game.GameEventEnum.SM_Event_Trigger, type);
        }

        public void SetTimeScale(float scale)
        {
            timeScale = scale;
        }

        private void Update()
        {
            // If `timeScale` is left at 0, the game stays frozen as long as this component runs.
            Time.timeScale = timeScale;
        }
    }
}
