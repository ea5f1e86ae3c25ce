/*
 * Shows or hides this object once at startup to match the passedLevelValue flag on the
 * OnLevelFinished component of correspondingLevelExit; later changes to that flag are not picked
 * up.
 */
using UnityEngine;

public class OnLevelFinishActivate : MonoBehaviour {

    public GameObject correspondingLevelExit;
    public bool activate;

    // Use this for initialization
    void Start () {

        OnLevelFinished OnLevelFinishedScript = correspondingLevelExit.GetComponent<OnLevelFinished>();
        activate = OnLevelFinishedScript.passedLevelValue;

        if (activate)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
