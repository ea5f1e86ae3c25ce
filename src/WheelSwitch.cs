/*
 * Drives a switch that slides and rotates between the start and end transforms according to
 * howMuchSwung. That value rises toward 1 while onOff is true and falls below 0 while it is false,
 * at switchSpeed per second. A collision with a "MazeBall"-tagged object flips onOff and every
 * linked wheel's selectToChanceDirection, then ignores hits for lengthOfIgnoreState seconds. Open
 * and creak sounds play once per direction, and the close sound plays on reaching an end.
 */
using UnityEngine;
using UnityEngine.Audio;
public class WheelSwitch : MonoBehaviour
{

    #region AUDIO DATA
    [Range(0, 5)]
    [Header("SETUP | Switch Audio")]
    public AudioClip switchCreakAudio;
    public AudioClip switchOpenAudio;
    public AudioClip switchCloseAudio;
    public AudioSource audioSrc;
    public AudioMixerGroup audioMixerGrp;
    #endregion

    #region DOOR DATA
    [Header("SETUP | Corresponding Wheels")]
    public RotateWheel[] wheels;
    #endregion
    #region SWITCH DATA

    [Header("DATA")]
    public Transform start;
    public Transform end;
    [Header("SETUP | Switch")]
    [Range(0.01f, 10f)]
    public float switchSpeed = 2;
    [Range(0, 1)]
    public float howMuchSwung;
    [Range(0, 1)]
    public float doorAudioVolume = 1;
    public bool switchOpen;
    
    #endregion
    #region OTHER
    [Header("DATA | Audio")]
    public bool openAudioHasPlayed;
    public bool closeAudioHasPlayed;
    [Header("DATA | Other")]
    public bool onOff;
    #endregion
    private bool ignoreState;
    public float lengthOfIgnoreState = 1;

    public GameObject Shimmer;

    // Use this for initialization
    void Start()
    {
        openAudioHasPlayed = false;
        closeAudioHasPlayed = false;
        
        // Any AudioSource assigned in the Inspector is replaced by the one on this GameObject;
        // spatialBlend 1 makes the sound fully 3D.
        audioSrc = gameObject.GetComponent<AudioSource>();
        audioSrc.spatialBlend = 1;
        // Volume stays 0 for the first 2 seconds and then becomes doorAudioVolume. A switch that
        // starts at 0 with onOff false therefore plays its first close sequence silently.
        Invoke("StartupDoorVolumeControl", 2.0f);
        audioSrc.volume = 0;

        ignoreState = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Quaternion.Lerp and Vector3.Lerp clamp their factor, so an overshoot such as 1.012 or
        // -0.02 still leaves the switch exactly at end or at start.
        transform.rotation = Quaternion.Lerp(start.rotation, end.rotation, howMuchSwung);


        // Lerping Position
         transform.position = Vector3.Lerp(start.position, end.position, howMuchSwung);

        if (onOff)
        {
            if (howMuchSwung < 1)
            {
                // This value is not clamped: at 0.98, with switchSpeed 2 and a 0.016 s frame, it
                // becomes 1.012, and the opening ends on this frame.
                howMuchSwung += Time.deltaTime * switchSpeed;

                PlayOpenAudio();

            }
        }
        else if(!onOff)
        {
            // Closing continues while the value is 0 or more, so it stops only once the value
            // drops below 0.
            if (howMuchSwung >= 0)
            {
                howMuchSwung -= Time.deltaTime * switchSpeed;

                PlayCloseAudio();
            }
        }
    }

    private void PlayOpenAudio()
    {
        // The two has-played flags alternate, so open and creak play on the first moving frame
        // after each change of direction.
        if (openAudioHasPlayed == false)
        {
            audioSrc.PlayOneShot(switchOpenAudio);
            
            audioSrc.PlayOneShot(switchCreakAudio);


            closeAudioHasPlayed = false;
            openAudioHasPlayed = true;
        }

        // This check comes after the increment, so the close sound plays on the frame the value
        // reaches 1; later frames no longer call this method.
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
        // ignoreState is cleared by IgnoreStateControl after lengthOfIgnoreState seconds (1 by
        // default), so repeated contacts during that time do nothing.
        if (collision.transform.tag == "MazeBall")
        {

            if (!ignoreState)
            {
                if (!onOff)
                {
                    onOff = true;
                    ignoreState = true;
                    Invoke("IgnoreStateControl", lengthOfIgnoreState);

                    // Both branches of the inner if/else just invert selectToChanceDirection, so
                    // each wheel flips whatever the switch's new state is.
                    for (var i = 0; i < wheels.Length; i++)
                    {
                        if (!wheels[i].selectToChanceDirection)
                        {
                            Debug.Log(this.gameObject + " opened: " + wheels[i]);
                            wheels[i].selectToChanceDirection = true;
                        }
                        else if (wheels[i].selectToChanceDirection)
                        {
                            Debug.Log(this.gameObject + " opened: " + wheels[i]);
                            wheels[i].selectToChanceDirection = false;

                        }
                    }



                }
                else
                {
                    onOff = false;
                    ignoreState = true;
                    Invoke("IgnoreStateControl", lengthOfIgnoreState);

                    for (var i = 0; i < wheels.Length; i++)
                    {
                        if (!wheels[i].selectToChanceDirection)
                        {
                            Debug.Log(this.gameObject + " opened: " + wheels[i]);
                            wheels[i].selectToChanceDirection = true;
                        }
                        else if (wheels[i].selectToChanceDirection)
                        {
                            Debug.Log(this.gameObject + " opened: " + wheels[i]);
                            wheels[i].selectToChanceDirection = false;
                        }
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
    public void OnTriggerEnter(Collider collider)
    {
        // The name must match exactly, including the "(Clone)" suffix that Unity adds to
        // instantiated copies.
        if (collider.gameObject.name == "TalkingSphere(Clone)")
        {
            Instantiate(Shimmer, transform.position, transform.rotation);

        }
    }
}
