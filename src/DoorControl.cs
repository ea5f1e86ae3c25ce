/*
 * Swings a door by lerping its position and rotation between the start and end transforms
 * according to howMuchSwung. That value rises toward 1 at doorSpeed per second while doorOpen is
 * true, and falls while it is false. Sounds play through the required AudioSource, and flags make
 * each direction's start sounds play once per swing.
 */
using UnityEngine;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSource))]
public class DoorControl : MonoBehaviour
{
	[Header("SETUP | Door Audio")]
	public AudioClip doorCreakAudio;
	public AudioClip doorOpenAudio;
	public AudioClip doorCloseAudio;
    public AudioSource audioSrc;
	public AudioMixerGroup audioMixerGrp;

	[Header("DATA")]
	public Transform start;
	public Transform end;
	[Range(0f,1f)]
	public float howMuchSwung = 0;
	public bool doorOpen = false;

	[Header("DATA | Audio")]
	public bool openAudioHasPlayed;
	public bool closeAudioHasPlayed;

	[Header("SETUP | Door")]
	[Range(0.01f,10f)]
	public float doorSpeed = 2;
	[Range(0f,1f)]
	public float doorAudioVolume = 1;

    void Start()
    {
		openAudioHasPlayed = false;
		closeAudioHasPlayed = false;

        audioSrc = gameObject.GetComponent<AudioSource>();
        audioSrc.spatialBlend = 1f;

		// Any sounds triggered in the first two seconds are inaudible until
		// StartupDoorVolumeControl restores the volume.
		Invoke("StartupDoorVolumeControl", 2f);
		audioSrc.volume = 0f;
    }


    void Update()
    {
        // The pose is applied before the value changes, so each frame shows the previous frame's
        // progress.
        transform.rotation = Quaternion.Lerp(start.rotation, end.rotation, howMuchSwung);
		transform.position = Vector3.Lerp(start.position, end.position, howMuchSwung); 

		if (doorOpen) 
		{
			if (howMuchSwung < 1) 
			{
				howMuchSwung += Time.deltaTime * doorSpeed;
				PlayOpenAudio();
			}
		}
		else if (!doorOpen && howMuchSwung >= 0) 
		{
			howMuchSwung -= Time.deltaTime * doorSpeed;
			PlayCloseAudio();
		}
    }

    void PlayOpenAudio()
    {
		if (!openAudioHasPlayed) 
		{
			audioSrc.PlayOneShot(doorOpenAudio);
			audioSrc.PlayOneShot(doorCreakAudio);
			closeAudioHasPlayed = false;
			openAudioHasPlayed = true;
		}
		// Plays on the single frame the value reaches 1, since PlayOpenAudio is not called again
		// once it is 1 or more.
		if (howMuchSwung >=1) 
		{
			audioSrc.PlayOneShot(doorCloseAudio);
		}
    }

	void PlayCloseAudio()
	{
			if (!closeAudioHasPlayed)
			{
				audioSrc.PlayOneShot(doorOpenAudio);
				audioSrc.PlayOneShot(doorCreakAudio);
				openAudioHasPlayed = false;
				closeAudioHasPlayed = true;
			}
			if (howMuchSwung <=0) {
			audioSrc.PlayOneShot(doorCloseAudio);
			}
	}

    public void StartupDoorVolumeControl()
    {
		audioSrc.volume = doorAudioVolume;
    }
}
