/*
 * Rotates its object through a fixed loop of six lerp stages over randomly chosen x and y rates.
 * The stages run origin to destination, then to destination1, to destination2, back to
 * destination1, back to destination, and back to origin. rotState selects the stage. t advances by
 * speedOfChange each frame while a stage runs, and when t reaches 1 it resets and the next stage
 * begins. After stage 5 the loop restarts at stage 0 with fresh destinations. The z rate stays
 * zero.
 */
using UnityEngine;

public class ChaosEvilMovement : MonoBehaviour
{
	[Header("DATA | General")]
    public float xRot;
    public float yRot;
    public float zRot;
    public float t;
	public int rotState;

	[Header("DATA | Rotation Reference")]
    public float xRotReference;
    public float yRotReference;
    public float zRotReference;

	[Header("DATA | Rotation Destinations")]
    public float xRotOrigin;
    public float yRotOrigin;
    public float zRotOrigin;

    public float xRotDestination;
    public float yRotDestination;
    public float zRotDestination;

    public float xRotDestination1;
    public float yRotDestination1;
    public float zRotDestination1;

    public float xRotDestination2;
    public float yRotDestination2;
    public float zRotDestination2;

	[Header("SETUP | ")]
    [Range(0.001f, 0.01f)]
    public float speedOfChange = .005f;

    [Header("SETUP | Rotation Thresholds")]
    public float xRotMin = -0.5f;
    public float xRotMax = 0.5f;
    public float yRotMin = -0.5f;
    public float yRotMax = 0.5f;
    public float zRotMin = -0.5f;
    public float zRotMax = 0.5f;

    void Start()
    {
		rotState = 0;

        xRotReference = 0;
        yRotReference = 0;
        zRot = 0;

        // The quaternion x and y components of the starting rotation become the first and last
        // rates of every loop.
        xRotOrigin = transform.rotation.x;
        yRotOrigin = transform.rotation.y;
    
        xRotDestination = Random.Range(xRotMin, xRotMax);
        yRotDestination = Random.Range(yRotMin, yRotMax);

        xRotDestination1 = Random.Range(xRotMin, xRotMax);
        yRotDestination1 = Random.Range(yRotMin, yRotMax);

        xRotDestination2 = Random.Range(xRotMin, xRotMax);
        yRotDestination2 = Random.Range(yRotMin, yRotMax);

        // Draws a fresh set of destinations that replaces the set drawn just above.
        Invoke("SetNewRotations", 0);
    }

    void Update()
    {
		// Each stage lerps toward its target and ends once t reaches 1, which at speed 0.005 is
		// about 200 frames per stage.
		if (rotState ==0 && xRot != xRotDestination && yRot != yRotDestination)
		{
        xRot = Mathf.Lerp(xRotOrigin, xRotDestination, t);
        yRot = Mathf.Lerp(yRotOrigin, yRotDestination, t);
        transform.Rotate(new Vector3(xRot, yRot, zRot));

        t = t + speedOfChange;
		}
		
		if (t >= 1 && rotState == 0)
		{
			t = 0f;
			rotState ++;
		}

		if (rotState ==1 && xRot != xRotDestination1 && yRot != yRotDestination1)
		{
		xRot = Mathf.Lerp(xRotDestination, xRotDestination1, t);
        yRot = Mathf.Lerp(yRotDestination, yRotDestination1, t);
        transform.Rotate(new Vector3(xRot, yRot, zRot));

        t = t + speedOfChange;
		}

		if (t >= 1 && rotState == 1)
		{
			t = 0f;
			rotState ++;
		}

		if (rotState ==2 && xRot !=xRotDestination2 && yRot != yRotDestination2)
		{
		xRot = Mathf.Lerp(xRotDestination1, xRotDestination2, t);
        yRot = Mathf.Lerp(yRotDestination1, yRotDestination2, t);
        transform.Rotate(new Vector3(xRot, yRot, zRot));

        t = t + speedOfChange;
		}

		if (t >= 1 && rotState == 2)
		{
			t = 0f;
			rotState ++;
		}

		// Stage 3 reverses stage 2, and stage 4 reverses stage 1, so the rates retrace their path
		// back toward the origin values.
		if (rotState ==3 && xRot != xRotDestination1 && yRot != yRotDestination1)
		{
		xRot = Mathf.Lerp(xRotDestination2, xRotDestination1, t);
        yRot = Mathf.Lerp(yRotDestination2, yRotDestination1, t);
        transform.Rotate(new Vector3(xRot, yRot, zRot));

        t = t + speedOfChange;
		}

		if (t >= 1 && rotState == 3)
		{
			t = 0f;
			rotState ++;
		}

		if (rotState ==4 && xRot != xRotDestination && yRot != yRotDestination)
		{
		xRot = Mathf.Lerp(xRotDestination1, xRotDestination, t);
        yRot = Mathf.Lerp(yRotDestination1, yRotDestination, t);
        transform.Rotate(new Vector3(xRot, yRot, zRot));

        t = t + speedOfChange;
		}

		if (t >= 1 && rotState == 4)
		{
			t = 0f;
			rotState ++;
		}

		// The final stage eases the rates back to the recorded origin components, so each loop
		// starts and ends on the same values.
		if (rotState ==5 && xRot != xRotOrigin && yRot != yRotOrigin)
		{
		xRot = Mathf.Lerp(xRotDestination, xRotOrigin, t);
        yRot = Mathf.Lerp(yRotDestination, yRotOrigin, t);
        transform.Rotate(new Vector3(xRot, yRot, zRot));

        t = t + speedOfChange;
		}

		if (t >= 1 && rotState == 5)
		{
			t = 0f;
			Invoke("SetNewRotations", 0);
			// Resetting rotState restarts the loop; the new destinations come from the scheduled
			// SetNewRotations.
			rotState = 0;
		}



    }

    /// <summary>
    /// Draws new x and y targets for all three stages within the configured ranges; the origin
    /// values and zRot are left unchanged.
    /// </summary>
    void SetNewRotations()
    {
        xRotDestination = Random.Range(xRotMin, xRotMax);
        yRotDestination = Random.Range(yRotMin, yRotMax);

		xRotDestination1 = Random.Range(xRotMin, xRotMax);
        yRotDestination1 = Random.Range(yRotMin, yRotMax);

		xRotDestination2 = Random.Range(xRotMin, xRotMax);
        yRotDestination2 = Random.Range(yRotMin, yRotMax);

        t = 0;


        
    }

}
