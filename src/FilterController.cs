/*
 * Sweeps the two low-pass parameters on mainMixer back and forth between a random low cutoff and a
 * random high cutoff. currentSweepProgress rises in the up state and falls in the down state at a
 * random rate. At each end, the transition state draws a new rate and a new target for the far
 * end, then turns the sweep around.
 */
using UnityEngine;
using UnityEngine.Audio;

public class FilterController : MonoBehaviour
{
	public AudioMixer mainMixer;

	public enum FilterSweepState
	{
		up, down, transition
	}

	public FilterSweepState sweepState;
	public float highDestination;
	public float lowDestination;
	public float currentSweepValue;
	public float currentSweepProgress;
	public float incDecFactor;

    // Start is called before the first frame update
    void Start()
    {
		// A rate of 0.02 to 0.2 per second means one sweep takes about 5 to 50 seconds.
		incDecFactor = Random.Range(0.02f, 0.2f);
		currentSweepProgress = 0;
		sweepState = FilterSweepState.up;
		highDestination = Random.Range(3000f, 15000f);
		lowDestination = Random.Range(100f, 200f);
		
    }

    // Update is called once per frame
    void Update()
    {
		if (sweepState == FilterSweepState.up)
			{
				SweepUp();
			}

			if (sweepState == FilterSweepState.transition)
			{
				SweepTransition();
			}

			if (sweepState == FilterSweepState.down)
			{
				SweepDown();
			}
    }

	void SweepUp ()
	{
		currentSweepProgress = currentSweepProgress + incDecFactor * Time.deltaTime;
		currentSweepValue = Mathf.Lerp(lowDestination, highDestination, currentSweepProgress);
		mainMixer.SetFloat("LoPassBass", currentSweepValue);
		mainMixer.SetFloat("LoPassMelody", currentSweepValue);
		if (currentSweepProgress >= 1)
		{
			sweepState = FilterSweepState.transition;
		}
	}

	void SweepTransition ()
	{
		incDecFactor = Random.Range(0.02f, 0.2f);

		// Progress at or above 1 means the sweep just finished rising, so only the bottom target
		// changes and the next descent starts from the current high value.
		if (currentSweepProgress >= 1)
		{
			lowDestination = Random.Range(100f, 200f);
			sweepState = FilterSweepState.down;
		}
		else
		{
			highDestination = Random.Range(3000f, 15000f);
			sweepState = FilterSweepState.up;
		}
	}

	void SweepDown ()
	{
		currentSweepProgress = currentSweepProgress - incDecFactor * Time.deltaTime;
		currentSweepValue = Mathf.Lerp(lowDestination, highDestination, currentSweepProgress);
		mainMixer.SetFloat("LoPassBass", currentSweepValue);
		mainMixer.SetFloat("LoPassMelody", currentSweepValue);
		if (currentSweepProgress <= 0)
		{
			sweepState = FilterSweepState.transition;
		}
	}




}
