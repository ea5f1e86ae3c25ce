/*
 * Shows one pip of a health display: the pip is visible while the level's health is greater than
 * its id, and it spawns the Blink effect whenever its visibility flips. Start sets the first state
 * from healthTotal without a blink.
 */
using UnityEngine;

public class HealthBitControl : MonoBehaviour {
    public int healthBitId;
    public LevelControl lControl;
    public Renderer thisRenderer;
    public GameObject Blink;

    // Start is called before the first frame update
    void Start() {
        lControl = GameObject.Find("LEVEL_CONTROL").GetComponent<LevelControl>();
        thisRenderer = gameObject.GetComponent<Renderer>();
        // For example, healthBitId 2 with healthTotal 3 starts visible, but with healthTotal 2 it
        // starts hidden.
        if (lControl.healthTotal > healthBitId)
            thisRenderer.enabled = true;
        else
            thisRenderer.enabled = false;
    }

    // Update is called once per frame
    void Update() {
        // Blink spawns only when the state changes. If healthCurrent drops from 3 to 2, pip 2
        // hides and blinks once, and later frames leave it alone.
        if (lControl.healthCurrent > healthBitId) {
            if (thisRenderer.enabled) {
                thisRenderer.enabled = true;
            } else {
                Instantiate(Blink, transform.position, transform.rotation);
                thisRenderer.enabled = true;
            }

        } else {
            if (thisRenderer.enabled == false) {
                thisRenderer.enabled = false;
            } else {

                Instantiate(Blink, transform.position, transform.rotation);
                thisRenderer.enabled = false;
            }
        }

    }
}
