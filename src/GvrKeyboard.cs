/*
 * Keyboard error kinds and the two input modes, default and numeric.
 */
using UnityEngine;
using Gvr.Internal;

public enum GvrKeyboardError {
  UNKNOWN,
  SERVICE_NOT_CONNECTED,
  NO_LOCALES_FOUND,
  SDK_LOAD_FAILED,
}

public enum GvrKeyboardInputMode {
  DEFAULT,
  NUMERIC,
}
