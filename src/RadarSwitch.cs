/*
 * Drives a swinging switch that the maze ball toggles. An accepted hit flips onOff, reverses the
 * spin flag on every linked RadarBall and then blocks further hits for lengthOfIgnoreState
 * seconds. Each frame Update poses the switch between start and end by howMuchSwung, moving that
 * value toward 1 while on and toward 0 while off. The two audio flags let the swing sounds play
 * once per swing.
 */
using UnityEngine;
using UnityEngine.Audio;

public class RadarSwitch : MonoBehaviour
{
    [Header("SETUP | Switch Audio")]
    [Range(0, 5)]
    public AudioClip switchCreakAudio;
    public AudioClip switchOpenAudio;
    public AudioClip switchCloseAudio;
    public AudioSource audioSrc;
    public AudioMixerGroup audioMixerGrp;

    [Header("SETUP | Corresponding Wheels")]
    public RadarBall[] wheels;

    [Header("DATA")]
    public Transform start;
    public Transform end;
    [Range(0, 1)]
    public float howMuchSwung;

    public bool switchOpen;



    [Header("DATA | Audio")]
    public bool openAudioHasPlayed;
    public bool closeAudioHasPlayed;

    [Header("DATA | Other")]
    public bool onOff;
    private bool ignoreState;

    [Header("SETUP | Switch")]
    [Range(0.01f, 10f)]
    public float switchSpeed = 2;
    [Range(0f, 1f)]
    public float doorAudioVolume = 1f;
    public float lengthOfIgnoreState = 1.0f;


    // Use this for initialization
    void Start () {

        openAudioHasPlayed = false;
        closeAudioHasPlayed = false;

        //creates audioClip to play sound
        //creates audioSource to start sound 
        audioSrc = gameObject.GetComponent<AudioSource>();
        audioSrc.spatialBlend = 1f; // sets the distance component to max so it is REALLLLLLLYYY loud when player is close
        Invoke("StartupDoorVolumeControl", 2);

        // Starts muted, and StartupDoorVolumeControl raises the volume two seconds later, so
        // sounds from the first frames, such as the off state settling past 0, are silent.
        audioSrc.volume = 0;

        ignoreState = false;

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Quaternion.Lerp and Vector3.Lerp clamp their factor to 0..1, so the small overshoot past
        // either end does not move the switch beyond start or end.
        transform.rotation = Quaternion.Lerp(start.rotation, end.rotation, howMuchSwung);
        transform.position = Vector3.Lerp(start.position, end.position, howMuchSwung);

        if (onOff)
        {
            if (howMuchSwung < 1)
            {
                // At switchSpeed 2 and 0.02 s frames the value rises 0.04 per frame, taking about
                // 25 frames (0.5 s) to go from 0 to 1.
                howMuchSwung = howMuchSwung + (Time.deltaTime) * switchSpeed;
                PlayOpenAudio();

            }
        }
        else if (!onOff)
        {

            // Uses >= 0, so the step that drops the value below 0 is the last one; PlayCloseAudio
            // then sees a value at or below 0 and plays the end sound.
            if(howMuchSwung >= 0)
            {
                howMuchSwung = howMuchSwung - (Time.deltaTime) * switchSpeed;
                PlayCloseAudio();

            }

        }
		
	}

    private void PlayOpenAudio()
    {
        if (openAudioHasPlayed == false)
        {
            audioSrc.PlayOneShot(switchOpenAudio);
            audioSrc.PlayOneShot(switchCreakAudio);
            closeAudioHasPlayed = false;
            openAudioHasPlayed = true;
        }


        // True only on the frame whose step crossed 1, since Update stops calling this afterwards,
        // so the end sound plays once per opening.
        if (howMuchSwung >= 1)
        {
            audioSrc.PlayOneShot(switchCloseAudio);
        }


    }

    private void PlayCloseAudio()
    {
        if (closeAudioHasPlayed == false)
        {
            audioSrc.PlayOneShot(switchOpenAudio);
            audioSrc.PlayOneShot(switchCreakAudio);
            openAudioHasPlayed = false;
            closeAudioHasPlayed = true;
        }

        if (howMuchSwung <= 0)
        {
            audioSrc.PlayOneShot(switchCloseAudio);
        }


    }

    public void StartupDoorVolumeControl()
    {
        audioSrc.volume = doorAudioVolume;
    }

    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("WEEEEEEE HHAAVVEE COOOOOOLLLISION!!!!!!!!!!!!!!!!!!!!!!!");

        // ignoreState keeps one bounce of the ball from toggling the switch several times.
        if (collision.transform.tag == "MazeBall" && !ignoreState)
        {
            if (onOff == false)
            {
                onOff = true;
                ignoreState = true;
                Invoke("IgnoreStateControl", lengthOfIgnoreState);

                //this "!wheels[n].selectToChancesDirection" directs the wheel to run clockwise or anti-clockwise
                for (int i = 0; i < wheels.Length; i++)
                {
                    // Both branches invert the flag, so each accepted hit reverses every wheel
                    // whatever its current direction.
                    if (wheels[i].selectToChanceDirection == false)
                    {
                        Debug.Log(gameObject + " opened: " + wheels[i]);
                        wheels[i].selectToChanceDirection = true;
                    }
                    else if (wheels[i].selectToChanceDirection == true)
                    {
                        Debug.Log(gameObject + " opened: " + wheels[i]);
                        wheels[i].selectToChanceDirection = false;
                    }
                }

            }
            else
            {
                onOff = false;
                ignoreState = true;
                Invoke("IgnoreStateControl", lengthOfIgnoreState);


                for (int i = 0; i < wheels.Length; i++)
                {
                    // Same inversion as above; the wheels turn back whether the switch opens or
                    // closes.
                    if (wheels[i].selectToChanceDirection == false)
                    {
                        Debug.Log(gameObject + " opened: " + wheels[i]);
                        wheels[i].selectToChanceDirection = true;
                    }
                    else if (wheels[i].selectToChanceDirection == true)
                    {
                        Debug.Log(gameObject + " opened: " + wheels[i]);
                        wheels[i].selectToChanceDirection = false;
                    }

                }
            }


        }
    }

    public void IgnoreStateControl()
    {
        Debug.Log("Turning OFF IGNORE STATE");
        ignoreState = false;
    }

}
