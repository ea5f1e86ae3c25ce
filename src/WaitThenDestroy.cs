/*
 * Destroys its own GameObject once a delay, started from Start, has run out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class WaitThenDestroy : MonoBehaviour {


    #region INSTANTIATE if needed
     public int healthIncreaseID;
    public AudioClip ImplosionEffect;
    public LevelControl lControl;
    #endregion
    public int DelayTime = 50;

    // Use this for initialization
    void Start () {
        StartCoroutine(EndHealth());
	}

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator EndHealth()
    {
        // DelayTime counts hundredths of a second, so the default 50 waits 0.5 seconds.
        yield return new WaitForSeconds(DelayTime / 100f);

        Destroy(gameObject);

    }


}
