/*
 * Sends the player to one of two scenes: Start checks whether every listed level is complete, and
 * Update then loads scenefirst if so and sceneother otherwise.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;

public class loadinginscript : MonoBehaviour
{
    public int[] levels;
    public bool allLevelsFinished;

    public string scenefirst;
    public string sceneother;


    // Start is called before the first frame update
    void Start()
    {
        // With an empty levels array this stays true, which leads to scenefirst.
        allLevelsFinished = true;
        foreach (int k in levels)
        {
            Debug.Log("l: " + k);
            Debug.Log("GameControl.control.Level[l]: " + GameControl.control.Level[k]);
            if (!GameControl.control.Level[k])
            {
                allLevelsFinished = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame until the new scene replaces this one.
        if (!allLevelsFinished)
        {
            SceneManager.LoadScene(sceneother);
        }
        else
        {
            SceneManager.LoadScene(scenefirst);
        }
    }
}
