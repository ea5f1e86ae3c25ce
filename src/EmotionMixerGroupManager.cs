/*
 * Keeps one shared instance that exposes the emotion mixer groups; a later duplicate destroys only
 * its own component.
 */
using UnityEngine;
using UnityEngine.Audio;

public class EmotionMixerGroupManager : MonoBehaviour
{
	public static EmotionMixerGroupManager Instance;
	public AudioMixerGroup[] mixers;
	 
	 public void Awake ()
	 {
		 if (Instance == null) 
		 {
			 Instance = this;
		 }
		 else if (Instance != this) 
		 {
			Destroy(this);
		 }
	 }
}
