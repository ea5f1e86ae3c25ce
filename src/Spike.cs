/*
 * On the first mazeball collision, costs one health, plays clip, spawns Splatter and swaps in
 * newMaterialRef; nothing in this class clears invincible afterwards, so later hits do nothing.
 */
using UnityEngine;

public class Spike : MonoBehaviour
{

    public LevelControl lControl;

    public GameObject Splatter;

    [Header("SETUP | Audio")]
    public AudioClip clip;
    public AudioSource aSource;

    public GameObject Shimmer;

    public bool invincible;

    public Material newMaterialRef; //Drag the new material from the engine to here

    // Use this for initialization
    void Start()
    {
        // Overwrites any inspector value with the LevelControl on the object named LEVEL_CONTROL.
        lControl = GameObject.Find("LEVEL_CONTROL").GetComponent<LevelControl>();
        aSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnCollisionEnter(Collision collision)
    {


        if (collision.gameObject == LevelControl.mazeball.gameObject)
        {
            if (!invincible)
            {
                ContactPoint contact = collision.contacts[0];
                aSource.PlayOneShot(clip);
                Renderer rend = GetComponent<Renderer>();
                lControl.healthCurrent -= 1;
                // Splatter is placed at the world origin and turned to face along the direction
                // from the origin to the contact point.
                GameObject cloneSplatter = Instantiate(Splatter, Vector3.zero, Quaternion.LookRotation(contact.point));
                invincible = true;
                rend.material = newMaterialRef;
            }
        }
    }

    public void OnTriggerEnter(Collider collider)
    {
        // Unity names spawned copies of a prefab with a (Clone) suffix; a TalkingSphere touching
        // the spike disarms it without damage and only spawns Shimmer.
        if (collider.gameObject.name == "TalkingSphere(Clone)")
        {
            if (!invincible)
            {
                GameObject cloneShimmer = Instantiate(Shimmer, this.transform.position, this.transform.rotation);
                invincible = true;
            }
        }
    }


}
