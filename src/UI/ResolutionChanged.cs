/*
 * Whenever Unity reports a change to this RectTransform's size, such as after a resolution change,
 * logs a line and raises the Resolution_Changed game event.
 */
using UnityEngine;
using Game;
using Util.SingleInstance;

namespace UI
{
    //分辨率变化时重绘注视图
    public class ResolutionChanged : MonoBehaviour
    {
        private void OnRectTransformDimensionsChange()
        {
            Debug.Log("重绘一张全局深度图");
            GameEventManager.instance.OnEvent(Game.GameEventEnum.Resolution_Changed);
        }
    }
}
