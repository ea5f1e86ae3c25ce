using System.Collections;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

/// <summary>
/// Draws a full-screen texture whose alpha moves by fadeSpeed per second in fadeDirection, starting
/// opaque and fading in.
/// </summary>
public class FadeIn : MonoBehaviour
{
	public Texture2D fadeoutTexture;
	public float fadeSpeed = 0.8f;
	public AudioMixerGroup aMixGrp;
	
	/// <summary>
	/// Lower GUI depth draws on top, so this stays over other OnGUI content.
	/// </summary>
	int drawDepth = -1000;
	float alpha = 1.0f;
	int fadeDirection = -1;
	
	void OnGUI()
	{
		//fade out/in the alpha value
		alpha += fadeDirection * fadeSpeed * Time.deltaTime;
		
		// Clamped every frame so the alpha stays within 0 to 1 however long the fade runs.
		alpha = Mathf.Clamp01(alpha);
		
		//set color of our GUI (in this case the texture)
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		
		//draw the texture to fit the entire screen area
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeoutTexture);
	}
	
	//sets fadeDirection to the direction parameter making the scene fade in if -1 and out if 1
	public float BeginFade(int direction)
	{
		fadeDirection = direction;
		// Returns fadeSpeed; a full fade lasts 1 / fadeSpeed seconds, 1.25 s at 0.8.
		return (fadeSpeed);
	}
	
	//OnLevelWasLoaded is called when a level is loaded.

	void OnLevelWasLoaded ()
	{
		BeginFade(-1);
	}

	public void FadeOutLoadScene(string sceneToLoad)
	{
		Debug.Log("YAYA");
		StartCoroutine(LoadAfterFade(sceneToLoad, 1 / BeginFade(1)));
	}

	IEnumerator LoadAfterFade(string sceneToLoad, float fadeTime)
	{
		yield return new WaitForSeconds(fadeTime);
		SceneManager.LoadScene(sceneToLoad);
	}
}
