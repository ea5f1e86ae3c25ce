using UnityEngine;

/// <summary>
/// Sits on the reticle: every physics step it pulls each Rigidbody within explosionRadius toward
/// the reticle, which is how the player steers the ball by gaze. The force is negative, so a
/// heavier ball is pulled less, and ObedienceIncrease weakens the pull by adding to it.
/// </summary>
public class Attract : MonoBehaviour
{
    public float explosionForce = -20f;
    public float explosionRadius = 5f;

    void FixedUpdate()
    {
        foreach (Collider hit in Physics.OverlapSphere(transform.position, explosionRadius))
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            if (rb != null)
                rb.AddExplosionForce(explosionForce, transform.position, explosionRadius);
        }
    }
}
