using UnityEngine;

public class SplatterMovement : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// The integer overload gives a whole degree from 0 to 359 and never 360.
		transform.Rotate(0, 0, (Random.Range(0, 360)));
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
