using UnityEngine;
using System.Collections;

public class IncreaseTotalHealth : MonoBehaviour
{
    public int healthIncreaseID;
    public AudioClip healthIncrease;
    public float burstTime;
    public LevelControl lControl;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(EndHealth());
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The burst object removes itself after burstTime seconds; zero removes it on the next frame.
    /// </summary>
    IEnumerator EndHealth()
    {
        //wait the amount of time until the healthincrease is destroyed, can be changed in the inspector.
        yield return new WaitForSeconds(burstTime);

        Destroy(this.gameObject);
    }
}
