/*
 * Plays generative music for the scene. Awake loads two clip banks and keeps a single persistent
 * instance. Start picks a first chord, which starts a bass clip and makes ChooseChordState repeat
 * every 15 to 25 seconds. Update launches PlayHighDistortedDelay once, and after that it
 * reschedules itself every 2 to 15 seconds, each time drawing clips from the chord array stored in
 * _currentChord. Bass clips alternate between two sources, so the old one fades while the new one
 * starts.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour
{
    //this is the studio setup
    public static MusicControl mControl;
    public AudioSource aSource;
    /// <summary>
    /// Needs entries at index 0 and 1, because PlayLowDistortedBass alternates between them.
    /// </summary>
    public AudioSource[] _aSourceBass1;
    /// <summary>
    /// Indexed by chord array values up to 13, so it needs at least 14 clips.
    /// </summary>
    public AudioClip[] _highDistortedDelayScaleClip;
    /// <summary>
    /// Indexed by currentBassClip, which runs from 0 to 13, so it also needs at least 14 clips.
    /// </summary>
    public AudioClip[] _lowDistortedBassClip;
    public bool begin;
    public float nextPlay;
    public int currentBassClip;
    public int[] _currentChord;
    public AudioSource currentAudioSourceBass;

    public MusicState musicState;
    public ChordState chordState;
    public enum MusicState { HighDistortedDelay };

    public enum ChordState {Cmaj, Dmin, Emin, Fmaj, Gmaj, Amin, Bdim};
    public int [] _CmajChord;    //(4,5,6,7,8,9,10,11,12)
    public int [] _DminChord;      // (6,7,10,11,0,1,2,3)
    public int [] _EminChord;     // (8,9,6,7,12,13,2,3,4,5,)
    public int [] _FmajChord;    //  (10,11,0,1,4,5,2,3,)
    public int [] _GmajChord;   //   (12,13,2,3,4,5,6,7,8,9,)
    public int [] _AminChord;    //   (0,1,3,4,5,6,7,8,9,12)
    public int [] _BdimChord;    //   (0,1,2,3,6,7,10,11,12)

    //sources for bass
    public int currentAudioSourceIndex;

    private void Awake()
    {
        // Each array holds distinct indices into _highDistortedDelayScaleClip for one ChordState.
        _AminChord = new int[] { 0, 1, 3, 4, 5, 6, 7, 8, 9, 12 };
        _BdimChord = new int[] { 0, 1, 2, 3, 6, 7, 10, 11, 12 };                                            //(0,1,2,3,6,7,10,11,12)
        _CmajChord = new int[] { 4, 5, 6, 7, 8, 9, 10, 11, 12 };                                            //(4,5,6,7,8,9,10,11,12)
        _DminChord = new int[] { 6, 7, 10, 11, 0, 1, 2, 3 };                                                // (6,7,10,11,0,1,2,3)
        _EminChord = new int[] { 8, 9, 6, 7, 12, 13, 2, 3, 4, 5 };                                          // (8,9,6,7,12,13,2,3,4,5,)
        _FmajChord = new int[] { 10, 11, 0, 1, 4, 5, 2, 3 };                                                //  (10,11,0,1,4,5,2,3,)
        _GmajChord = new int[] { 12, 13, 2, 3, 4, 5, 6, 7, 8, 9 };                                          //   (12,13,2,3,4,5,6,7,8,9,)

        _highDistortedDelayScaleClip = Resources.LoadAll<AudioClip>("Music/HighDistortedDelay");

        _lowDistortedBassClip = Resources.LoadAll<AudioClip>("Music/LowDistortedBassChords");

        // The first instance survives scene loads as mControl; any later copy destroys its own
        // GameObject.
        if (mControl == null)
        {
            DontDestroyOnLoad(gameObject);
            mControl = this;
        }
        else if (mControl != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        begin = false;
        currentAudioSourceIndex = 0;
        // Set before ChooseChordState runs, because its bass call fades this source out first.
        currentAudioSourceBass = _aSourceBass1[currentAudioSourceIndex];
        ChooseMusicState();
        ChooseChordState();
    }

    private void Update()
    {
        if (musicState == MusicState.HighDistortedDelay && begin == false)
        {
            begin = true;
            nextPlay = (float)AudioSettings.dspTime + 1f;
            // begin stays true after this, so this kickoff runs once; PlayHighDistortedDelay then
            // keeps itself going.
            Invoke("PlayHighDistortedDelay", 0.1f);
        }

    }
    private void ChooseMusicState()
    {
        musicState = MusicState.HighDistortedDelay; // basically 0
    }

    private void ChooseChordState()
    {
        // Integer Random.Range excludes the upper bound, so rand_1 is 0 to 6 and each bass range
        // gives two clips, e.g. Range(4, 6) yields 4 or 5.
        int rand_1 = Random.Range(0, 7);
        chordState = ChordState.Amin;
        switch (rand_1)
        {
            case 0:
                chordState = ChordState.Cmaj;
                _currentChord = _CmajChord;
                currentBassClip = Random.Range(4, 6);
                break;
            case 1:
                chordState = ChordState.Dmin;
                _currentChord = _DminChord;
                currentBassClip = Random.Range(6, 8);
                break;
            case 2:
                chordState = ChordState.Emin;
                _currentChord = _EminChord;
                currentBassClip = Random.Range(8, 10);
                break;
            case 3:
                chordState = ChordState.Fmaj;
                _currentChord = _FmajChord;
                currentBassClip = Random.Range(10, 12);
                break;
            case 4:
                chordState = ChordState.Gmaj;
                _currentChord = _GmajChord;
                currentBassClip = Random.Range(12, 14);
                break;
            case 5:
                chordState = ChordState.Amin;
                _currentChord = _AminChord;
                currentBassClip = Random.Range(0, 2);
                break;
            case 6:
                chordState = ChordState.Bdim;
                _currentChord = _BdimChord;
                currentBassClip = Random.Range(2, 4);
                break;
            default:
                Debug.Log("Something Wrong with SwitchStatement");
                break;
        }

        PlayLowDistortedBass();

        // Invoke by name re-enters this method, so the chord and the bass keep changing on this
        // random timer.
        float changeChordDelay = Random.Range(15f, 25f);
        Invoke("ChooseChordState", changeChordDelay);
    }

    void PlayLowDistortedBass()
    {
        StartCoroutine(AudioFadeOut.FadeOut(currentAudioSourceBass, 2f));
        // Mathf.Abs(i - 1) turns 0 into 1 and 1 into 0, so the new clip plays on the other source
        // while the previous one fades over 2 seconds.
        currentAudioSourceIndex = Mathf.Abs(currentAudioSourceIndex - 1);
        currentAudioSourceBass = _aSourceBass1[currentAudioSourceIndex];
        currentAudioSourceBass.PlayOneShot(_lowDistortedBassClip[currentBassClip]);
    }

    void PlayHighDistortedDelay()
    {
        int randChord_1 = Random.Range(0, _currentChord.Length);
        int randClip_1 = _currentChord[randChord_1];

        if (musicState == MusicState.HighDistortedDelay)
        {
            // A draw of 0 plays one clip; a draw of 1 plays two together from different chord
            // positions.
            var randomOneOrTwo = Random.Range(0, 2);
            switch (randomOneOrTwo)
            {
                case 0:
                    Debug.Log("Rand Clip : " + randClip_1);
                    aSource.PlayOneShot(_highDistortedDelayScaleClip[randClip_1]);
                    break;
                case 1:
                    int randChord_2;
                    // Redraws until the position differs, which can end only when the chord has at
                    // least two entries; every array above has eight or more.
                    do
                    {
                        randChord_2 = Random.Range(0, _currentChord.Length);
                    }
                    while (randChord_1 == randChord_2);
                    int randClip_2 = _currentChord[randChord_2];
                    Debug.Log("Rand Clip : " + randClip_1);
                    aSource.PlayOneShot(_highDistortedDelayScaleClip[randClip_1]);
                    Debug.Log("Rand Clip2: " + randClip_2);
                    aSource.PlayOneShot(_highDistortedDelayScaleClip[randClip_2]);
                    break;
                default:
                    Debug.Log("Something is wrong");
                    break;
            }
            nextPlay = Random.Range(2f, 15f);
            Invoke("PlayHighDistortedDelay", nextPlay);
        }
    }
}
