using UnityEngine;

public class HealthBar : MonoBehaviour {
    public LevelControl lControl;
    public Renderer hBarRenderer;

    // Start is called before the first frame update
    void Start() {
        hBarRenderer = GetComponent<Renderer>();

    }

    // Update is called once per frame
    void Update() {
        // Cutoff is the fraction of health lost, for example 3 of 4 gives 0.25; healthTotal must
        // be nonzero.
        hBarRenderer.material.SetFloat("_Cutoff", Mathf.Abs((lControl.healthCurrent / lControl.healthTotal) - 1));

    }
}
