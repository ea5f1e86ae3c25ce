/*
 * A gaze trigger. When a "gazerbeam"-tagged collider has stayed inside for gazeInputTime seconds,
 * it calls GameControl.control.voiceToggle, and loadSceneDelay seconds later it loads sceneToLoad.
 * While gazing, the material fades from white to black. Entering restarts the timer and shows the
 * beam's mesh, and leaving hides the mesh and restores white. Fields are set up in Awake rather
 * than Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToggleVoice : MonoBehaviour
{
    public string sceneToLoad;
    public float gazeInputTime;
    public float loadSceneDelay = 2;
    private float gazeTime;
    private bool gazing;
    private bool eventTriggered;
    private Renderer outerShell;
    private Color fadeColor;
    private Material original;


    void Awake()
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

            fadeColor = Color.Lerp(Color.white, Color.black, (Time.time - gazeTime) / gazeInputTime);
            outerShell.material.color = fadeColor;
        }
        if (Time.time - gazeTime > gazeInputTime && gazing && eventTriggered)
        {
            GameControl.control.voiceToggle();
            // Invoke finds the method by its name string, so renaming LoadSceneAfterDelay stops
            // the scene load. Clearing eventTriggered makes this block run only once.
            Invoke("LoadSceneAfterDelay", loadSceneDelay);
            eventTriggered = false;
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
    public void LoadSceneAfterDelay()
    {
        Debug.Log(" LoadedScene ");
        SceneManager.LoadScene(sceneToLoad);
    }
}
