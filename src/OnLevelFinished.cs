using UnityEngine;

/// <summary>
/// Marks a door as finished when every listed level is beaten, and records thisBeatenLevel as
/// registered.
/// </summary>
public class OnLevelFinished : MonoBehaviour {

    /// This Script is used to change the renderer of an object such as a door, so that when all levels are beaten, it knows it is time to open/finish etc
    /// THIS: Boolean registers too

    [Header("SETUP | Levels Concerned")]
    public int[] levels;
    public int[] registeredLevels;
    public int thisBeatenLevel;

    public bool allLevelsFinished = true; //you are going to keep this as true as I don't want you to hurt yourself
    public bool allLevelsRegistered = true; //you are going to keep this as true as I don't want you to hurt yourself

    public Material newMaterialRef;
    public GameObject finishedStampLight;

    public bool passedLevelValue;


    // Use this for initialization
    void Start () {

           Renderer objectRenderer = GetComponent<Renderer>();

        // Both flags start true and only ever turn false; an empty array leaves its flag true.
        foreach (int checkEndLevelTrigger in registeredLevels)
        {
            if (GameControl.control.RegisteredLevel[checkEndLevelTrigger] == false | allLevelsRegistered == false)
            {
                allLevelsRegistered = false;
            }

        }


        foreach (int checkEndLevelTrigger in levels)
        {
            if (GameControl.control.Level[checkEndLevelTrigger] == false | allLevelsFinished == false)
            {
                allLevelsFinished = false;
            }

        }




        // The stamp light shows only the first time, while some listed level is not yet
        // registered.
        if (allLevelsFinished == true && allLevelsRegistered == false)
        { 
            objectRenderer.material = newMaterialRef;
            finishedStampLight.SetActive(true);

        }
        if (allLevelsFinished == true && allLevelsRegistered == true)
        {
            objectRenderer.material = newMaterialRef;

        }

        if (allLevelsFinished == true)
        {
            // Registering here means later loads see every level registered and skip the stamp
            // light.
            GameControl.control.RegisteredLevel[thisBeatenLevel] = true;
            passedLevelValue = true;
            Debug.Log("all levels finished");
        }


    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
