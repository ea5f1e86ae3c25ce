using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelControl : MonoBehaviour
{
    public float healthTotal;
    public float healthCurrent;
    public string cLevel;
    public GameControl gameControl;
    public LevelControl levelControl;
    public static MazeBall mazeball;

    void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        mazeball = FindObjectOfType<MazeBall>();
        // Health starts full each scene; healthTotal comes from the inspector.
        healthCurrent = healthTotal;
    }

    // Update is called once per frame
    void Update()
    {
        // Health at zero or below reloads the current scene, which also resets health through
        // Start.
        if(healthCurrent <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
