using UnityEngine;

/// <summary>
/// Takes one health each time the maze ball hits it, with no invincibility.
/// </summary>
public class SpikeMazeBall : MonoBehaviour {

	public LevelControl lControl;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	public void OnCollisionEnter (Collision collision)
	{
		if (collision.collider == LevelControl.mazeball.gameObject.GetComponent<Collider>()) 
		{
			lControl.healthCurrent -= 1;
			// If both values are ints this is integer division, so it logs 0 until health equals
			// the total.
			Debug.Log (lControl.healthCurrent / lControl.healthTotal);
		}
	}
}
