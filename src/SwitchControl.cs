/*
 * Animates a switch between the start and end transforms and flips every linked door when the
 * mazeball hits it. A hit toggles switchOpen and each DoorControl's doorOpen, then ignores further
 * hits for lengthOfIgnoreState seconds. Update moves howMuchSwung toward 1 or 0 and plays one-time
 * open or close sounds on the way.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SwitchControl : MonoBehaviour {

    [Header("SETUP | Switch Audio")]
    public AudioClip switchCreakAudio;
	public AudioClip switchOpenAudio;
	public AudioClip	switchCloseAudio;
	public AudioSource	audioSrc;

	public AudioMixerGroup audioMixerGrp;

	[Header("SETUP | Corresponding Doors")]
	// SOLO DOORS
	public DoorControl[]	doors;

	[Header ("SETUP | Switch")]
	[Range(0.01f, 10)]
	public float	switchSpeed = 2.0f;					// Speed of Switch Motion
	[Range(0f, 5)]
	public float	lengthOfIgnoreState = 1.0f;
	[Range(0,1)]
	public float	doorAudioVolume = 1.0f;

	[Header("DATA")]
	public Transform start;
	public Transform end;
	[Range (0, 1)]
	public float	howMuchSwung;
	public bool switchOpen;

	[Header("DATA | Audio")]
	public	bool	openAudioHasPlayed;
	public	bool	closeAudioHasPlayed;

	private bool	ignoreState = false;


    // Use this for initialization
    void Start ()
    {
		openAudioHasPlayed = false;
		closeAudioHasPlayed = false;

		audioSrc = gameObject.GetComponent<AudioSource>(); 
			audioSrc.spatialBlend = 1;
			// spatialBlend 1 makes the sound fully positional; the source starts muted and
			// StartupDoorVolumeControl restores doorAudioVolume after 2 seconds, silencing sounds
			// played as the scene starts.
			this.Invoke ("StartupDoorVolumeControl", 2);
			audioSrc.volume = 0;

		ignoreState = false;


    }

    // Update is called once per frame
    void Update ()
    {


        // Lerp clamps howMuchSwung, so values slightly past 0 or 1 left by the last step still
        // give the end pose.
        transform.rotation = Quaternion.Lerp (start.rotation, end.rotation, howMuchSwung);
        transform.position = Vector3.Lerp (start.position, end.position, howMuchSwung);

		// CONTROLS HOW THE SWITCH OPENS
        if (switchOpen == true)
        {
            if (howMuchSwung < 1)
            {
                    // At switchSpeed 2 a full swing takes 0.5 s; the last step can overshoot 1,
                    // and the value is left as is.
                    howMuchSwung += Time.deltaTime * switchSpeed;
					PlayOpenAudio ();

            }
        }

		// CONTROLS HOW THE SWITCH CLOSES
        else if (switchOpen == false && howMuchSwung >= 0)
        {

                
                    howMuchSwung -= Time.deltaTime * switchSpeed;
					PlayCloseAudio ();
				
        }
	
    }
		
	void PlayOpenAudio ()
	{
		// The flags make the open and creak clips play once per change of direction; each play
		// function re-arms the other's flag.
		if (openAudioHasPlayed == false)
		{
			audioSrc.PlayOneShot (switchOpenAudio);
			audioSrc.PlayOneShot (switchCreakAudio);

			closeAudioHasPlayed = false;
			openAudioHasPlayed = true;
		}

		// Only the step that crosses 1 reaches this, because Update stops calling PlayOpenAudio
		// once howMuchSwung is 1 or more, so this end sound plays once.
		if (howMuchSwung >= 1)
		{
			audioSrc.PlayOneShot (switchCloseAudio);
		}
	}

	void PlayCloseAudio ()
	{
		if (closeAudioHasPlayed == false)
		{
			audioSrc.PlayOneShot (switchOpenAudio);
			audioSrc.PlayOneShot (switchCreakAudio);

			openAudioHasPlayed = false;
			closeAudioHasPlayed = true;
		}
		if (howMuchSwung <= 0)
		{
			audioSrc.PlayOneShot (switchCloseAudio);
		}
	}

	public void StartupDoorVolumeControl ()
	{
			audioSrc.volume = doorAudioVolume;
	}

    public void OnCollisionEnter (Collision collision)
    {
		

		// ignoreState debounces repeated contacts from one bump; IgnoreStateControl clears it
		// after lengthOfIgnoreState seconds.
		if (ignoreState == false)
		{
		// Activates if Our Mazeball enters the Switch Trigger
			if (collision.gameObject == LevelControl.mazeball.gameObject)
			{
				
					print (this.gameObject + " has detected a MAZEBALL COLLISION");

				
				// SOLO SWITCH
				
				// DETERMINES CURRENT STATE OF THE SWITCH
					if (switchOpen == false)
					{
						print (this.gameObject + " change siwtchOpen to TRUE ");
						switchOpen = true;

						ignoreState = true;
						this.Invoke ("IgnoreStateControl", lengthOfIgnoreState);

						// ROUTES THE SWITCH THROUGH THE DOOR LIST CHANGING THE STATUS OF THEM
						for (int i = 0; i < doors.Length; i++)
							{
								if (doors [i].doorOpen == false)
								{
									print (this.gameObject + " opened: "+ doors[i]);
									doors [i].doorOpen = true;
								}
								else if (doors [i].doorOpen == true)
								{
									print (this.gameObject + " opened: " + doors[i]);
									doors [i].doorOpen = false;
								}							
							}

					}

				// DETERMINES CURRENT STATE OF THE SWITCH
					else if (switchOpen == true)
					{
						print (this.gameObject + " change siwtchOpen to False ");
						switchOpen = false;

						ignoreState = true;
						this.Invoke ("IgnoreStateControl", lengthOfIgnoreState);

						// ROUTES THE SWITCH THROUGH THE DOOR LIST CHANGING THE STATUS OF THEM
						for (int i = 0; i < doors.Length; i++)
							{
								if (doors [i].doorOpen == false)
								{
									print (this.gameObject + " opened: "+ doors[i]);
									doors [i].doorOpen = true;
								}
								else if (doors [i].doorOpen == true)
								{
									print (this.gameObject + " opened: "+ doors[i]);
									doors [i].doorOpen = false;
								}							
							}
					 }
				
			
		   
		
			}
		}
    }

	public void IgnoreStateControl ()
	{
		print ("Turning OFF IGNORE STATE");
		ignoreState = false;
	}
}
