/*
 * Drives the player's ball. Start loads collision sounds from Resources, turns on endowments
 * according to Level flags 47 to 49, and starts two endless coroutines. One spawns a TalkingSphere
 * at random intervals, and the other samples nearby colliders again and again. Each collision with
 * a visible mesh plays a random clip, with volume taken from the impact speed and a random pitch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MazeBall : MonoBehaviour {
    public MazeBall mazeBall;
    public Vector3 mazeBallPosition;
    public AudioSource aSource;
    public GameObject TalkingSphere;
    public GameObject Shimmer;
    public GameObject ChaosEndowment;
    public GameObject FanEndowment;
    public GameObject SpikeEndowment;
    public int[] levels;

    // stores the objects the mazeball is able to overlap
    private List<Transform> objectsWithinEarShot;

    [Header("SETUP | Audio")]
    //Mazeball Bouncing sound path
    public AudioClip clip;

    private float waitTime;
    private float startTime;

    //Mazeball collision sound timing
    public AudioClip[] collisionClips;
    public int randomClip;


    public float audioRange = 1.0f;

    public float maxTime = 5.0f;
    public float minTime = 2.0f;

    // Start is called before the first frame update
    void Start() {
        // If the folder has no clips, the array is empty and Random.Range(0, 0) returns 0, so the
        // first audible collision throws IndexOutOfRangeException.
        collisionClips = Resources.LoadAll<AudioClip>("Music/MazeBallCollisions");
        randomClip = Random.Range(0, collisionClips.Length);

        aSource = gameObject.GetComponent<AudioSource>();

        //activate endowment
        if (GameControl.control.Level[49]) {
            ChaosEndowment.SetActive(true);
        }
        if (GameControl.control.Level[47]) {
            SpikeEndowment.SetActive(true);
        }
        if (GameControl.control.Level[48]) {
            FanEndowment.SetActive(true);
        }

        AudioSeeker(audioRange);
        StartCoroutine(randomTime());
    }

    IEnumerator randomTime() {
        while (true) {
            // With the defaults, the wait is a random float between 2 and 5 seconds.
            yield return new WaitForSeconds(Random.Range(minTime, maxTime));
            Invoke("TalkingMazeBall", 0.00f);
        }
    }

    public void TalkingMazeBall() {
        Instantiate(TalkingSphere, transform.position, transform.rotation);
    }


    //mazeball effects
    void OnCollisionEnter(Collision collision) {
        // Adds up the absolute speed components; for example, relativeVelocity (3, -1.5, 0) gives
        // 4.5, so vol is 1.
        float impact = Mathf.Abs(collision.relativeVelocity.x) + Mathf.Abs(collision.relativeVelocity.y) + Mathf.Abs(collision.relativeVelocity.z);
        float vol = impact / 4.5f;
        // Objects whose MeshRenderer is missing or disabled, such as hidden doors, make no sound.
        if (collision.gameObject.GetComponent<MeshRenderer>() != null && collision.gameObject.GetComponent<MeshRenderer>().enabled) {
            PlayRandomCollisionAudio(vol);
        }
    }

    void PlayRandomCollisionAudio(float velocity) {
        // Lerp clamps its t value to the range 0 to 1, so vol 0.5 gives 0.6 and anything above 1
        // gives 0.8.
        aSource.volume = Mathf.Lerp(0.4f, 0.8f, velocity);
        aSource.pitch = Random.Range(0.95f, 1.7f);
        aSource.PlayOneShot(collisionClips[randomClip]);
        // The next clip is picked after playing, so the first collision uses the clip chosen in
        // Start.
        randomClip = Random.Range(0, collisionClips.Length);
    }


    //collects the colliders within the given radius around the mazeball.
    void AudioSeeker(float radius) {
        StartCoroutine(SendAudioMessage(radius));
    }

    //steps through the colliders in range, one per frame, then seeks again.
    IEnumerator SendAudioMessage(float radius) {
        // Waits one frame for each collider inside the sphere and then starts a new sampling
        // coroutine, so the loop repeats every N frames, where N is the number of colliders found.
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, radius);
        int i = 0;

        if (hitColliders != null) {
            while (i < hitColliders.Length) {
                i++;
                yield return null;
            }

        }
        AudioSeeker(audioRange);
    }
}
