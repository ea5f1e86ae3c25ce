/*
 * Handles maze ball collisions with a satellite, with satelliteIsGood choosing the outcome. A good
 * one adds one health to LevelControl, spawns HealthIncrease, shrinks the LevelExitControl object
 * by deltaSphere on every axis and hides satelliteParent. A bad one spawns Splatter, plays clip
 * and removes two health. setup sets the shrink step and starting scale, and Update copies the
 * exit's x scale into size every frame.
 */
using UnityEngine;

public class Satellite : MonoBehaviour
{

    public bool satelliteIsGood;

    public GameObject satelliteParent;
    public GameObject HealthIncrease;
    public GameObject LevelExitControl;
    public GameObject Splatter;

    public int deltaSphere = 3;
    public float size;

    public AudioSource aSource;
    public AudioClip clip;
    public AudioClip goodclip;

    //this relates to levelcontrol
    public LevelControl lControl;

    // Use this for initialization
    void Start () {

        // Looked up by name, so the scene needs a GameObject named LEVEL_CONTROL that carries a
        // LevelControl component.
        lControl = GameObject.Find("LEVEL_CONTROL").GetComponent<LevelControl>();
        aSource = gameObject.GetComponent<AudioSource>();
    }

    void Awake()
    {

    }
    // Update is called once per frame
    void Update (){

        size = LevelExitControl.transform.localScale.x;
    }


    /// used by levelcontrol.cs to setup the satellites
    public void setup(int sphereChange, int sphereSize)
    {
        Debug.Log("Setting up Satellites.");

        deltaSphere = sphereChange;

        LevelExitControl.transform.localScale = new Vector3(sphereSize, sphereSize, sphereSize);
        size = sphereSize;




    }



	private void OnCollisionEnter(Collision collision)
	{
        if (collision.gameObject == LevelControl.mazeball.gameObject && satelliteIsGood == true)
        {
                Debug.Log("Good Satellite has been hit)");
                aSource.PlayOneShot(goodclip);
                lControl.healthCurrent = lControl.healthCurrent + 1;
            Instantiate(HealthIncrease, transform.position, transform.rotation);
            LevelExitControl.transform.localScale = LevelExitControl.transform.localScale - new Vector3(deltaSphere, deltaSphere, deltaSphere);



            //this if statement prevents a sphere size attempts to go negative
            if ((size - deltaSphere) < 5)
                {
                Debug.Log("Attempting to go negative.  DON'T CROSS THE STREAMS!!!");
                size = 5;
                LevelExitControl.transform.localScale = LevelExitControl.transform.localScale + new Vector3(deltaSphere, deltaSphere, deltaSphere);
                }
                size = size - deltaSphere;
                satelliteParent.SetActive(false);
        }

        if (collision.gameObject == LevelControl.mazeball.gameObject && satelliteIsGood == false)
        {
            Debug.Log("BAD satellite hit)");

            // This registers where exactly the maze ball hit the object
            ContactPoint contact = collision.contacts[0];
            Instantiate(Splatter, Vector3.zero, Quaternion.LookRotation(contact.point));

            aSource.PlayOneShot(clip);
            lControl.healthCurrent = lControl.healthCurrent + -2f;
        }
        }
    }
