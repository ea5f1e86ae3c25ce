using UnityEngine;

/// <summary>
/// Wheel that starts spinning after startTime seconds; its direction is flipped by RadarSwitch.
/// </summary>
public class RadarBall : MonoBehaviour {

    [Header("SETUP")]
    [Range(0, 360)]
    public int rotationSpeed = 80;

    //These settings are set by the RadarSwitch
    public bool selectToChanceDirection;
    public float startTime;
    public bool active;

    void Start ()
    {
        active = false;
        Invoke("MakeActive", startTime);
	}

    void Update()
    {

        if (active)
        {

            //Directions THESE SHOULD ACTUALLY BE Bottom 2 points facing top 2

            if (!selectToChanceDirection)
            {
                // Degrees per second, scaled by frame time so the speed is frame-rate independent.
                transform.Rotate(Vector3.right, Time.deltaTime * rotationSpeed);
            }
            else
            {
                transform.Rotate(Vector3.left, Time.deltaTime * rotationSpeed);
            }
        }

    }

    void MakeActive()
    {
        active = true;
    }

}
