using UnityEngine;

public class ifotheractivate : MonoBehaviour
{
    public GameObject correspondingActivate;
    public bool activate;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the other object's activate flag every frame; once it deactivates itself, Update
        // no longer runs until something else reactivates it.
        if (correspondingActivate != null)
        {
            OnLevelFinishActivate otherScript = correspondingActivate.GetComponent<OnLevelFinishActivate>();
            activate = otherScript.activate;

            if (activate)
            {
                this.gameObject.SetActive(true);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
