using UnityEngine;

/// <summary>
/// Wheel that spins every frame; the direction flag is flipped by RadarSwitch.
/// </summary>
public class RotateWheel : MonoBehaviour {

    [Header("SETUP")]
    [Range(0, 360)]
    public int rotationSpeed = 80;

    //This is set by the RadarSwitch
    public bool selectToChanceDirection;
    public GameObject Shimmer;

     // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

         /// "This are really the opposite than they should be."Bottom 2 points. 
        if (!selectToChanceDirection)
        {
            transform.Rotate(Vector3.right, Time.deltaTime * rotationSpeed);
        }
        else
        {
            transform.Rotate(Vector3.left, Time.deltaTime * rotationSpeed);
        }
    }

    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.name == "TalkingSphere(Clone)")
        {
            Instantiate(Shimmer, transform.position, transform.rotation);

        }
    }


}
