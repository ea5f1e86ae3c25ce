/*
 * Connection states, with Error at -1 and Connected the highest value, 3.
 */
using UnityEngine;
using Gvr.Internal;


public enum GvrConnectionState {
  Error = -1,
  Disconnected = 0,
  Scanning = 1,
  Connecting = 2,
  Connected = 3,
}
