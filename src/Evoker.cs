/*
 * Sets one exposed parameter on the first emotion mixer every frame from the distance to the maze
 * ball. Start picks the parameter name from the emotion and needs
 * EmotionMixerGroupManager.Instance to be set already. Distance is clamped to 0.1–8 and mapped to
 * an intensity of 1 when near and 0 when far. CalculateVolume then turns that into -80 to 0.
 */
using UnityEngine;
using UnityEngine.Audio;

public class Evoker : MonoBehaviour
{
	public Emotions.Evoke emotion;
	public AudioMixerGroup mixer;

	public float intensity = 0;
	public bool withinMazeBallRadius;
	public float distanceFromBall = 0;
	public MazeBall mazeBall;
	float highestIntensity = 0;

	public float maxDist;
	public float minDist;

	private string mixerParamName;

	void Start ()
	{
		mazeBall = FindObjectOfType<MazeBall>();
		maxDist = 8f;
		minDist = 0.1f;
		mixer = EmotionMixerGroupManager.Instance.mixers[0];
		mixerParamName = GetMixerParamName();
	}

	string GetMixerParamName ()
	{
		string param =" ";

		switch (emotion)
		{
			case Emotions.Evoke.Danger : 
			param = "Emotion";
			break;

			case Emotions.Evoke.Mystery : 
			param = "Emotion1";
			break;

			case Emotions.Evoke.Precision : 
			param = "Emotion2";
			break;

			case Emotions.Evoke.Confusion : 
			param = "Emotion3";
			break;

			case Emotions.Evoke.Sturdiness : 
			param = "Emotion4";
			break;

			case Emotions.Evoke.Excitement : 
			param = "Emotion5";
			break;

			case Emotions.Evoke.Power : 
			param = "Emotion6";
			break;

			case Emotions.Evoke.Pain : 
			param = "Emotion7";
			break;

			case Emotions.Evoke.Comfort : 
			param = "Emotion8";
			break;

			case Emotions.Evoke.Relief : 
			param = "Emotion9";
			break;

			case Emotions.Evoke.Electricity : 
			param = "Emotion10";
			break;
		}
		return param;
	}

	void Update ()
	{
		mixer.audioMixer.SetFloat(mixerParamName,CalculateVolume());
	}

	float CalculateVolume ()
	{
		return Mathf.Lerp(-80, 0, CaluclateIntensity());
	}

	float CaluclateIntensity ()
	{
		// For example, a distance of 4.05 gives 1 - 3.95 / 7.9 = 0.5, so the volume is -40; the
		// clamped distance keeps the fraction between 0 and 1.
		intensity = Mathf.Abs(1 - (CalculateDistanceFromBall() - minDist) / (maxDist - minDist));
		return intensity;
	}

	float CalculateDistanceFromBall ()
	{
		float dist = Vector3.Distance(transform.position, mazeBall.transform.position);
		return distanceFromBall = Mathf.Clamp(dist, minDist, maxDist);
	}
}
