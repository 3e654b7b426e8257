using System;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;
using Util.SingleInstance;
using XLua;


namespace UIFrameWork
{
    /// <summary>
    /// 界面委托
    /// </summary>
    /// <param name="sprite"></param>
    [CSharpCallLua]
    public delegate void UISpriteDelegate(UnityEngine.Sprite sprite);

    /// <summary>
    /// 参数回调
    /// </summary>
    /// <param name="args"></param>
    [CSharpCallLua]
    public delegate void UIParamsDelegate(System.Object[] args);
}

namespace UIFrameWork
{
    /// <summary>
    /// Opens panels by ui name: loads the prefab "name.prefab" through ResourceManager, creates it
    /// under the root canvas on its layer, drives its life cycle and hides or destroys it as its
    /// UIHideModel and UIDestroyModel say. It sits on the scene's "UIRootCanvas" object.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        private static UIManager s_instance;

        public static UIManager Instance
        {
            get
            {
                if (s_instance == null)
                {
                    GameObject root = GameObject.Find("UIRootCanvas");
                    if (root == null)
                    {
                        root = new GameObject("UIRootCanvas", typeof(RectTransform), typeof(Canvas));
                        root.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
                        DontDestroyOnLoad(root);
                    }
                    s_instance = root.GetComponent<UIManager>();
                    if (s_instance == null)
                    {
                        s_instance = root.AddComponent<UIManager>();
                    }
                }
                return s_instance;
            }
        }

        public static UIManager instance { get { return Instance; } }

        private class Pending
        {
            public object[] args;
            public Action callback;
        }

        private const int HIDE_LAYER = 31;
        private readonly System.Collections.Generic.Dictionary<string, UIBase> m_panels = new System.Collections.Generic.Dictionary<string, UIBase>();
        private readonly System.Collections.Generic.Dictionary<string, Pending> m_loading = new System.Collections.Generic.Dictionary<string, Pending>();
        private readonly System.Collections.Generic.List<UIBase> m_shown = new System.Collections.Generic.List<UIBase>();
        private Transform[] m_layers;
        private UIBase m_top;

        public Canvas RootCanvas { get { return GetComponent<Canvas>(); } }

        public Camera UICamera { get { return RootCanvas != null ? RootCanvas.worldCamera : null; } }

        public bool isBackGroundEnable { get { return GetLayer(UILayer.Background).gameObject.activeSelf; } }

        private void Awake()
        {
            s_instance = this;
        }

        private Transform GetLayer(UILayer layer)
        {
            if (m_layers == null)
            {
                string[] names = Enum.GetNames(typeof(UILayer));
                m_layers = new Transform[names.Length];
                for (int i = 0; i < names.Length; i++)
                {
                    Transform t = transform.Find(names[i]);
                    if (t == null)
                    {
                        RectTransform rt = new GameObject(names[i], typeof(RectTransform)).GetComponent<RectTransform>();
                        rt.SetParent(transform, false);
                        rt.anchorMin = Vector2.zero;
                        rt.anchorMax = Vector2.one;
                        rt.offsetMin = Vector2.zero;
                        rt.offsetMax = Vector2.zero;
                        t = rt;
                    }
                    m_layers[i] = t;
                }
            }
            return m_layers[(int)layer];
        }

        public void ShowUI(string name, params object[] args)
        {
            ShowUIWithAction(null, name, args);
        }

