/*
 * When the mazeball enters this trigger, sets hasCollided, plays clip and switches on
 * lightsourcething, then removes this component so the response happens once; the GameObject
 * itself stays.
 */
using UnityEngine;
public class SoundAndBoolOnCollision : MonoBehaviour
{

    public bool hasCollided;
    [Header("SETUP | Audio")]
    public AudioClip clip;
    public AudioSource aSource;
    public GameObject lightsourcething;


    // Use this for initialization
    void Start()
    {
        aSource = gameObject.GetComponent<AudioSource>();
    }

    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject == LevelControl.mazeball.gameObject)
        {
            hasCollided = true;
            aSource.PlayOneShot(clip);
            lightsourcething.SetActive(true);
            Destroy(this);
        }


    }

}
