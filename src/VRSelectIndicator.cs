/*
 * Moves an indicator between its starting position and Hidden, based on GameControl.control's
 * mobile and vrModeInt flags and on whether this indicator is marked IsVR.
 */
using UnityEngine;

public class VRSelectIndicator : MonoBehaviour {
    private int vrModeInt;
    public bool IsVR;
    private Vector3 StartPos;
    public Vector3 Hidden;
    private void Start()
    {
        // On Windows or macOS standalone players the object is deactivated, so Update never runs
        // there.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            gameObject.SetActive(false);
        }

        StartPos = transform.position;
    }
    void Update () {

        if (GameControl.control.mobile)
        {
            if (!IsVR && GameControl.control.vrModeInt == true)
            {
                transform.position = Hidden;
                
            }

            if (GameControl.control.vrModeInt == false)
            {
                transform.position = StartPos;
            }

            // With VR mode off, an IsVR indicator is first set to StartPos above and then to
            // Hidden here, so it ends up hidden; with VR mode on it shows.
            if (IsVR)
            {
                if (GameControl.control.vrModeInt == false)
                {
                    transform.position = Hidden;
                    
                }

                if (GameControl.control.vrModeInt == true)
                {
                    transform.position = StartPos;
                }
            }
        }

        else
        {
            // On any platform that is not flagged mobile, both kinds of indicator stay hidden.
            transform.position = Hidden;
        }
	}
}
