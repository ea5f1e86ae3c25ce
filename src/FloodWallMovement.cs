/*
 * Spins the object about its local up axis, in reverse when selectToChanceDirection is set.
 */
using UnityEngine;

public class FloodWallMovement : MonoBehaviour
{
	[Header("SETUP")]
	[Range(0f,360f)]
	public static float rotationspeed = 5f;
	public bool selectToChanceDirection;
	
    void Start()
    {
        
    }

    void Update()
    {
		if (!selectToChanceDirection)
		{
        	transform.Rotate(Vector3.up, Time.deltaTime * rotationspeed);
		}
		else	
		{
			transform.Rotate(Vector3.down, Time.deltaTime * rotationspeed);
		}
    }
}
