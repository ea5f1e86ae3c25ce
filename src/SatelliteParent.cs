/*
 * Gives an object a wandering spin. Each frame it rotates by the per-frame Euler amounts xRot,
 * yRot and zRot, each eased from a reference value toward a random destination. SetNewRotations
 * reschedules itself every 0.5 to 4 seconds to start a fresh ease from the current amounts, so the
 * speed changes without jumps. Running totals of applied rotation let optional per-axis limits
 * steer the object back once it has turned too far.
 */
using UnityEngine;

public class SatelliteParent : MonoBehaviour {

    [Header("DATA | General")]
    public float xRot;
    public float yRot;
    public float zRot;
    /// <summary>
    /// Shared ease factor that grows by speedOfChange each frame; 0.005 reaches 1 after 200 frames,
    /// and Mathf.Lerp clamps anything past 1.
    /// </summary>
    public float t;

    [Header("DATA | Rotation Running Total")]
    public float xRotTotal;
    public float yRotTotal;
    public float zRotTotal;

    [Header("SETUP | Limit Directional Roation")]
    public bool limitX;
    public bool limitY;
    public bool limitZ;
    public bool lockZRot;

    [Header("DATA | Rotation Reference")]
    public float xRotReference;
    public float yRotReference;
    public float zRotReference;

    [Header("DATA | Rotation Destination")]
    public float xRotDestination;
    public float yRotDestination;
    public float zRotDestination;

    [Header("SETUP | ")]
    public float setNewRotationsFreqMin = 0.5f;
    public float setNewRotationsFreqMax = 4f;
    [Range(0.001f, 0.01f)]
    public float speedOfChange = 0.005f;

    [Header("SETUP | Rotation Thresholds")]
    public float xRotMin = -0.5f;
    public float xRotMax = 0.5f;

    public float yRotMin = -0.5f;
    public float yRotMax = 0.5f;

    public float zRotMin = -0.5f;
    public float zRotMax = 0.5f;

    public float resetRotMax = 0.5f;
    public float resetRotMin = -0.5f;


    // Use this for initialization
    void Start () {

        xRotReference = 0;
        yRotReference = 0;
        zRotReference = 0;

        xRotTotal = 0;
        yRotTotal = 0;
        zRotTotal = 0;


        xRotDestination = Random.Range(xRotMin, xRotMax);
        yRotDestination = Random.Range(yRotMin, yRotMax);
        zRotDestination = Random.Range(zRotMin, zRotMax);

        Invoke("SetNewRotations", Random.Range(setNewRotationsFreqMin, setNewRotationsFreqMax));



	}
	
	// Update is called once per frame
	void Update () {

        if (xRotReference != xRotDestination)
        {

            xRot = Mathf.Lerp(xRotReference, xRotDestination, t);
            xRotTotal = xRotTotal + xRot;

        }

        if (yRotReference != yRotDestination)
        {

            yRot = Mathf.Lerp(yRotReference, yRotDestination, t);
            yRotTotal = yRotTotal + yRot;

        }

        // When lockZRot is set, zRot keeps its last value and is still applied by Rotate below,
        // while zRotTotal stops growing.
        if (zRotReference != zRotDestination && !lockZRot)
        {

            zRot = Mathf.Lerp(zRotReference, zRotDestination, t);
            zRotTotal = zRotTotal + zRot;

        }

        // Amounts are degrees per frame, not scaled by Time.deltaTime, so the turn rate follows
        // the frame rate.
        transform.Rotate(xRot, yRot, zRot);
        t = t + speedOfChange;

    }

    void SetNewRotations()
    {
        // Starting the next ease from the current amounts keeps the rotation continuous when the
        // destinations change.
        xRotReference = xRot;
        yRotReference = yRot;
        zRotReference = zRot;

        t = 0;


        if (limitX)
        {
            // Works as hysteresis. Above 60 the max is clamped to 0, so new x destinations are
            // never positive, and resetRotMax is restored only after the total falls below 23;
            // between those bounds the previous limit stands. For example, a total of 70 gives
            // destinations in [xRotMin, 0], with xRotMin reset to resetRotMin because 70 > -23.
            // The negative side mirrors this.
            if (xRotTotal < 23)
            {
                xRotMax = resetRotMax;
            }

            if (xRotTotal > 60)
            {
                xRotMax = (0.0f);
            }

            if (xRotTotal > -23)
            {
                xRotMin = resetRotMin;
            }

            if (xRotTotal < -60)
            {
                xRotMin = (0.0f);
            }
        }


        if (limitY)
        {
            if (yRotTotal < 23)
            {
                yRotMax = resetRotMax;
            }

            if (yRotTotal > 60)
            {
                yRotMax = (0.0f);
            }

            if (yRotTotal > -23)
            {
                yRotMin = resetRotMin;
            }

            if (yRotTotal < -60)
            {
                yRotMin = (0.0f);
            }
        }


        if (limitZ)
        {
            if (zRotTotal < 23)
            {
                zRotMax = resetRotMax;
            }

            if (zRotTotal > 60)
            {
                zRotMax = (0.0f);
            }

            if (zRotTotal > -23)
            {
                zRotMin = resetRotMin;
            }

            if (zRotTotal < -60)
            {
                zRotMin = (0.0f);
            }
        }


        xRotDestination = Random.Range(xRotMin, xRotMax);
        yRotDestination = Random.Range(yRotMin, yRotMax);
        zRotDestination = Random.Range(zRotMin, zRotMax);

        Invoke("SetNewRotations", Random.Range(setNewRotationsFreqMin, setNewRotationsFreqMax));



    }
}
