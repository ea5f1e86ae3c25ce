/*
 * Lowers its material's alpha by fadeValue per second every frame, with no clamp applied here.
 */
using UnityEngine;

public class FadeToAlpha : MonoBehaviour
{
	public float fadeValue;

	void Update ()
	{
     	 Material mat = GetComponent<Renderer>().material;
      	Color curColor = mat.color;
     	mat.color = new Color(curColor.r, curColor.g, curColor.b, curColor.a - fadeValue * Time.deltaTime);
	}
}
