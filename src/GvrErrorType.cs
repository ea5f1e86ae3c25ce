/*
 * Error codes; NoEventAvailable and NoPropertyAvailable sit at 1000000 and 1000001.
 */
using UnityEngine;

public enum GvrErrorType {
  None = 0,
  ControllerCreateFailed = 2,
  NoFrameAavilable = 3,
  NoEventAvailable = 1000000,
  NoPropertyAvailable = 1000001,
}
