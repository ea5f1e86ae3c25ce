/*
 * A pickup that raises both total and current health by one when the maze ball hits it, spawns two
 * effects, and then removes itself. It also shimmers when a trigger named "TalkingSphere(Clone)"
 * enters it, which is the name of the spheres MazeBall spawns.
 */
using UnityEngine;


public class HealthGlobe : MonoBehaviour {
    public int HealthGlobeID;
    public AudioClip healthGlobe;
    public GameObject HealthIncrease;
    public GameObject ImplosionEffect;
    public GameObject Shimmer;
    public LevelControl lControl;

    // Start is called before the first frame update
    void Start() {
        lControl = GameObject.Find("LEVEL_CONTROL").GetComponent<LevelControl>();
    }

    // Update is called once per frame
    void Update() {

    }

       // collision with the mazeball
       void OnCollisionEnter(Collision collision) {
        // Compares against the static ball reference that LevelControl sets in its Start.
        if (collision.gameObject == LevelControl.mazeball.gameObject) {
            Instantiate(ImplosionEffect, transform.position, transform.rotation);
            Instantiate(HealthIncrease, transform.position, transform.rotation);
            // Raising both values keeps the pickup from lowering the current-to-total ratio that
            // HealthBar draws.
            lControl.healthTotal += 1;
            lControl.healthCurrent += 1;
            Destroy(this.gameObject);
        }
    }

    public void OnTriggerEnter(Collider collider) {
        if (collider.gameObject.name == "TalkingSphere(Clone)") {
            Instantiate(Shimmer, transform.position, transform.rotation);
        }
    }
}
