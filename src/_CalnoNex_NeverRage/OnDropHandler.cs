/*
 * When a dragged UI object is dropped on this one, it takes this object's anchored position, which
 * puts it in the same place only when both share a parent and anchors.
 */
using UnityEngine;
using UnityEngine.EventSystems;
//Change the position of the item in Parents
namespace _CalnoNex_NeverRage
{
    public class OnDropHandler : MonoBehaviour, IDropHandler
    {
        public void OnDrop(PointerEventData eventData)
        {
            print("OnDrop");
            if (eventData.pointerDrag != null)
            {
                eventData.pointerDrag.GetComponent<RectTransform>().anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
                print(eventData.pointerDrag.name);
            }
        }
    }
}
