/*
 * When the player enters this trigger, it starts the linked GeneradorDrops if triggerOn is set and
 * stops it otherwise.
 */
using UnityEngine;

public class TriggerGeneradorDrops : MonoBehaviour {

    public bool triggerOn;

    public GameObject generadorDrops;
    private GeneradorDrops generador;

    // Use this for initialization
    void Start () {
        generador = generadorDrops.GetComponent<GeneradorDrops>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (triggerOn)
            {
                // Checking activado keeps a second generarDrops loop from starting alongside one
                // that is already running.
                if (!generador.activado)
                {
                    generador.activar();
                }
            }
            else
            {
                generador.desactivar();
            }
        }
    }

}
