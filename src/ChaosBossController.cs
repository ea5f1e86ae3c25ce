/*
 * Runs a boss that the maze ball must hit, where each hit grows the next wave of satellite and orb
 * clones. setup adds the initial settings onto the running totals and passes the sphere values to
 * the Satellite component under satellite. It then starts createSatallite, which clones one
 * satellite and one orb per step. OnCollisionEnter raises the totals and calls setup again until
 * health drops below one. Start publishes the instance through cBossControl and records the ball's
 * start position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChaosBossController : MonoBehaviour
{
	public GameObject satellite;
	public Transform position;
	public GameObject[] satellites;
	public GameObject discordOrbSphere;
	public int bossHealth;
	public static ChaosBossController cBossControl;

	[Header("Initial Settings")]
	public int satelliteAmount;
	public float satelliteDropSpeed;
	public int sphereSize;
	public int sphereChange;
	public Vector3 mazeBallStart;
	public GameObject mazeBall;

	[Header("Change Settings")]
	public int satelliteIncrease;
	public int sphereSizeIncrease;
	public int sphereChangeIncrease;

	[Header("Current Settings")]
	public int satellitesCurrent;
	public int sphereSizeCurrent;
	public int sphereChangeCurrent;

	[Header("Boss Paraphenelia")]
	public GameObject chaosEndowmentTarget;
	public GameObject splatterOne;
	public GameObject splatterTwo;
	public GameObject splatterThree;
	public Transform chaosEndowment;
	public GameObject BossImplosionEffect;
	public GameObject BossExplosionEffect1;
	public GameObject BossExplosionEffect2;
	public GameObject BossExplosionEffect3;
	/// <summary>
	/// Guards the death branch so the effects, the endowment move and the delayed Destroy happen
	/// once.
	/// </summary>
	bool theEndisNear;

	public GameObject FlashEffect;

	// Start is called before the first frame update
	void Start()
    {
		cBossControl = this;
		setup();
		mazeBallStart = mazeBall.transform.position;
		theEndisNear = false;

	}

    // Update is called once per frame
    void Update()
    {
		// Keeps the boss pinned to the position anchor every frame.
		transform.position = position.position;
    }

	void setup ()
	{
		// Base values are added on every call, not just the first: with satelliteAmount 3 and
		// satelliteIncrease 2, the first wave is 3, and after one hit the total is 3 + 2 + 3 = 8.
		satellitesCurrent += satelliteAmount;
		sphereSizeCurrent += sphereSize;
		sphereChangeCurrent += sphereChange;
		satellite.GetComponentInChildren <Satellite>().setup(sphereChangeCurrent, sphereSizeCurrent);

		// Each call starts a new coroutine, so every hit spawns another batch of satellitesCurrent
		// clones alongside those already alive.
		StartCoroutine(createSatallite());
		
	}

	public void shrink ()
	{
		// Only changes the base that later setup calls add; sphereSizeCurrent is left as it is.
		sphereSize = 6;
	}

	
	public void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject == LevelControl.mazeball.gameObject)
		{
			Debug.Log("Boss Hit!");
			bossHealth = bossHealth - 1;
		
			mazeBall.transform.position = mazeBallStart;

			GameObject FlashClone = Instantiate(FlashEffect, transform.position, transform.rotation);

			if (bossHealth==2)
			{
				splatterOne.SetActive(true);
			}
			if (bossHealth ==1)
			{
				splatterTwo.SetActive(true);
			}
			// Below 1 the death sequence runs once, even if more hits land during the 3.2 second
			// delay.
			if (bossHealth<1 && !theEndisNear)
			{
				splatterThree.SetActive(true);
				GameObject BossImplosionClone = Instantiate(BossImplosionEffect, transform.position, transform.rotation);
				GameObject ExplosionClone1 = Instantiate(BossExplosionEffect1, transform.position, transform.rotation);
				GameObject ExplosionClone2 = Instantiate(BossExplosionEffect2, transform.position, transform.rotation);
				GameObject ExplosionClone3 = Instantiate(BossExplosionEffect3, transform.position, transform.rotation);
				chaosEndowment.position = new Vector3(chaosEndowmentTarget.transform.position.x, chaosEndowmentTarget.transform.position.y, chaosEndowmentTarget.transform.position.z);
				satellite.SetActive(false);
				Destroy(gameObject, 3.2f);
				theEndisNear=true;
			}

			// Each hit makes the next wave bigger; once the end is near the satellite is inactive, so
			// no further wave is set up.
			satellitesCurrent += satelliteIncrease;
			sphereSizeCurrent += sphereSizeIncrease;
			sphereChangeCurrent += sphereChangeIncrease;
			if (!theEndisNear)
			{
				setup();
			}
		}
	}

	



	IEnumerator createSatallite ()
	{		
		for (int i = 0; i < satellitesCurrent; i++)
		{
			Debug.Log(position.position);

			// Clones spawn at world origin, facing along the direction from origin to the anchor's
			// position.
			GameObject satelliteClone = Instantiate(satellite, Vector3.zero, Quaternion.LookRotation(position.position));
			GameObject discordOrbSphereClone = Instantiate(discordOrbSphere, Vector3.zero, Quaternion.LookRotation(position.position));
			

			// The loop bound is read on each step, so a raised satellitesCurrent also lengthens a
			// coroutine that is already running.
			yield return new WaitForSeconds(satelliteDropSpeed);
		}
	}



}
