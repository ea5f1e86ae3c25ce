/*
 * Works like the other gaze triggers. While a "gazerbeam"-tagged collider stays inside, the
 * material fades from white to black, and after gazeInputTime seconds the activate object is
 * switched on. It does this once, because eventTriggered is never restored. Leaving resets the
 * colour to white and hides the beam's mesh, and re-entering restarts the timer.
 */
using UnityEngine;

public class stareToActivate : MonoBehaviour {

    public GameObject activate;
    public float gazeInputTime;
    private float gazeTime;
    private bool gazing;
    private bool eventTriggered;
    private Renderer outerShell;
    private Color fadeColor;
    private Material original;

    // Use this for initialization
    void Start () {
        gazeTime = 0.0f;
        gazing = false;
        eventTriggered = true;
        outerShell = GetComponent<Renderer>();
        original = outerShell.material;
    }
	
	// Update is called once per frame
	void Update () {
        if (gazing)
        {

            fadeColor = Color.Lerp(Color.white, Color.black, (Time.time - gazeTime) / gazeInputTime);
            outerShell.material.color = fadeColor;
        }
        if (Time.time - gazeTime > gazeInputTime && gazing && eventTriggered)
        {
            // Resetting gazeTime to 0 makes the elapsed time large, so while gazing continues the
            // fade stays clamped at black.
            gazeTime = 0.0f;
            eventTriggered = false;
            Deactivate();
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "gazerbeam")
        {
            gazeTime = Time.time;
            gazing = true;
            outerShell.material.color = Color.white;
            other.GetComponent<MeshRenderer>().enabled = true;

        }
    }
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "gazerbeam")
        {
            gazing = false;
            outerShell.material.color = Color.white;
            other.GetComponent<MeshRenderer>().enabled = false;

        }
    }

    /// <summary>
    /// Despite its name, this method switches the target on with SetActive(true).
    /// </summary>
    public void Deactivate()
    {
        activate.SetActive(true);
    }
}
