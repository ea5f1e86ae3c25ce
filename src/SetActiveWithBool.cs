/*
 * Copies the hasCollided flag of a SoundAndBoolOnCollision on boxTrigger into activate once at
 * start, then each frame shows or hides this GameObject to match activate.
 */
using UnityEngine;

public class SetActiveWithBool : MonoBehaviour
{
    public GameObject boxTrigger;
    public bool activate;

    // Use this for initialization
    void Start()
    {
        SoundAndBoolOnCollision boxCollision = boxTrigger.GetComponent<SoundAndBoolOnCollision>();
        activate = boxCollision.hasCollided;
    }

    // Update is called once per frame
    void Update()
    {
        if (activate)
        {
            gameObject.SetActive(true);
        }
        else if (!activate)
        {
            gameObject.SetActive(false);
        }
    }
}
