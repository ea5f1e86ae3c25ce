using UnityEngine;

/// <summary>
/// Billboard that faces the maze ball and scales down as it gets close, never above its starting
/// size.
/// </summary>
public class RotateToFace : MonoBehaviour {

    public static MazeBall mazeball;
    private float distance;
    public float startingScale;

    // Use this for initialization
    public void Start() {

        mazeball = FindObjectOfType<MazeBall>();
        startingScale = transform.localScale.x;

    }

	
	// Update is called once per frame
	void Update () {
        transform.LookAt(mazeball.transform);
        distance = Vector3.Distance(transform.position, mazeball.transform.position);

        // Within 2 units the scale is set from the starting size times distance/2, e.g. 1 unit
        // away halves it.
        if (distance/2 < 1)
        {
            transform.localScale = new Vector3(startingScale, startingScale, startingScale) * (distance/2);
        }

        if (distance > 0.2)
        {
            if (startingScale > transform.localScale.x)
            {
                transform.localScale = transform.localScale * distance;
            }
        }
     

        // Caps the scale at its starting size after the growth step above.
        if (startingScale < transform.localScale.x)
        {
            transform.localScale = new Vector3(startingScale, startingScale, startingScale);
        }

        // Floors a shrunk scale at a thousandth of the start so later multiplications can grow it
        // back instead of staying near zero.
        if(transform.localScale.x < 0.0001)
        {
            transform.localScale = new Vector3(startingScale * 0.001f, startingScale * 0.001f, startingScale * 0.001f);
        }

    }
}
