using UnityEngine;

public class Faninvokation : MonoBehaviour
{
	public RotateWheel script;
	public float fanDelay = 1f;

    // Start is called before the first frame update
    void Start()
    {
		Invoke("StartFan", fanDelay);
    }

	void StartFan()
	{
		script.enabled = true;
	}

    // Update is called once per frame
    void Update()
    {
        
    }
}
