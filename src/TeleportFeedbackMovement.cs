using UnityEngine;

/// <summary>
/// A teleport effect that travels from startPos to endPos over journeyTime seconds and then
/// destroys itself.
/// </summary>
public class TeleportFeedbackMovement : MonoBehaviour {

	// Time when the movement started.
	private float startTime;

	public Vector3 startPos;
	public Vector3 endPos;

    // Total of the journey in seconds.
	public float journeyTime = 1.5f;


	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		float fracJourney = (Time.time - startTime) / journeyTime;

		transform.position = Vector3.Lerp (startPos, endPos, fracJourney);

		// Lerp clamps the fraction at 1, so the position reaches endPos exactly and this equality
		// then holds.
		if (gameObject.transform.position == endPos)
		{
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Must be called straight after Instantiate, before the first Update, or the effect lerps
	/// between zero vectors.
	/// </summary>
	public void setEndPoints (Vector3 start, Vector3 end)
	{
		startPos = start;
		endPos = end;
		
	}
}
