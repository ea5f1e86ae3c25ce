/*
 * Plays a random clip from audioClips at irregular intervals timed on the audio DSP clock, the
 * first about two seconds after Start.
 */
using UnityEngine;

public class ParentBallAudioControl : MonoBehaviour
{
    //this is the studio setup
    public AudioClip[] audioClips;
    public double nextParentBallPulse;

    //this is for the mood setup
    public enum ParentBallMoodState { scared, mourning };
    ParentBallMoodState currentMood;
    private AudioSource aSource;

    float nextPulseMin;
    float nextPulseMax;

    void Start () {
        aSource = GetComponent<AudioSource>();
        currentMood = ParentBallMoodState.mourning;
        nextParentBallPulse = AudioSettings.dspTime + 2;

        // Falls back to a range of 4 to 10.1 seconds only when both bounds are still zero.
        if(nextPulseMin == nextPulseMax && nextPulseMax == 0)
        {
            nextPulseMin = 4;
            nextPulseMax = 10.1f;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (AudioSettings.dspTime > nextParentBallPulse)
        {
            ParentBallPulse();
        }
	}
    void ParentBallPulse()
    {
        int randClip = UnityEngine.Random.Range(0, audioClips.Length);

        if (currentMood == ParentBallMoodState.mourning)
        {
            print("Playing: " + audioClips[randClip]);
            aSource.PlayOneShot(audioClips[randClip]);
            SetNextPulseTime();
        }
        else if (currentMood == ParentBallMoodState.scared)
        {

        }
    }

    void SetNextPulseTime()
    {
        // Adds to the previous target rather than to the current dspTime, so the gaps keep their
        // average even when Update runs late.
        nextParentBallPulse = nextParentBallPulse + UnityEngine.Random.Range(nextPulseMin, nextPulseMax);
    }
}
