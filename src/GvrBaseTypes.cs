/*
 * Public enums for safety region shape, recenter flags and event kinds, plus handler interfaces
 * for timed input and for scroll inertia and deceleration overrides.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using Gvr.Internal;

public enum GvrSafetyRegionType {
  None = 0,
  Cylinder = 1,
}

public enum GvrRecenterFlags {
  None = 0,
}

public enum GvrEventType {
  Invalid = -1,
  Recenter = 1,
  SafetyRegionExit = 2,
  SafetyRegionEnter = 3,
}

public enum GvrRecenterEventType {
  Invalid = -1,
  RecenterEventRestart = 1,
  RecenterEventAligned = 2,
}

/// <summary>
/// Extending IEventSystemHandler lets Unity's ExecuteEvents send HandleTimedImput to components.
/// </summary>
public interface TimedImputHandler : IEventSystemHandler
{
    void HandleTimedImput();
}

public interface IGvrScrollSettings
{
    bool InertiaOverride { get; }

    float DecelerationRateOverride { get; }
}
