/*
 * A satellite that reacts to the maze ball. A good one plays goodclip, adds one to current health,
 * spawns the health effect, slows FloodWallMovement by 1, and destroys its whole parent. A bad one
 * spawns a splatter, plays clip and takes two health, but stays in place so it can hit again.
 */
using UnityEngine;

public class ModifiedSatParent : MonoBehaviour
{
    public bool satelliteIsGood;
    public GameObject satelliteParent;
    public GameObject HealthIncrease;
    public GameObject Sphere;
    public GameObject Splatter;
    public AudioSource aSource;
    public AudioClip clip;
	public AudioClip goodclip;
    public LevelControl lControl;

    // Start is called before the first frame update
    void Start()
    {
        lControl = GameObject.Find("LEVEL_CONTROL").GetComponent<LevelControl>();
        aSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
    }


	void OnCollisionEnter (Collision collision)
	{
        if (collision.gameObject == LevelControl.mazeball.gameObject && satelliteIsGood)
		{
            Debug.Log("Good Satellite has been hit)");
            //audio
			aSource.PlayOneShot(goodclip);

			lControl.healthCurrent++;
            Instantiate(HealthIncrease, transform.position, transform.rotation);
            // A static field, so every good satellite hit lowers the same shared speed.
            FloodWallMovement.rotationspeed -= 1;
            Destroy(satelliteParent);
        }

        if (collision.gameObject == LevelControl.mazeball.gameObject && !satelliteIsGood) 
		{
            Debug.Log("BAD satellite hit)");
            ContactPoint contact = collision.contacts[0];
            // LookRotation treats the contact point as a direction, so the splatter placed at the
            // world origin is turned to face that point.
            Instantiate(Splatter, Vector3.zero, Quaternion.LookRotation(contact.point));
            aSource.PlayOneShot(clip);
            // When health reaches zero or below, LevelControl's Update reloads the active scene;
            // for example, 2 health drops to 0 on one bad hit.
            lControl.healthCurrent += -2;
        }
	}
}
