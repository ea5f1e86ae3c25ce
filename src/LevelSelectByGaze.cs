using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectByGaze : MonoBehaviour {
    public string sceneToLoad;
    public float gazeInputTime;
    public float loadSceneDelay = 2.0f;

    private float gazeTime;
    private bool gazing;
    public bool exit;
    private bool eventTriggered;

    Renderer outerShell;
    Color fadeColor;
    Material original;

    void Awake() {
        gazeTime = 0f;
        gazing = false;
        // Here true means the selection can still fire; it becomes false once fired, so it fires
        // only once.
        eventTriggered = true;
        outerShell = GetComponent<Renderer>();
        original = outerShell.material;
    }

    void Update() {
        if (gazing) {
            // The shell fades from white to black over gazeInputTime; halfway through the gaze it
            // is mid-gray.
            fadeColor = Color.Lerp(Color.white, Color.black, (Time.time - gazeTime) / gazeInputTime);
            outerShell.material.color = fadeColor;
        }

        //if the gaze has lasted long enough and the scene change has not been triggered yet
        if (Time.time - gazeTime > gazeInputTime && gazing == true && eventTriggered == true) {
            if (exit == false)
                GameObject.Find("LEVEL_CONTROL").GetComponent<FadeIn>().BeginFade(1);

            // The exit option saves and quits; on a platform where Quit does nothing it still
            // schedules the scene load below.
            if(exit == true) {
                GameControl.control.save();
                Application.Quit();
            }

            Invoke("LoadSceneAfterDelay", loadSceneDelay);
            eventTriggered = false;
        }
    }


    //Gaze Control for on and off
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "gazerbeam") {
            // Each entry restarts the gaze timer, so leaving and looking back starts the count
            // again.
            gazeTime = Time.time;

            gazing = true;
            outerShell.material.color = Color.white;

            //Turn on mesh renderer of gaze beam while cursor is inside
            other.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "gazerbeam") {
            gazing = false;
            outerShell.material.color = Color.white;

            //turn off mesh renderer of gaze beam when cursor leaves
            other.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    //Scene loader
    public void LoadSceneAfterDelay() {
        Debug.Log(" LoadedScene ");

        SceneManager.LoadScene(sceneToLoad);
    }

}
