using UnityEngine;

namespace UIFrameWork
{
    /// <summary>
    /// Base of every panel that UIManager opens by its ui name. The layer, type, destroy and hide
    /// models come from the prefab. UIManager calls OnLoaded once after the panel is created, then
    /// PreShow, OnShow and OnSortingOrderChange on each show, and OnHide on each hide.
    /// </summary>
    public class UIBase : MonoBehaviour
    {
        public UILayer uiLayer = UILayer.Default;
        public UIType uiType = UIType.Window;
        public UIDestroyModel destroyModel = UIDestroyModel.Never;
        public UIHideModel hideModel = UIHideModel.ActiveFalse;

        /// <summary>
        /// The ui name it was opened by, e.g. "ui_login_panel".
        /// </summary>
        public string UIName { get; set; }

        public bool IsShow { get; set; }

        public virtual void OnLoaded()
        {
        }

        public virtual void PreShow(UIBase _pre_ui, params object[] _args)
        {
        }

        public virtual void OnShow(UIBase _pre_ui, params object[] _args)
        {
        }

        public virtual void OnHide(UIBase _next_ui)
        {
        }

        /// <summary>
        /// Applies the order the manager gives this panel to its own Canvas, if it has one.
        /// </summary>
        public virtual void OnSortingOrderChange(int _newOrder)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas != null)
            {
                canvas.overrideSorting = true;
                canvas.sortingOrder = _newOrder;
            }
        }

        public void HideSelf()
        {
            UIManager.Instance.HideUI(this);
        }
    }
}
