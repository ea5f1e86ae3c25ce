using UnityEngine;

public class Faninvokation : MonoBehaviour
{
	public RotateWheel script;
	public float fanDelay = 1f;

    // Start is called before the first frame update
    void Start()
    {
		// An empty method name gives Invoke no method to call.
		Invoke("", fanDelay);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
