/*
 * Event system handler that receives OnGvrPointerHover with the pointer's event data.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public interface IGvrPointerHoverHandler : IEventSystemHandler {
  void OnGvrPointerHover(PointerEventData eventData);
}
