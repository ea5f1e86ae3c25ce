/*
 * Activates every object in activateThese once, after a delay started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class waitThenActivate : MonoBehaviour {

    public GameObject[] activateThese;
    public int DelayTime = 50;

    // Use this for initialization
    void Start()
    {
        StartCoroutine( Activate());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Activate()
    {
        // DelayTime counts hundredths of a second, so the default 50 gives 0.5 seconds.
        yield return new WaitForSeconds(DelayTime / 100f);

        for(int i = 0; i < activateThese.Length; i++)
        {
            activateThese[i].SetActive(true);
        }
      

    }
}
