/*
 * Numeric identifiers for the floor height, recenter transform and safety region properties.
 */
namespace Gvr.Internal {
  internal enum gvr_property_type {
    TrackingFloorHeight = 1,
    RecenterTransform = 2,
    SafetyRegion = 3,
    SafetyCylinderInnerRadius = 4,
    SafetyCylinderOuterRadius = 5,
  }
}