        /// <summary>
        /// Shows the panel and calls callback once it is shown. The prefab is loaded synchronously,
        /// so a panel is shown before ShowUI returns (GSLogin shows ui_loading_panel and at once
        /// sends it the progress). While a load is pending, later calls take the latest args and
        /// HideUI cancels the show.
        /// </summary>
        public void ShowUIWithAction(Action callback, string name, params object[] args)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            args = args ?? new object[0];
            UIBase panel;
            if (m_panels.TryGetValue(name, out panel) && panel != null)
            {
                DoShow(panel, args, callback);
                return;
            }
            Pending pending;
            if (m_loading.TryGetValue(name, out pending))
            {
                pending.args = args;
                pending.callback += callback;
                return;
            }
            m_loading[name] = new Pending { args = args, callback = callback };
            SingleInstance<ResourceManager>.instance.LoadGameObject(name, (prefab) =>
            {
                Pending p;
                if (!m_loading.TryGetValue(name, out p))
                {
                    return;
                }
                m_loading.Remove(name);
                if (prefab == null)
                {
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.OpenUIExceptions, name);
                    return;
                }
                GameObject go = Instantiate(prefab);
                go.name = name;
                UIBase ui = go.GetComponent<UIBase>();
                if (ui == null)
                {
                    ui = go.AddComponent<UIBase>();
                }
                ui.UIName = name;
                go.transform.SetParent(GetLayer(ui.uiLayer), false);
                m_panels[name] = ui;
                ui.OnLoaded();
                DoShow(ui, p.args, p.callback);
            }, false);
        }

        /// <summary>
        /// The panel is shown before it prepares: PreShow refreshes its children, and a panel that acts at once
        /// there may hide itself again, which ends the show.
        /// </summary>
        private void DoShow(UIBase panel, object[] args, Action callback)
        {
            UIBase pre = m_top;
            if (!panel.gameObject.activeSelf)
            {
                panel.gameObject.SetActive(true);
            }
            if (panel.hideModel == UIHideModel.ChangeLayer)
            {
                SetLayer(panel.transform, (int)GameDefine.LayerDefine.UILayer);
            }
            panel.IsShow = true;
            m_args[panel] = args;
            m_shown.Remove(panel);
            m_shown.Add(panel);
            panel.transform.SetAsLastSibling();
            RefreshOrder(panel.uiLayer);
            panel.PreShow(pre, args);
            if (!panel.IsShow)
            {
                return;
            }
            panel.OnShow(pre, args);
            m_top = panel;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_UIPanel_OpenState, true, panel.UIName);
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Orders the shown panels of one layer by show time: layer * 1000, then 10 per panel.
        /// </summary>
        private void RefreshOrder(UILayer layer)
        {
            int index = 0;
            foreach (UIBase p in m_shown)
            {
                if (p.uiLayer == layer)
                {
                    p.OnSortingOrderChange((int)layer * 1000 + (++index) * 10);
                }
            }
        }

        private static void SetLayer(Transform t, int layer)
        {
            t.gameObject.layer = layer;
            for (int i = 0; i < t.childCount; i++)
            {
                SetLayer(t.GetChild(i), layer);
            }
        }

        /// <summary>
        /// Hides the panel; isDestroy also destroys it, whatever its destroy model.
        /// </summary>
        public void HideUI(string name, bool isDestroy = false)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            m_loading.Remove(name);
            UIBase panel;
            if (m_panels.TryGetValue(name, out panel))
            {
                HidePanel(panel, isDestroy);
            }
        }

        public void HideUI(UIBase panel)
        {
            if (panel != null)
            {
                HidePanel(panel, false);
            }
        }

        private void HidePanel(UIBase panel, bool isDestroy)
        {
            if (panel == null)
            {
                return;
            }
            string name = panel.UIName;
            if (panel.IsShow)
            {
                panel.IsShow = false;
                m_shown.Remove(panel);
                if (m_top == panel)
                {
                    m_top = m_shown.Count > 0 ? m_shown[m_shown.Count - 1] : null;
                }
                panel.OnHide(null);
                if (panel.hideModel == UIHideModel.ChangeLayer)
                {
                    SetLayer(panel.transform, HIDE_LAYER);
                }
                else
                {
                    panel.gameObject.SetActive(false);
                }
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.UIClose, name);
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_UIPanel_OpenState, false, name);
                if (m_shown.Count == 0 && m_hiddenByAll.Count > 0)
                {
                    UIBase[] back = m_hiddenByAll.ToArray();
                    m_hiddenByAll.Clear();
                    foreach (UIBase p in back)
                    {
                        if (p != null && p != panel && !p.IsShow)
                        {
                            DoShow(p, m_args[p], null);
                        }
                    }
                }
            }
            if (isDestroy || panel.destroyModel == UIDestroyModel.Hide)
            {
                DestroyPanel(panel);
            }
        }

        private void DestroyPanel(UIBase panel)
        {
            if (panel.UIName != null && m_panels.ContainsKey(panel.UIName))
            {
                m_panels.Remove(panel.UIName);
            }
            m_shown.Remove(panel);
            m_hiddenByAll.Remove(panel);
            m_args.Remove(panel);
            Destroy(panel.gameObject);
        }

        public bool IsShowPanel(string name)
        {
            UIBase panel;
            return name != null && m_panels.TryGetValue(name, out panel) && panel != null && panel.IsShow && panel.gameObject.activeSelf;
        }

        public UIBase GetPanel(string name)
        {
            UIBase panel;
            return name != null && m_panels.TryGetValue(name, out panel) ? panel : null;
        }

        /// <summary>
        /// Hides every shown panel except those named; they show again, with the args they were shown with, once the panels shown after
        /// them are all hidden (the game view comes back after a full-screen notice; the panel whose hiding ends it stays
        /// hidden).
        /// </summary>
        public void HideAllActivePanel(params string[] except)
        {
            System.Collections.Generic.List<UIBase> hidden = new System.Collections.Generic.List<UIBase>();
            foreach (UIBase p in m_shown.ToArray())
            {
                if (except == null || Array.IndexOf(except, p.UIName) < 0)
                {
                    HidePanel(p, false);
                    hidden.Add(p);
                }
            }
            m_hiddenByAll.AddRange(hidden);
        }

        private readonly System.Collections.Generic.List<UIBase> m_hiddenByAll = new System.Collections.Generic.List<UIBase>();

        /// <summary>
        /// The args each panel was last shown with, to show it again as it was.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<UIBase, object[]> m_args = new System.Collections.Generic.Dictionary<UIBase, object[]>();

        /// <summary>
        /// Hides every shown panel and drops the shows still loading.
        /// </summary>
        public void HideAllOpenPanel()
        {
            m_loading.Clear();
            HideAllActivePanel();
            m_hiddenByAll.Clear();
        }

        public void EnableBackGround()
        {
            GetLayer(UILayer.Background).gameObject.SetActive(true);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.OnBackgroundEnabled, true);
        }

        public void DisableBackGround()
        {
            GetLayer(UILayer.Background).gameObject.SetActive(false);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.OnBackgroundEnabled, false);
        }

        /// <summary>
        /// After a scene change: the background layer is shown again and hidden panels whose
        /// destroy model is SceneChange are destroyed.
        /// </summary>
        public void RecoverToDefault()
        {
            EnableBackGround();
            foreach (UIBase p in new System.Collections.Generic.List<UIBase>(m_panels.Values))
            {
                if (p != null && !p.IsShow && p.destroyModel == UIDestroyModel.SceneChange)
                {
                    DestroyPanel(p);
                }
            }
        }

        /// <summary>
        /// On leaving the game: hides and destroys every panel, whatever its destroy model, as the listeners a panel
        /// adds when loaded are dropped with all others (LoginSystem.ReturnClear); each loads again when next shown.
        /// </summary>
        public void DisposeGameUI()
        {
            m_loading.Clear();
            foreach (UIBase p in new System.Collections.Generic.List<UIBase>(m_panels.Values))
            {
                if (p != null)
                {
                    HidePanel(p, true);
                }
            }
        }
    }
}
