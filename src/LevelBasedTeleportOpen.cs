/*
 * In Awake, if every listed level is complete, moves the target object to the position set in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelBasedTeleportOpen : MonoBehaviour
{
    [Header("SETUP | Levels Concerned")]
    public int[] levels;
    public GameObject Teleport_or_LoadScene;
    public float x_dir;
    public float y_dir;
    public float z_dir;

    void Awake ()
    {
        bool fullActivate = true;
        foreach (int k in levels)
        {
            if (!GameControl.control.Level[k])
            {
                fullActivate = false;
            }
        }
        if (fullActivate)
        {
            // Sets the local position, so the coordinates are relative to the target's parent.
            Teleport_or_LoadScene.transform.localPosition = new Vector3(x_dir, y_dir, z_dir);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
