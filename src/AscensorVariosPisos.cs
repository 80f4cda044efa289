/*
 * Moves an elevator platform between the floor marker transforms in posicionesPisos, indexed by
 * pisoActual. Each coroutine sets moviendose and waits espera seconds. It then shifts y by
 * velocidad per frame until it passes the target marker's y, plays the arrival clip through
 * sonidos, updates pisoActual and clears moviendose. BotonAscensorMultiple checks moviendose
 * before starting a move and keeps up and down moves within range.
 */
using UnityEngine;
using System.Collections;

public class AscensorVariosPisos : MonoBehaviour {


    public int nPisos;
    public int pisoActual;

    public Transform[] posicionesPisos;

    public float velocidad;
    public float espera;

    /// <summary>
    /// True from the start of a move, including the espera delay, until arrival; buttons ignore
    /// presses while it is set.
    /// </summary>
    public bool moviendose;

    public GameObject sonidos;
    public AudioClip ascensorLlega;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator subirPiso()
    {
        moviendose = true;
        yield return new WaitForSeconds(espera);

        // Steps velocidad units per frame. The last step can pass the marker by up to that amount,
        // and the position is left there rather than snapped to the marker.
        while (transform.position.y < posicionesPisos[pisoActual + 1].transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + velocidad, transform.position.z);
            yield return null;
        }

        sonidos.GetComponent<AudioSource>().PlayOneShot(ascensorLlega);

        // Updated only after arrival, so during the move pisoActual still names the floor being
        // left.
        pisoActual += 1;
        
        moviendose = false;
    }

    public IEnumerator bajarPiso()
    {
        moviendose = true;
        yield return new WaitForSeconds(espera);

        while (transform.position.y > posicionesPisos[pisoActual - 1].transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - velocidad, transform.position.z);
            yield return null;
        }
        sonidos.GetComponent<AudioSource>().PlayOneShot(ascensorLlega);

        pisoActual -= 1;

        moviendose = false;
    }

    public IEnumerator irPiso(int piso)
    {
        moviendose = true;
        yield return new WaitForSeconds(espera);

        // When piso equals pisoActual neither loop runs, but the wait and the arrival sound still
        // happen.
        if (piso < pisoActual)
            while (transform.position.y > posicionesPisos[piso].transform.position.y)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - velocidad, transform.position.z);
                yield return null;
            }
        if (piso > pisoActual)
            while (transform.position.y < posicionesPisos[piso].transform.position.y)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + velocidad, transform.position.z);
                yield return null;
            }

        sonidos.GetComponent<AudioSource>().PlayOneShot(ascensorLlega);

        pisoActual = piso;

        moviendose = false;


    }

}
