using UnityEngine;

public class GhostDoor : MonoBehaviour
{
    void Awake()
    {
        // Hidden in both Awake and Start, so the door keeps its collider but is never drawn.
        gameObject.GetComponent<MeshRenderer>().enabled = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
    }
}
