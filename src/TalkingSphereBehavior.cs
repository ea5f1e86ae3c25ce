/*
 * Grows this object's scale from its starting value to 10 on each axis over talkingResponseTime
 * seconds, one step per frame in a coroutine, then destroys it; with the default 2 s, the scale is
 * halfway there after 1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TalkingSphereBehavior : MonoBehaviour {

    public GameObject MazeBall;
    public GameObject Shimmer;

    public float talkingResponseTime = 2f;

    // Use this for initialization
    void Start () {
        StartCoroutine(ScaleOverTime(talkingResponseTime));
    }

    IEnumerator ScaleOverTime(float time)
    {
        Vector3 originalScale = transform.localScale;
        Vector3 destinationScale = new Vector3(10f, 10f, 10f);

        float currentTime = 0.0f;

        do
        {
            transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy (gameObject);
    }
}
