/*
 * When the maze ball collides with this object, it spawns an implosion effect and a
 * health-increase object at its position, moves Teleport there, and destroys itself.
 */
using UnityEngine;

public class EndowmentSpawner : MonoBehaviour
{
	public int HealthGlobeID;

	public AudioClip healthGlobe;
	public GameObject HealthIncrease;
	public GameObject ImplosionEffect;

	public Transform Teleport;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject == LevelControl.mazeball.gameObject)
		{


			GameObject ImplosionClone = Instantiate(ImplosionEffect, transform.position, transform.rotation);
			GameObject HealthIncreaseClone = Instantiate(HealthIncrease, transform.position, transform.rotation);
			// The position is copied before Destroy, so Teleport stays where the spawner was.
			Teleport.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);

			Destroy(gameObject);
		}
	}
}
