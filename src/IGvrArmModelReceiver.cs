/*
 * Lets a component be given, or asked for, its GvrBaseArmModel through one property.
 */
using UnityEngine;

public interface IGvrArmModelReceiver {
  GvrBaseArmModel ArmModel { get; set; }
}
