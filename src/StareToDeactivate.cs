/*
 * Times how long a "gazerbeam"-tagged trigger stays inside this object. During that time the
 * material fades from white to black over gazeInputTime seconds, and once the time has passed the
 * activate object is deactivated. It fires only once, because eventTriggered is never set back to
 * true. Leaving the trigger restores white, hides the beam's mesh and stops the fade, and
 * re-entering restarts the timer from the current time.
 */
using UnityEngine;

public class StareToDeactivate : MonoBehaviour
{
     public GameObject activate;
    public float gazeInputTime;
    private float gazeTime;
    private bool gazing;
    private bool eventTriggered;
    private Renderer outerShell;
    private Color fadeColor;
    private Material original;


    void Start()
    {
        gazeTime = 0.0f;
        gazing = false;
        eventTriggered = true;
        outerShell = GetComponent<Renderer>();
        original = outerShell.material;
    }

    void Update()
    {
        if (gazing)
        {

            // Color.Lerp clamps its factor, so with gazeInputTime 2 the colour is mid grey after 1
            // second and stays black after 2 seconds.
            fadeColor = Color.Lerp(Color.white, Color.black, (Time.time - gazeTime) / gazeInputTime);
            outerShell.material.color = fadeColor;
        }
        if (Time.time - gazeTime > gazeInputTime && gazing && eventTriggered)
        {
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
        if (other.gameObject.tag == "gazerbeam")
        {
            gazing = false;
            outerShell.material.color = Color.white;
            other.GetComponent<MeshRenderer>().enabled = false;

        }
    }

    public void Deactivate()
    {
        activate.SetActive(false);
    }
}
