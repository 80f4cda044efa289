/*
 * A call button for AscensorVariosPisos. It works while the player is in its trigger and the
 * elevator is not moving: Space plays a click, then acts on accion. Value 0 sends the elevator to
 * floor piso, 1 moves it up one floor and 2 moves it down one; any other value only plays the
 * click.
 */
using UnityEngine;

public class BotonAscensorMultiple : MonoBehaviour {

    public int accion;
    public bool puedeUsarse;
    public int piso;

    public GameObject asc;
    private AscensorVariosPisos ascensor;

    public GameObject sonidos;
    public AudioClip pushSound;

	// Use this for initialization
	void Start () {
        ascensor = asc.GetComponent<AscensorVariosPisos>();

	}
	
	// Update is called once per frame
	void Update () {

        // Checking moviendose keeps a second press from starting a move that overlaps the current
        // one.
        if (Input.GetKeyDown(KeyCode.Space) && puedeUsarse && !ascensor.moviendose)
        {
            ejecutarAccion();
        }

	}

    void ejecutarAccion()
    {
        sonidos.GetComponent<AudioSource>().PlayOneShot(pushSound);

        switch (accion)
        {

            case 0: llevarAscensorApiso();
                break;

            case 1: subirPiso();
                break;

            case 2: bajarPiso();
                break;
            
            default:
                break;
        }
    }

    void llevarAscensorApiso()
    {
        // piso is not range-checked here and must be a valid index into posicionesPisos. The
        // coroutine runs on this button, so disabling the button stops the move.
        StartCoroutine(ascensor.irPiso(piso));
    }

    void subirPiso()
    {
        // Up is allowed only below the top index nPisos - 1; down is allowed only above floor 0.
        if (ascensor.pisoActual < ascensor.nPisos - 1)
        {
            StartCoroutine(ascensor.subirPiso());
        }
    }

    void bajarPiso()
    {
        if (ascensor.pisoActual > 0)
        {
            StartCoroutine(ascensor.bajarPiso());
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            puedeUsarse = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            puedeUsarse = false;
        }
    }
}
