/*
 * Acts as a gaze button that switches between Cardboard VR and normal mode. While an object tagged
 * gazerbeam overlaps it, the shell fades from white to black over gazeInputTime. When that time
 * has passed, VRToggle loads the other XR device, saves the choice through GameControl and reloads
 * the Menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.XR;

public class ToggleVR : MonoBehaviour {
	private int vrModeInt;
    public bool IsVR;
    // Use this for initialization

    public float gazeInputTime;

    private float gazeTime;
    private bool gazing;
    private bool eventTriggered;

    private Renderer outerShell;
    private Color fadeColor;

    private Material original;
	void Start () {

		// Desktop players deactivate the button, so it only works on other platforms.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
		{
			this.gameObject.SetActive (false);
		}

        gazeTime = 0;
        gazing = false;
        // eventTriggered is cleared after the toggle and set only here, so a gaze fires the toggle
        // once per load of this object.
        eventTriggered = true;
        outerShell = GetComponent<Renderer>();

        original = outerShell.material;
	}

    private void Update()
    {
        if (gazing)
        {
            // Color.Lerp clamps, so the shell stays black once gazeInputTime has passed; with an
            // input time of 2 s it is mid-grey after 1 s.
            fadeColor = Color.Lerp(Color.white, Color.black, ((Time.time - gazeTime) / gazeInputTime));
            outerShell.material.color = fadeColor;
        }

        //Check to see if VR is loaded
        if (XRSettings.loadedDeviceName == "cardboard")
        {
            IsVR = true;
        }
        if (XRSettings.loadedDeviceName != "cardboard")
        {
            IsVR = false;
        }

        if (Time.time-gazeTime > gazeInputTime && gazing && eventTriggered)
        {
            // Both branches call VRToggle, so the switch happens whatever IsVR holds.
            if (IsVR == true)
            {
                VRToggle();
            }
            if (IsVR == false)
            {
                VRToggle(); 
            }

            eventTriggered = false;
        }
    } 

    private void VRToggle()
    {


        //VR Controller

        if(XRSettings.loadedDeviceName != "cardboard")
        {
            XRSettings.LoadDeviceByName("cardboard");
            GameControl.control.vrModeInt = true;
        }
        if (XRSettings.loadedDeviceName == "cardboard")
        {
            XRSettings.LoadDeviceByName("none");
            GameControl.control.vrModeInt = false;
        }
        GameControl.control.mobile = true;

        GameControl.control.save();

		UnityEngine.SceneManagement.SceneManager.LoadScene ("Menu");
    }


    /// <summary>
    /// Requests the device, waits one frame, then enables XR.
    /// </summary>
    IEnumerator LoadDevice(string newDevice)
    {
        XRSettings.LoadDeviceByName(newDevice);
        yield return null;
        XRSettings.enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "gazerbeam")
        {
            gazeTime = Time.time;
            gazing = true;
            outerShell.material.color = Color.white;
            // The beam's renderer is shown only while it overlaps this button.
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
}
