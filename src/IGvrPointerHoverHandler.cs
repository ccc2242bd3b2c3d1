/*
 * Event-system handler interface that receives pointer hover callbacks with their event data.
 */
using UnityEngine.EventSystems;

public interface IGvrPointerHoverHandler : IEventSystemHandler
{
    // Events
    void OnGvrPointerHover(PointerEventData eventData);
}
