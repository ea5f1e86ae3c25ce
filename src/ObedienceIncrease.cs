using UnityEngine;

/// <summary>
/// Pickup that makes the maze ball heavier and weakens the reticle pull for a set time, then undoes
/// both and removes itself.
/// </summary>
public class ObedienceIncrease : MonoBehaviour {

    public int alterExplosionForce;

    [Header("DATA")]
    //these determines the visual and collision data for the destination
    public GameObject reticleCube;
    public Renderer obedienceIncreaseRenderer;
    public Collider obedienceIncreaseCollider;

    //this detects when the maze ball has entered the currently selected goal
    public GameObject mazeBall;
    public Rigidbody mazeBallRigidBody;

    [Header("SETUP")]
    [Tooltip("THow much the mass will increase after getting this object")]
    public int mazeBallMassAlteration = 10000;
    [Tooltip("This is the length of time which the Obience will be increased for.")]
    public float mazeBallMassAlterationDuration = 15f;
    [Tooltip("This is the max distance the ball can be from the reticle and still be affected by it. This should decrease during an obedience increase.")]
    [Range(0, 1)]
    public float alterAttractionRadiusToReticle = 0.1f;

    public GameObject WhiteSmoke;
    public GameObject Shimmer;

    // Use this for initialization
    void Start () {
        ///searches for the reticle cube which all pickups move towards when the maze ball gets close. Could be dangerous if this is changed.
        reticleCube = GameObject.FindGameObjectWithTag("gazerbeam");
        //determines the renderer and collider used in this add listener and destroy function     

        obedienceIncreaseRenderer = gameObject.GetComponent<Renderer>();
        obedienceIncreaseCollider = gameObject.GetComponent<Collider>();

        //determines the maze ball components so that it can apply the obedience increase function when it collides
        mazeBall = GameObject.FindGameObjectWithTag("MazeBall");
        mazeBallRigidBody = mazeBall.GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update () {
       
        
	}

    void OnCollisionEnter(Collision collision)
    {
        // Renderer and collider are switched off rather than destroying the object so the pending
        // Invoke to revert the mass still runs.
        if (collision.gameObject == LevelControl.mazeball.gameObject)
        {
            //turns off the marble gameobject
            obedienceIncreaseRenderer.enabled = false;
            obedienceIncreaseCollider.enabled = false;


            //increases mass for a midlevel time period
            mazeBallRigidBody.mass = mazeBallRigidBody.mass + mazeBallMassAlteration;
            

            //decreases the attraction to reticle
            reticleCube.GetComponent<Attract>().explosionRadius = reticleCube.GetComponent<Attract>().explosionRadius * alterAttractionRadiusToReticle;
            reticleCube.GetComponent<Attract>().explosionForce = reticleCube.GetComponent<Attract>().explosionForce + alterExplosionForce;

            //sets invoke for reversal of mass
            Invoke("MazeBallMassDecrease", mazeBallMassAlterationDuration);

            Instantiate(WhiteSmoke, transform.position, transform.rotation);
        }
    }

    //resets the mass of the mazeball. The kinematic change makes this method necessary
    public void MazeBallMassDecrease()
    {
        mazeBallRigidBody.mass = mazeBallRigidBody.mass - mazeBallMassAlteration;

        reticleCube.GetComponent<Attract>().explosionRadius = reticleCube.GetComponent<Attract>().explosionRadius / alterAttractionRadiusToReticle;
        reticleCube.GetComponent<Attract>().explosionForce = reticleCube.GetComponent<Attract>().explosionForce - alterExplosionForce;
        Debug.Log("Maze Ball mass has reverted to " + mazeBallRigidBody.mass);
        Destroy(gameObject);
    }

    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.name == "TalkingSphere(Clone)")
        {
            Instantiate(Shimmer, transform.position, transform.rotation);

        }
    }
    }
