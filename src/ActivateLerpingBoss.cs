using UnityEngine;

/// <summary>
/// Held by SpikeBossLerp as its activateLerpingBoss reference; nothing calls a member of it.
/// </summary>
public class ActivateLerpingBoss : MonoBehaviour
{
}
