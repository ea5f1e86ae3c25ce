/*
 * When the scene starts, opens each listed door that is still closed, but only if every listed
 * level is marked complete in GameControl, and destroys the boss.
 */
using UnityEngine;

public class LevelBasedDoorOpen : MonoBehaviour {
    [Header("SETUP | Levels Concerned")]
    public int[] levels;
    public DoorControl[] doors;
    public GameObject boss;

    // Start is called before the first frame update
    void Start() {
        Debug.Log("Level One Status  " + GameControl.control.Level[1]);
        // With an empty levels array the flag stays true, so the doors open.
        bool fullActivate = true;
        foreach (int k in levels) {
            if (!GameControl.control.Level[k]) {
                fullActivate = false;
            }
        }
        if (fullActivate) {
            for (int i = 0; i < doors.Length; i++) {
                if (!doors[i].doorOpen) {
                    Debug.Log(this.gameObject + " opened: " + doors[i]);
                    doors[i].doorOpen = true;
                    // Runs only when at least one door was closed; if all doors were already open,
                    // the boss is kept.
                    Destroy(boss);
                }
            }
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
