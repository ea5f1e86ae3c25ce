using UnityEngine;
/// <summary>
/// Grows a spike from the mid scale back to its start scale, then, once its x scale passes 3,
/// shrinks it toward the end scale. Markers are overwritten in Start, so inspector values for them
/// are ignored.
/// </summary>
public class ScaleOverTime : MonoBehaviour
{
    public Vector3 startMarker;
    public Vector3 midMarker;
    public Vector3 endMarker;
    public float differenceSize = 1.2f;
    public float differenceFromMidSize = 1.0f;


    // Movement speed in units per second.
    public float speed = 0.5F;

    // Time when the movement started.
    private float startTime;

    // Total distance between the markers.
    private float journeyLength;

    private bool directionalmarker;
    private bool waitMarker;

    
    
    void Start()
    {
        // Keep a note of the time the movement started.
        startTime = Time.time;

        // Calculate the journey length.
        startMarker = transform.localScale;
        // Each axis is reduced by the same amount. Example: start scale 4 with
        // differenceFromMidSize 1 gives a mid of 3, and differenceSize 1.2 gives an end of 2.8.
        midMarker = new Vector3(startMarker.x - differenceFromMidSize,
            startMarker.y - differenceFromMidSize, startMarker.z - differenceFromMidSize);
        endMarker = new Vector3(startMarker.x - differenceSize,
            startMarker.y - differenceSize, startMarker.z - differenceSize);

        // Measured start to end, yet the first phase runs mid to start. If the two differences are
        // equal this length is zero and fracJourney becomes infinite or NaN.
        journeyLength = Vector3.Distance(startMarker, endMarker);
    }

    // Move to the target end position.
    void Update()
    {
        // Lerp clamps the fraction to 0..1, so the scale holds at the target once the time has run
        // out.
        float distCovered = (Time.time - startTime) * speed;

        // Fraction of journey completed equals current distance divided by total distance.
        float fracJourney = distCovered / journeyLength;


        if (!directionalmarker)
        {
            // Set our position as a fraction of the distance between the markers.
            transform.localScale = Vector3.Lerp(midMarker, startMarker, fracJourney);
            waitMarker = true;
        }
        
        // The switch to shrinking needs the start x scale to be above 3; otherwise the spike stays
        // at its start scale.
        if (transform.localScale.x > 3 && waitMarker)
        {
            // The clock is reset only once, so the shrink phase starts at fraction 0.
            if (!directionalmarker) { 
            //Start Time setzen für RückwärtsBewegung
            startTime = Time.time;
            }
            directionalmarker = true;
        }
        
        if (directionalmarker)
        {
            transform.localScale = Vector3.Lerp(startMarker, endMarker, fracJourney);
        }
        

    }
}
