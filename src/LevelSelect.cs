/*
 * Level-select buttons schedule a scene load loadTime seconds after they are pressed, and
 * CancelAllLoads drops any load still waiting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour
{
    public LevelSelect lSelect;

    public float loadTime = 1.5f;
    public void Start()
    {
        // Stores a reference to this same component.
        lSelect = gameObject.GetComponent<LevelSelect>();
    }
    public void CancelAllLoads()
    {
        Debug.Log("CancelingLoads");
        // CancelInvoke with no arguments cancels every pending Invoke on this behaviour, including
        // both level loads.
        CancelInvoke();
    }
    //----------------------------------------------------Level 1 Selection Behavior-------------------
    public void SelectLevelOne()
    {
        Debug.Log("Selecting LEvel One");
        // Invoke finds the method by its name string, so renaming LoadLevelOne makes the delayed
        // load stop happening.
        Invoke("LoadLevelOne", loadTime);
    }
    private void LoadLevelOne()
    {
        Debug.Log("LoadingLevelOne");
        SceneManager.LoadScene("LevelOne");
        
    }
    //----------------------------------------------------Level 2 Selection Behavior-------------------
    public void SelectLevelTwo()
    {
        Debug.Log("Selecting LEvel Two");
        Invoke("LoadLevelTwo", loadTime);
    }
    private void LoadLevelTwo()
    {
        Debug.Log("LoadingLevelTwo");
        SceneManager.LoadScene("LevelTwo");
        
    }
}
