using UnityEngine;

public class BotonSimpleTrigger : MonoBehaviour {

    public bool activado;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player" || other.tag == "Caja")
        {
            activado = true;
        }
    }

    void OnTriggerExit2D(Collider2D other) 
    {
        if (other.tag == "Player" || other.tag == "Caja")
        {
            activado = false;
        }
    }

}
