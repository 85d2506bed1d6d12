/*
 * Lets a UI element be dragged by the pointer: on drag start it turns partly transparent and stops
 * blocking raycasts, so a drop target under it can receive the drop; each drag moves it; drag end
 * restores it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace _CalnoNex_NeverRage
{
    public class ExampleEventSystem : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        private RectTransform rectTransform;
        [SerializeField]
        private CanvasGroup canvasGroup;
        [SerializeField]
        private Canvas canvas;

        void OnEnable()
        {
            // This replaces any inspector value with the CanvasGroup on this object; canvas is
            // never looked up and must be assigned.
            canvasGroup   = GetComponent<CanvasGroup>();
            rectTransform = GetComponent<RectTransform>();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            print("OnBeginDrag");
            canvasGroup.alpha = .8f;
            canvasGroup.blocksRaycasts = false;
        }

        public void OnDrag(PointerEventData eventData)
        {
            print("OnDrag");
            // Screen pixels become canvas units: at scale factor 2, a 10-pixel move shifts it 5
            // units.
            rectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            print("OnEndDrag");
            canvasGroup.alpha = 1f;
            canvasGroup.blocksRaycasts = true;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            print("OnPointerDown");
        }
    }
}
