/*
 * Drives a boss that chases the mazeball, retreats home after each hit on it, speeds up as its
 * three spike doors open and dies when all three are open. Update first runs ProgressFunction,
 * then either advances toward the ball or retreats, with lerpProgress counting how far the current
 * chase has run. DeathSequence reuses the retreat and, once lerpProgress reaches zero, spawns the
 * effects and destroys the boss.
 */
using UnityEngine;

public class SpikeBossLerp : MonoBehaviour {

	public ActivateLerpingBoss activateLerpingBoss;

	public Transform mazeBall;

	public Transform homePos;

	public Transform origin;

	public Transform retargetPoint;

    [Header("SETUP | Spike")]
    public LevelControl lControl;

    public GameObject Splatter;

    public AudioClip clip;
    public AudioSource aSource;

    public DoorControl spikeOne;
    public DoorControl spikeTwo;
    public DoorControl spikeThree;

    public Transform spikeEndowment;

    public GameObject BossImplosionEffect;
	public GameObject BossExplosionEffect1;
	public GameObject BossExplosionEffect2;
	public GameObject BossExplosionEffect3;

	public GameObject audioFile;

	private bool theEndIsNear;

	public float distFromOrigin;

	public Vector3 bossLerpVector;

	[Range (0, 1f)]
	public float bossSpeed = 0.1f;
	public float bossSpeedOneHit = 0.2f;
	public float bossSpeedTwoHit = 0.3f;

	[Range(0,1)]
	public float lerpProgress;

	public bool goHome;


	// Use this for initialization
	void Start () {
		mazeBall = LevelControl.mazeball.gameObject.GetComponent<Transform>();
		// BossLerp measures distance to origin, so origin is pinned to the world origin here.
		origin.transform.position = Vector3.zero;
		theEndIsNear = false;
        aSource = gameObject.GetComponent<AudioSource>();


    }
	
	// Update is called once per frame
	void Update () 
	{
		ProgressFunction ();

		if (!goHome) {
			// lerpProgress grows by bossSpeed/100 per frame while chasing and shrinks by
			// bossSpeed/50 while retreating, so the retreat lasts half as many frames; at
			// bossSpeed 0.1, 300 chase frames give 0.3, which is undone in 150 frames.
			lerpProgress += bossSpeed / 100;
			BossLerp ();
		} 
		else 

		{
			if (lerpProgress <= 0) {
				goHome = false;
			}
			if (lerpProgress >= 0) {
				lerpProgress -= bossSpeed / 50;
				BossLerpHome ();
			}


		}
	}


	void BossLerpHome () 
	{
		
			// The blend factor is a fraction of the remaining distance, so the boss slows as it
			// nears homePos; the retreat ends when lerpProgress runs out, not on arrival.
			transform.position = Vector3.Lerp (transform.position, homePos.position, (bossSpeed*Time.deltaTime)*3f);

	}


	void BossLerp () 
	{
		distFromOrigin = Vector3.Distance (origin.transform.position, this.transform.position);
		
		// Within 4 units of the world origin the chase target is offset by retargetPoint's
		// position.
		if (distFromOrigin <= 4f)
		{
			transform.position = Vector3.MoveTowards (transform.position, mazeBall.position + retargetPoint.position, (bossSpeed*Time.deltaTime));
		} 
		else
		{	
			transform.position = Vector3.MoveTowards (transform.position, mazeBall.position , (bossSpeed*Time.deltaTime));

		}
			


	}


    void OnCollisionEnter(Collision collision)
    {


        // A hit sends the boss home, and Update stops chasing until lerpProgress is back at zero.
        if (collision.collider == mazeBall.GetComponent<Collider>())
        {
            goHome = true;
            ContactPoint contact = collision.contacts[0];
            aSource.PlayOneShot(clip);
            lControl.healthCurrent -= 1;
            GameObject cloneSplatter = Instantiate(Splatter, Vector3.zero, Quaternion.LookRotation(contact.point));
        }
    }

	void ProgressFunction ()
	{
		// The three blocks count open doors in every order: one open sets bossSpeedOneHit, two
		// open sets bossSpeedTwoHit, and all three open calls DeathSequence, up to three times in
		// one frame. Later blocks overwrite what earlier ones set, with the same result.
		if (theEndIsNear == false)
		{
		if (spikeOne.doorOpen == true)
		{
				
			if (spikeTwo.doorOpen == true)
			{
				if (spikeThree.doorOpen == true)
				{
					DeathSequence ();
				} 
			else 
			{
				bossSpeed = bossSpeedTwoHit;
			}
			}
			else if (spikeThree.doorOpen == true)
			{
				if (spikeTwo.doorOpen == true)
				{
					DeathSequence ();
				} 
			else 
			{
				bossSpeed = bossSpeedTwoHit;
			}
			}
			else
			{
				bossSpeed = bossSpeedOneHit;
			}
		}

		if (spikeTwo.doorOpen == true) {
			if (spikeOne.doorOpen == true) {
				if (spikeThree.doorOpen == true) {
					DeathSequence ();
				} else {
					bossSpeed = bossSpeedTwoHit;
				}
			}
			else if (spikeThree.doorOpen == true) {
				if (spikeOne.doorOpen == true) {
					DeathSequence ();
				} else {
					bossSpeed = bossSpeedTwoHit;
				}
			}
			else {
				bossSpeed = bossSpeedOneHit;
			}
		}
		if (spikeThree.doorOpen == true) {
		if (spikeTwo.doorOpen == true) {
			if (spikeOne.doorOpen == true) {
				DeathSequence ();
			}	else {
				bossSpeed = bossSpeedTwoHit;
			}
		}
			else if (spikeOne.doorOpen == true) {
				if (spikeTwo.doorOpen == true) {
					DeathSequence ();
				}	else {
					bossSpeed = bossSpeedTwoHit;
				}
			}
			else {
				bossSpeed = bossSpeedOneHit;
			}
			}
		}
	}

	void DeathSequence ()
	{
		if (lerpProgress >= 0)
		{
			lerpProgress -= bossSpeed / 50;
			BossLerpHome ();
		}
		// ProgressFunction can call this more than once in a frame, so theEndIsNear is checked here too.
		if (lerpProgress <= 0 && !theEndIsNear) {
			// With bossSpeed 0 and ProgressFunction now skipped, lerpProgress and MoveTowards stop
			// changing, so the boss stays put until it is destroyed 3.2 s later.
			bossSpeed = 0;
			Destroy (this.GetComponent<SatelliteParent>());
			theEndIsNear = true;
			var bossImplosionClone = Instantiate (BossImplosionEffect, this.transform.position, this.transform.rotation);
			var bossExplosionClone1 = Instantiate (BossExplosionEffect1, this.transform.position, this.transform.rotation);
			var bossExplosionClone2 = Instantiate (BossExplosionEffect2, this.transform.position, this.transform.rotation);
			var bossExplosionClone3 = Instantiate (BossExplosionEffect3, this.transform.position, this.transform.rotation);
			spikeEndowment.position = new Vector3 (this.transform.position.x,this.transform.position.y,this.transform.position.z);
			audioFile.SetActive (true);
			Destroy (this.gameObject,3.2f);


		}
	}
}
