/*
 * Keeps one static instance that shows at most one tutorial bubble at a time.
 */
using UnityEngine;

public class TutorialUIManager : MonoBehaviour
{
    public static TutorialUIManager instance;
    public GameObject[] bubbles;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // DisableAllBubbles below still runs for a duplicate, because Destroy only takes
            // effect later in the frame.
            Destroy(gameObject);
        }
        DisableAllBubbles();
    }

    private void DisableAllBubbles()
    {
        foreach (var bubble in bubbles)
        {
            bubble.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {

    }


    public void EnableBubble (int bubbleIndex)
    {
        DisableAllBubbles();
        // An index outside bubbles throws after every bubble has already been hidden.
        bubbles[bubbleIndex].SetActive(true);
    }
}
