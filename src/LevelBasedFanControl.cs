/*
 * When the scene starts, if every listed level is complete, flips the fan once. It toggles onOff,
 * shrinks or grows the x scale by 0.5, and inverts the direction flag on the wheel's RotateWheel.
 */
using UnityEngine;

public class LevelBasedFanControl : MonoBehaviour {
    [Header("SETUP | Levels Concerned")]
    public int[] levels;
    public bool onOff;
    public GameObject wheel;



    // Start is called before the first frame update
    void Start() {
        // An empty levels array leaves this true, so the fan flips.
        bool fullActivate = true;
        foreach (int k in levels) {
            if (!GameControl.control.Level[k]) {
                fullActivate = false;
            }
        }
        if (fullActivate) {
            if (!onOff) {
                onOff = true;
                // For example, an x scale of 1 becomes 0.5 when the fan is switched on, and the
                // other branch adds the 0.5 back.
                transform.localScale -= new Vector3(.5f, 0, 0);
                // Both branches invert the same flag, so the wheel reverses whichever way onOff
                // goes.
                if (!wheel.GetComponent<RotateWheel>().selectToChanceDirection) {
                    wheel.GetComponent<RotateWheel>().selectToChanceDirection = true;
                } else {
                    wheel.GetComponent<RotateWheel>().selectToChanceDirection = false;
                }

            } else {
                onOff = false;
                transform.localScale += new Vector3(.5f, 0, 0);
                if (!wheel.GetComponent<RotateWheel>().selectToChanceDirection) {
                    wheel.GetComponent<RotateWheel>().selectToChanceDirection = true;
                } else {
                    wheel.GetComponent<RotateWheel>().selectToChanceDirection = false;
                }
            }

        }
    }
}
