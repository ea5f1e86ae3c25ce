using UnityEngine;


using UnityEngine.EventSystems;

/// <summary>
/// A gaze target that turns blue when the timed handler fires.
/// </summary>
public class TimedGazeImput : MonoBehaviour, TimedImputHandler 
{

	// Use this for initialization
	void Start ()
	{
		// Accessing .material creates a per-object copy, so other objects sharing the material
		// keep their colour.
		this.GetComponent<Renderer> ().material.color = Color.white;
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void HandleTimedImput()
	{
		Debug.Log (" Function Called ");
		GetComponent<Renderer>().material.color = Color.blue;
	}
}
