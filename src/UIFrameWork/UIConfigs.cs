using UnityEngine.UI;
using UnityEngine;

namespace UIFrameWork
{
    /// <summary>
    /// 层级
    /// </summary>
    public enum UILayer
    {
        /// <summary>
        /// Values rise from Background to Top, and default(UILayer) is Background.
        /// </summary>
        Background = 0,
        Default = 1,
        Popup = 2,
        Top = 3,
    }

    /// <summary>
    /// 窗口类型
    /// </summary>
    public enum UIType
    {
        Window = 0,
        Dialog = 1,
    }

    /// <summary>
    /// 销毁模式
    /// </summary>
    public enum UIDestroyModel
    {
        /// <summary>
        /// SceneChange and Hide take implicit values 1 and 2, so a member inserted above them
        /// shifts their numbers.
        /// </summary>
        Never = 0,
        SceneChange,
        Hide
    }

    /// <summary>
    /// 关闭模式
    /// </summary>
    public enum UIHideModel
    {
        ActiveFalse = 0,
        ChangeLayer,
    }

    /// <summary>
    /// 面板预制体名 (the names UIManager.ShowUI / HideUI take)
    /// </summary>
    public static class UIPrefab
    {
        public const string TIPS_PANEL = "ui_tips_panel";
        public const string NPC_TIP_PANEL = "ui_npc_tip_panel";
        public const string ANNOUNCE_PANEL = "ui_announce_panel";
    }
}
