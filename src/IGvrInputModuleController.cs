/*
 * Exposes the event system, a shared raycast result list, and helpers for activation, finding a
 * common root and picking the first raycast hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public interface IGvrInputModuleController {
  EventSystem eventSystem { get; }

  List<RaycastResult> RaycastResultCache { get; }

  bool ShouldActivate();
  void Deactivate();

  GameObject FindCommonRoot(GameObject g1, GameObject g2);
  BaseEventData GetBaseEventData();
  RaycastResult FindFirstRaycast(List<RaycastResult> candidates);
}
