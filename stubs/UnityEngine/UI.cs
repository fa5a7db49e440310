// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the
// components hold their values and invoke their listeners; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public int ListenerCount => listeners.Count;
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 arg) { foreach (var l in listeners.ToArray()) l(arg); }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        readonly List<UnityAction<T0, T1>> listeners = new List<UnityAction<T0, T1>>();
        public void AddListener(UnityAction<T0, T1> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 a, T1 b) { foreach (var l in listeners.ToArray()) l(a, b); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public enum PointerButton { Left, Right, Middle }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position, delta, pressPosition;
        public int pointerId;
        public PointerButton button;
        public GameObject pointerPress, pointerDrag;
        public PointerEventData(EventSystem eventSystem) { }
    }
    public class EventSystem : Behaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }
        /// <summary>
        /// This stub only stores the object. Unity also sends deselect and select events to the old
        /// and new objects.
        /// </summary>
        public void SetSelectedGameObject(GameObject g) => currentSelectedGameObject = g;
    }
    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop }
    public class EventTrigger : Behaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry { public EventTriggerType eventID; public TriggerEvent callback = new TriggerEvent(); }
        public List<Entry> triggers = new List<Entry>();
    }
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform => (RectTransform)transform;
    }
    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite, overrideSprite;
        public float fillAmount = 1f;
        public Type type;
        public FillMethod fillMethod;
        public bool preserveAspect, fillClockwise = true;
        public int fillOrigin;
    }
    public class RawImage : MaskableGraphic { public Texture texture; }

    public class Text : MaskableGraphic
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment;
        public FontStyle fontStyle;
        public bool resizeTextForBestFit, supportRichText = true;
        public float lineSpacing = 1f;
    }

    public struct ColorBlock { public Color normalColor, highlightedColor, pressedColor, disabledColor; public float colorMultiplier, fadeDuration; }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public ColorBlock colors;
        /// <summary>
        /// In this stub the getter falls back to the object's own Image component when
        /// targetGraphic is not an Image. In Unity, image returns only targetGraphic as Image, so
        /// it is null in that case.
        /// </summary>
        public Image image { get => targetGraphic as Image ?? GetComponent<Image>(); set => targetGraphic = value; }
        /// <summary>
        /// Select does nothing in this stub. In Unity it makes this object the EventSystem's
        /// selected object.
        /// </summary>
        public void Select() { }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleGroup group;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn
        {
            get => on;
            // This setter ignores allowSwitchOff, so a grouped toggle can be switched off and
            // leave its group with none on. Unity keeps the toggle on when it is the group's last
            // one and allowSwitchOff is false. The group also learns of a toggle only when that
            // toggle is switched on.
            set { if (on == value) return; on = value; if (on && group != null) group.NotifyOn(this); onValueChanged.Invoke(on); }
        }
    }

    public class ToggleGroup : Behaviour
    {
        readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff;
        internal void NotifyOn(Toggle t)
        {
            if (!toggles.Contains(t)) toggles.Add(t);
            foreach (var other in toggles.ToArray()) if (other != t) other.isOn = false;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float current;
        public float minValue, maxValue = 1f;
        public bool wholeNumbers;
        public RectTransform fillRect, handleRect;
        public SliderEvent onValueChanged = new SliderEvent();
        public float normalizedValue => maxValue > minValue ? (current - minValue) / (maxValue - minValue) : 0f;
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        float current;
        public float size = 1f;
        public int numberOfSteps;
        public ScrollEvent onValueChanged = new ScrollEvent();
        /// <summary>
        /// numberOfSteps is ignored here, so value keeps any clamped fraction. Unity rounds the
        /// value to the nearest step when numberOfSteps is above 1.
        /// </summary>
        public float value { get => current; set { float v = Mathf.Clamp01(value); if (v == current) return; current = v; onValueChanged.Invoke(v); } }
    }

    public class ScrollRect : Behaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        public enum MovementType { Unrestricted, Elastic, Clamped }
        public RectTransform content, viewport;
        public bool horizontal = true, vertical = true, inertia = true;
        public MovementType movementType;
        public Vector2 velocity, normalizedPosition;
        public Scrollbar horizontalScrollbar, verticalScrollbar;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        string value = "";
        public int characterLimit;
        public ContentType contentType;
        public Text textComponent;
        public Graphic placeholder;
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        /// <summary>
        /// Always false in this stub, whereas Unity reports whether the field is being edited.
        /// </summary>
        public bool isFocused => false;
        public string text
        {
            get => value;
            set
            {
                string v = value ?? "";
                // Only the length limit is applied here. contentType is ignored, while Unity also
                // filters characters by content type.
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == this.value) return;
                this.value = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class LayoutElement : Behaviour
    {
        public bool ignoreLayout;
        public float minWidth = -1, minHeight = -1, preferredWidth = -1, preferredHeight = -1, flexibleWidth = -1, flexibleHeight = -1;
    }
    public class RectOffset { public int left, right, top, bottom; }
    public class LayoutGroup : Behaviour { public RectOffset padding = new RectOffset(); public TextAnchor childAlignment; }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing; public bool childForceExpandWidth = true, childForceExpandHeight = true; }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { public Vector2 cellSize, spacing; public int constraintCount; }
    public class ContentSizeFitter : Behaviour { }
    public class Mask : Behaviour { public bool showMaskGraphic = true; }
    public class Shadow : Behaviour { public Color effectColor; public Vector2 effectDistance; }
    public class Outline : Shadow { }
    public class CanvasScaler : Behaviour { public Vector2 referenceResolution; public float matchWidthOrHeight; }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour { public float alpha = 1f; public bool interactable = true, blocksRaycasts = true, ignoreParentGroups; }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
        public RenderMode renderMode;
        public Camera worldCamera;
    }
}
