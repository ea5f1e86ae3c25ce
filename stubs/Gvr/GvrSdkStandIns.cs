// Stand-in for the Google VR SDK: only the types that the game's GVR interfaces name. Nothing calls
// a member of them, so they hold none.

public class ControllerState {
}

public struct HeadsetState {
}

public class GvrBaseArmModel {
}
