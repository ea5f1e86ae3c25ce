/*
 * Damages the player on contact: when the maze ball hits this object it plays clip, lowers the
 * LevelControl health by one and spawns Splatter.
 */
using UnityEngine;

public class RadarSpike : MonoBehaviour
{
    public LevelControl lControl;
    public GameObject Splatter;

    [Header("SETUP | Audio")]
    public AudioClip clip;
    public AudioSource aSource;
    public GameObject Shimmer;

    // Use this for initialization
    void Awake()
    {
        lControl = GameObject.Find("LEVEL_CONTROL").GetComponent<LevelControl>();
        aSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject == LevelControl.mazeball.gameObject)
        {
            ContactPoint contact = collision.contacts[0];
            aSource.PlayOneShot(clip);
            lControl.healthCurrent = lControl.healthCurrent - 1;
            // Splatter is placed at the world origin and turned to face along the contact point,
            // taken as a direction from there.
            Instantiate(Splatter, Vector3.zero, Quaternion.LookRotation(contact.point));

        }

    }

}
