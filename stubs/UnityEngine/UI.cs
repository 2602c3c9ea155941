// Stand-in for the Unity engine's UI, events, event system, sprite atlas and sorting group
// (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.U2D, UnityEngine.Rendering).
// Graphics keep what they show; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>Listeners that the scene wires (as the editor would) are copied to clones; those added at run time are not.</summary>
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Persistent = new List<Delegate>();
        internal readonly List<Delegate> m_Runtime = new List<Delegate>();
        /// <summary>A listener wired in the scene, as the editor's persistent calls are.</summary>
        public void AddPersistentListener(Delegate call) { m_Persistent.Add(call); }
        public void RemoveAllListeners() { m_Runtime.Clear(); }
        internal UnityEventBase CloneFor(Dictionary<object, object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (Delegate d in m_Persistent)
                copy.m_Persistent.Add(d.Target != null && map.TryGetValue(d.Target, out object t) ? Delegate.CreateDelegate(d.GetType(), t, d.Method) : d);
            return copy;
        }
        protected IEnumerable<Delegate> Calls() { List<Delegate> all = new List<Delegate>(m_Persistent); all.AddRange(m_Runtime); return all; }
    }
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { m_Runtime.Add(call); }
        public void RemoveListener(UnityAction call) { m_Runtime.Remove(call); }
        public void Invoke() { foreach (Delegate d in Calls()) ((UnityAction)d)(); }
    }
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { m_Runtime.Add(call); }
        public void Invoke(T0 arg0) { foreach (Delegate d in Calls()) ((UnityAction<T0>)d)(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public GameObject pointerPress;
        public GameObject pointerEnter;
        public Vector2 position;
    }
    public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4 }
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        List<Entry> m_Triggers = new List<Entry>();
        public List<Entry> triggers { get { return m_Triggers; } set { m_Triggers = value; } }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
        /// <summary>
        /// This stub does nothing, whereas Unity resizes the RectTransform to the sprite's pixel
        /// size.
        /// </summary>
        public void SetNativeSize() { }
    }
    public class Text : Graphic
    {
        string m_Text = "";
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get; set; }
    }

    public class Selectable : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        public bool interactable { get; set; } = true;
        /// <summary>
        /// These handlers are empty here, whereas Unity's Selectable uses these calls to switch its
        /// highlighted and pressed transition states.
        /// </summary>
        public void OnPointerEnter(PointerEventData eventData) { }
        public void OnPointerExit(PointerEventData eventData) { }
        public void OnPointerDown(PointerEventData eventData) { }
        public void OnPointerUp(PointerEventData eventData) { }
    }
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
        public void OnPointerClick(PointerEventData eventData)
        {
            // A parent CanvasGroup with interactable off does not block the click here, whereas
            // Unity's Selectable honours it.
            if (interactable && isActiveAndEnabled) m_OnClick.Invoke();
        }
        bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }
    public class Slider : Selectable
    {
        public class SliderEvent : Events.UnityEvent<float> { }
        float m_Value;
        public float minValue { get; set; } = 0f;
        public float maxValue { get; set; } = 1f;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; } = 1f;
    }
    public class CanvasScaler : MonoBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
        public ScaleMode uiScaleMode { get; set; }
        public ScreenMatchMode screenMatchMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
        public float referencePixelsPerUnit { get; set; } = 100f;
    }
}

namespace UnityEngine.U2D
{
    /// <summary>Gives a blank sprite of the asked name.</summary>
    public class SpriteAtlas : Object
    {
        /// <summary>
        /// Any name gives a new blank sprite here, whereas Unity returns null when the atlas holds
        /// no sprite of that name.
        /// </summary>
        public Sprite GetSprite(string name) { return new Sprite { name = name }; }
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour { }
}

// Imported by the scripts, never used.
namespace UnityEngine.UIElements { static class ImportedOnly { } }
namespace UnityEngine.UI.Extensions { static class ImportedOnly { } }
