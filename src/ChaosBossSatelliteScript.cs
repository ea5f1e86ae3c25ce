/*
 * Spins its object with per-axis rates that drift toward random targets, and switches to a homing
 * spin on frames when a ray test hits. SetNewRotations is first scheduled from Start and then
 * reschedules itself. Each time, it picks new destinations and resets t. Update lerps each rate
 * from its reference toward its destination by t, which grows by speedOfChange per frame. On a
 * hit, the rates instead come from the gap between the homeTarget look rotation and the quaternion
 * components stored in Start, for that frame only.
 */
using UnityEngine;

public class ChaosBossSatelliteScript : MonoBehaviour
{
	[Header("DATA | General")]
    public float xRot;
    public float yRot;
    public float zRot;
    public float t;
	public Transform bossTarget;
	public Transform homeTarget;
	public Vector3 targetLocation;
	public bool inTheDangerZone;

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
    public float speedOfChange = .005f;

    [Header("SETUP | Rotation Thresholds")]
    public float xRotMin = -0.5f;
    public float xRotMax = 0.5f;
    public float yRotMin = -0.5f;
    public float yRotMax = 0.5f;
    public float zRotMin = -0.5f;
    public float zRotMax = 0.5f;
    public float resetRotMax = 0.5f;
    public float resetRotMin = -0.5f;



    void Start()
    {

		inTheDangerZone = false;

        xRotReference = 0;
        yRotReference = 0;
        zRotReference = 0;

        xRotTotal = transform.rotation.x;
        yRotTotal = transform.rotation.y;
        zRotTotal = transform.rotation.z;

        Invoke("SetNewRotations", Random.Range(setNewRotationsFreqMin, setNewRotationsFreqMax));
    }

    void Update()
    {
		// Check to see if it's in the danger zone

		if (Physics.Raycast (Vector3.zero,bossTarget.position,5.0f))
		{
			inTheDangerZone=true;
			print("Danger Will Robinson, Danger");
		}
        
		// Set the rotation rates to zero when they have reached their target

		if (xRotReference==xRotDestination && yRotReference ==yRotDestination && zRotReference==zRotDestination)
		{
			inTheDangerZone=false;
		}
		if (xRotReference!=xRotDestination && !inTheDangerZone)
		{
        xRot = Mathf.Lerp(xRotReference, xRotDestination, t);
		}
		if (yRotReference!=yRotDestination && !inTheDangerZone)
		{
        yRot = Mathf.Lerp(yRotReference, yRotDestination, t);
		}
		// With lockZRot set, the z rate keeps whatever value it last held.
		if (zRotReference!=zRotDestination && !lockZRot && !inTheDangerZone)
		{
        zRot = Mathf.Lerp(zRotReference, zRotDestination, t);
		}

		// change the setting if in the danger zone

		if (inTheDangerZone)
		{
			targetLocation = homeTarget.position;
			// Quaternion components of the look rotation, minus the stored start components and
			// made non-negative, become degrees per frame.
			xRot = Quaternion.LookRotation(targetLocation).x - xRotTotal;
			if (xRot<0){xRot=xRot*-1;}
			yRot = Quaternion.LookRotation(targetLocation).y - yRotTotal;
			if (yRot<0){yRot=yRot*-1;}
			zRot = Quaternion.LookRotation(targetLocation).z - zRotTotal;
			if (zRot<0){zRot=zRot*-1;}
		}

        transform.Rotate(new Vector3(xRot, yRot, zRot));

		inTheDangerZone=false;

        // t is not clamped here, but Mathf.Lerp clamps it to 1, so at the default 0.005 the rates
        // settle at their destinations after 200 frames until t is reset.
        t = t + speedOfChange;

    }

    void SetNewRotations()
    {
        //We set the original lerp values to the current lerp values, so the cube doesn't suddenly jump.
        xRotReference = xRot;
        yRotReference = yRot;
        zRotReference = zRot;

        t = 0;

        xRotDestination = Random.Range(xRotMin, xRotMax);


        yRotDestination = Random.Range(yRotMin, yRotMax);


        zRotDestination = Random.Range(zRotMin, zRotMax);

        // Reschedules itself at a random delay between the min and max frequency, so the targets
        // keep changing at irregular intervals.
        Invoke("SetNewRotations", Random.Range(setNewRotationsFreqMin, setNewRotationsFreqMax));
    }

}
