/*
 * Sets this object's renderer visibility once, from three lists of levels. Each flag stays true
 * only if all of its levels are complete, and an empty list leaves it true. The checks run in the
 * order hide, show, hide, so later ones win: if the deactivation and reactivation lists are met
 * but levels is not, the object ends up visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapLevelBasedActivate : MonoBehaviour {
    public int[] levelsDeactivation;
    public int[] levelsReactivation;
    public int[] levels;
    public bool allLevelsDeactivate = true;
    public bool allLevelsReactivate = true;
    public bool allLevelsFinished = true;

    // Use this for initialization
    void Start() {
        Renderer childRenderer = GetComponent<Renderer>();
        foreach (int i in levelsDeactivation) {
            // The flags start from their serialized values, so one set to false in the inspector
            // stays false no matter which levels are complete.
            if (!GameControl.control.Level[i] || !allLevelsDeactivate) {
                allLevelsDeactivate = false;
                Debug.Log("levelsDeactivated");
            }
        }
        foreach (int i in levels) {
            if (!GameControl.control.Level[i] || !allLevelsFinished) {
                allLevelsFinished = false;
            }
        }
        foreach (int i in levelsReactivation) {
            if (!GameControl.control.Level[i] || !allLevelsReactivate) {
                allLevelsReactivate = false;
            }
        }

        if (allLevelsDeactivate) {
            childRenderer.enabled = false;
        }
        if (allLevelsReactivate) {
            childRenderer.enabled = true;
        }
        if (allLevelsFinished) {
            childRenderer.enabled = false;
        }

    }

    // Update is called once per frame
    void Update() {

    }
}
