// Stand-in for the game engine's UI and event-system components (UnityEngine.UI,
// UnityEngine.EventSystems): the engine is a host that is not rebuilt.
using System;
using System.Collections;
using UnityEngine.Events;

namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        float alpha = 1;
        public void SetAlpha(float alpha) { this.alpha = alpha; }
        public float GetAlpha() { return alpha; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [NonSerialized] Coroutine fade;

        public Color color { get; set; } = Color.white;

        public CanvasRenderer canvasRenderer
        {
            // Unity's Graphic requires a CanvasRenderer, which is added along with it; here the
            // renderer is added only on first use.
            get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
        }

        /// <summary>Moves the renderer's alpha to the target over the given seconds.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // ignoreTimeScale is ignored, so the fade always advances by Time.deltaTime; Unity
            // uses unscaled time when it is true.
            StopCoroutine(fade);
            fade = StartCoroutine(Fade(canvasRenderer.GetAlpha(), alpha, duration));
        }

        IEnumerator Fade(float from, float to, float duration)
        {
            for (float t = 0; t < duration; t += Time.deltaTime)
            {
                canvasRenderer.SetAlpha(from + (to - from) * (t / duration));
                yield return null;
            }
            canvasRenderer.SetAlpha(to);
        }
    }

    public class Text : Graphic { public string text { get; set; } = ""; }

    public class Image : Graphic { public Sprite sprite { get; set; } }

    public class Selectable : MonoBehaviour { public bool interactable { get; set; } = true; }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }

        public string text { get; set; } = "";
        public ContentType contentType { get; set; }
    }

    public class Slider : Selectable
    {
        float min, max = 1, current;

        public RectTransform fillRect { get; set; }
        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        /// <summary>Clamped to minValue..maxValue.</summary>
        public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta { get; set; }
        public GameObject pointerDrag { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
