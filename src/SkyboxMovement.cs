/*
 * Spins this object by a per-axis rotation that drifts toward random targets. Start picks the
 * first targets and schedules SetNewRotations. SetNewRotations snapshots the current rotation
 * values as the new starting point, picks fresh targets and reschedules itself after 0.5 to 4
 * seconds by default. Update blends from that starting point to the targets by t and applies the
 * result.
 */
using UnityEngine;

public class SkyboxMovement : MonoBehaviour {
	[Header ("DATA | General")]
	public float xRot;
	public float yRot;
	public float zRot;
	public float t;

	[Header ("DATA | Rotation Reference")]
	public float xRotReference;
	public float yRotReference;
	public float zRotReference;

	[Header ("DATA | Rotation Destination")]
	public float xRotDestination;
	public float yRotDestination;
	public float zRotDestination;

	[Header ("SETUP | ")]
	public float setNewRotationsFreqMin = 0.5f;
	public float setNewRotationsFreqMax = 4.0f;
	[Range(0.001f,0.01f)]
	public float speedOfChange = 0.005f;

	[Header ("SETUP | Rotation Thresholds")]
	public float xRotMin = -0.5f;
	public float xRotMax = 0.5f;
	public float yRotMin = -0.5f;
	public float yRotMax = 0.5f;
	public float zRotMin = -0.5f;
	public float zRotMax = 0.5f;


	// Use this for initialization//
	void Start () {

		xRotReference = 0;
		yRotReference = 0;
		zRotReference = 0;

		xRotDestination = Random.Range (xRotMin, xRotMax);
		yRotDestination = Random.Range (yRotMin, yRotMax);
		zRotDestination = Random.Range (zRotMin, zRotMax);

		Invoke ("SetNewRotations", Random.Range (setNewRotationsFreqMin, setNewRotationsFreqMax));
	}

	// Update is called once per frame
	void Update () {
		
		if (xRotReference != xRotDestination) {
			// Mathf.Lerp clamps t to 0..1, so with speedOfChange 0.005 the value reaches its
			// target after 200 frames, about 3.3 s at 60 fps, and holds there until the next
			// SetNewRotations.
			this.xRot = Mathf.Lerp (xRotReference, xRotDestination, t);
		}
		if (yRotReference != yRotDestination) {
			this.yRot = Mathf.Lerp (yRotReference, yRotDestination, t);
		}
		if (zRotReference != zRotDestination) {
		this.zRot = Mathf.Lerp (zRotReference, zRotDestination, t);
		}

		// The values are degrees added every frame, not scaled by Time.deltaTime, so the spin
		// speed follows the frame rate.
		transform.Rotate (new Vector3 (xRot,yRot,zRot));
		t += speedOfChange;
	}



	void SetNewRotations () {
		
		// ASSIGN PREVIOUS VALUES TO REFERENCE VALUES 
		xRotReference = xRot;
		yRotReference = yRot;
		zRotReference = zRot;

		t = 0;

		// SET NEW DESTINATION  
		xRotDestination = Random.Range (xRotMin, xRotMax);
		yRotDestination = Random.Range (yRotMin, yRotMax);
		zRotDestination = Random.Range (zRotMin, zRotMax);

		//SCHEDULE NEW DESTINATION
		Invoke ("SetNewRotations", Random.Range (setNewRotationsFreqMin, setNewRotationsFreqMax));
	}
}
