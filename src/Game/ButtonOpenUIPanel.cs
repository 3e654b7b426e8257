/*
 * In Awake, registers a pointer-click trigger that asks UIManager to show the panel named
 * panelName. A null or empty name registers nothing, and the name is read again at each click.
 */
using UnityEngine;
using UIFrameWork;
using UnityEngine.EventSystems;

namespace Game
{
    /// <summary>
    /// 按钮绑定打开界面的脚本
    /// </summary>
    public class ButtonOpenUIPanel : MonoBehaviour
    {
        public string panelName;

        private void Awake()
        {
            if (string.IsNullOrEmpty(panelName))
                return;
            UIBase.AddEventTrigger(this.gameObject, EventTriggerType.PointerClick, (data) =>
            {
                UIManager.Instance.ShowUI(panelName);
            });
        }
    }
}
