using UnityEngine;

public class BotonPanel : MonoBehaviour {

    public string color;

    public GameObject panel;
    private PuzzlePanelElectronico script;

	// Use this for initialization
	void Start () {
        script = panel.GetComponent<PuzzlePanelElectronico>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        script.addColor(color);
    }

}
