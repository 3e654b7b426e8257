// Stand-in for the Unity engine's UI: the controls (Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar, InputField,
// Dropdown, ScrollRect). They keep their state and fire their events as the engine's do; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;

        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public Graphic targetGraphic { get => m_TargetGraphic; set => m_TargetGraphic = value; }
        public Image image { get => m_TargetGraphic as Image; set => m_TargetGraphic = value; }
        // Kept for the callers that set them; nothing is drawn, so no transition uses them.
        public ColorBlock colors { get; set; }

        // Off when switched off here or by an enclosing CanvasGroup.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g == null || !g.enabled) continue;
                if (!g.interactable) return false;
                if (g.ignoreParentGroups) break;
            }
            return true;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsInteractable() && EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }
        // Releasing only ends the pressed look, and nothing is drawn.
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }

    /// <summary>
    /// Unity's ColorBlock also has selectedColor, colorMultiplier and fadeDuration; this one has
    /// only the four colors.
    /// </summary>
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] ToggleGroup m_Group;
        [SerializeField] bool m_IsOn;

        public ToggleGroup group { get => m_Group; set => SetToggleGroup(value, true); }
        public bool isOn { get => m_IsOn; set => Set(value, true); }
        internal void SetIsOnWithoutNotify(bool value) => Set(value, false);

        protected override void OnEnable() { base.OnEnable(); SetToggleGroup(m_Group, false); }
        protected override void OnDisable() { SetToggleGroup(null, false); base.OnDisable(); }

        void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
        {
            if (m_Group != null) m_Group.UnregisterToggle(this);
            if (setMemberValue) m_Group = newGroup;
            if (newGroup != null && IsActive()) newGroup.RegisterToggle(this);
            if (newGroup != null && m_IsOn && IsActive()) newGroup.NotifyToggleOn(this);
        }

        // In a group without allowSwitchOff the last toggle on stays on.
        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (m_Group != null && m_Group.isActiveAndEnabled && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
            {
                m_IsOn = true;
                m_Group.NotifyToggleOn(this, sendCallback);
            }
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        readonly List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff { get => m_AllowSwitchOff; set => m_AllowSwitchOff = value; }

        internal void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        internal void UnregisterToggle(Toggle toggle) => m_Toggles.Remove(toggle);

        protected virtual void Start()
        {
            // Unity's group also runs this check in OnEnable and turns off all but the first of
            // several toggles that are on; here it runs only once, at Start, and only turns the
            // first toggle on.
            if (!m_AllowSwitchOff && !AnyTogglesOn() && m_Toggles.Count != 0) m_Toggles[0].isOn = true;
        }

        /// <summary>
        /// Unity throws an ArgumentException when the toggle is not registered in this group; this
        /// stub turns the others off for any toggle passed.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (Toggle t in m_Toggles.ToArray())
            {
                if (t == toggle) continue;
                if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false);
            }
        }
        public bool AnyTogglesOn() => m_Toggles.Exists(t => t.isOn);
        public IEnumerable<Toggle> ActiveToggles() => m_Toggles.FindAll(t => t.isOn);
        public void SetAllTogglesOff(bool sendCallback = true)
        {
            bool old = m_AllowSwitchOff;
            m_AllowSwitchOff = true;
            foreach (Toggle t in m_Toggles.ToArray()) if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false);
            m_AllowSwitchOff = old;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_MinValue, m_MaxValue = 1f, m_Value;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value); } }
        public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value); } }
        public virtual float value { get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; set => Set(value); }
        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        // A press sets the value at the pointer along the slider (its own rect stands for the fill area; a rect that
        // projects to no width on the screen is pressed in its middle).
        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            var rt = transform as RectTransform;
            if (rt == null || !IsInteractable()) return;
            var c = new Vector3[4];
            rt.GetWorldCorners(c);
            Camera cam = EventSystem.EventCamera(rt);
            float left = EventSystem.ToScreen(c[0], cam).x, right = EventSystem.ToScreen(c[2], cam).x;
            // Always left to right along screen x, unlike Unity's Slider, which follows its
            // direction setting and measures within its fill or handle rect.
            value = Mathf.Lerp(m_MinValue, m_MaxValue, right > left ? Mathf.Clamp01((eventData.position.x - left) / (right - left)) : 0.5f);
        }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        [SerializeField] float m_Value;
        [SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();
        public float value { get => m_Value; set { float v = Mathf.Clamp01(value); if (m_Value == v) return; m_Value = v; m_OnValueChanged.Invoke(v); } }
        public ScrollEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] protected string m_Text = "";
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        bool m_Focused;

        public Text textComponent { get => m_TextComponent; set => m_TextComponent = value; }
        public Graphic placeholder { get => m_Placeholder; set => m_Placeholder = value; }
        public int characterLimit { get => m_CharacterLimit; set { m_CharacterLimit = Math.Max(0, value); text = m_Text; } }
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        [Obsolete("onValueChange has been renamed to onValueChanged")] public OnChangeEvent onValueChange => m_OnValueChanged;
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public bool isFocused => m_Focused;

        public string text
        {
            get => m_Text;
            set
            {
                // Unlike Unity's InputField, no character validation runs and line breaks are
                // never stripped for a single-line field.
                value = (value ?? "").Replace("\0", "");
                if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
                if (m_Text == value) return;
                m_Text = value;
                if (m_TextComponent != null) m_TextComponent.text = value;
                if (m_Placeholder != null) m_Placeholder.enabled = value.Length == 0;
                m_OnValueChanged.Invoke(value);
            }
        }

        /// <summary>
        /// Focus is taken at once here; Unity's InputField takes it on its next update, so
        /// isFocused there stays false until then.
        /// </summary>
        public void ActivateInputField() { if (IsActive() && IsInteractable()) m_Focused = true; }
        // Leaving the field ends the edit: onEndEdit gets the text.
        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }
        // There is no caret to move: nothing is drawn.
        public void MoveTextEnd(bool shift) { }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        [Serializable] public class OptionData
        {
            public string text;
            public Sprite image;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options { get => m_Options; set => m_Options = value; }
        public DropdownEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public int value
        {
            get => m_Value;
            set
            {
                // With no options the value is stored unclamped and onValueChanged fires; Unity's
                // Dropdown ignores the set then.
                if (m_Options.Count > 0) value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                if (m_Value == value) return;
                m_Value = value;
                m_OnValueChanged.Invoke(value);
            }
        }
    }

    // Positions are the content's place within the viewport; onValueChanged fires in LateUpdate when the content moved or resized.
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        [SerializeField] RectTransform m_Content, m_Viewport;
        [SerializeField] bool m_Horizontal = true, m_Vertical = true;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_PrevPosition, m_PrevSize;

        public RectTransform content { get => m_Content; set => m_Content = value; }
        public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
        public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
        public bool vertical { get => m_Vertical; set => m_Vertical = value; }
        public ScrollRectEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        /// <summary>
        /// Only stored: no inertia moves the content, unlike Unity's ScrollRect, which applies and
        /// decays velocity each LateUpdate.
        /// </summary>
        public Vector2 velocity { get; set; }

        RectTransform ViewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;
        // Content bounds (min, size) in the view's local space along an axis.
        void GetBounds(int axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize)
        {
            Rect v = ViewRect.rect, c = m_Content.rect;
            Vector3 cMin = ViewRect.InverseTransformPoint(m_Content.TransformPoint(c.min));
            contentMin = cMin[axis]; contentSize = c.size[axis]; viewMin = v.min[axis]; viewSize = v.size[axis];
        }
        float GetNormalized(int axis)
        {
            if (m_Content == null) return 0f;
            GetBounds(axis, out float cMin, out float cSize, out float vMin, out float vSize);
            if (cSize <= vSize) return vMin > cMin ? 1f : 0f;
            return (vMin - cMin) / (cSize - vSize);
        }
        void SetNormalized(float value, int axis)
        {
            if (m_Content == null) return;
            GetBounds(axis, out float cMin, out float cSize, out float vMin, out float vSize);
            Vector2 p = m_Content.anchoredPosition;
            p[axis] += vMin - value * (cSize - vSize) - cMin;
            m_Content.anchoredPosition = p;
        }

        public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }
        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }
        public void StopMovement() => velocity = Vector2.zero;

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (m_Content == null || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            Vector2 d = eventData.delta;
            // Moves by the raw screen delta with no clamping or elasticity, unlike Unity, which
            // maps the pointer into the view's local space.
            m_Content.anchoredPosition += new Vector2(m_Horizontal ? d.x : 0f, m_Vertical ? d.y : 0f);
        }

        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            Vector2 pos = m_Content.anchoredPosition, size = m_Content.rect.size;
            if (pos == m_PrevPosition && size == m_PrevSize) return;
            m_PrevPosition = pos; m_PrevSize = size;
            m_OnValueChanged.Invoke(normalizedPosition);
        }
    }
}
