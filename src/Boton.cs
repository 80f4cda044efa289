/*
 * A switch the player uses by standing in its trigger and pressing Space, which runs the action
 * named by accion. "puerta" slides objeto toward limitesPuerta[0] and, three seconds later, back
 * toward limitesPuerta[1]. "crearCaja" spawns caja at posicionOrigenCaja and shows the lever-on
 * sprite for three seconds, and presses are ignored during that time. "puertaManual" toggles
 * panelElectronico. Update drives the door each frame from moviendoPuerta and abierta.
 */
using UnityEngine;
using System.Collections;

public class Boton : MonoBehaviour {
    public bool puedeUsarse;
    public string accion;
    public GameObject objeto;
    
    public Transform[] limitesPuerta;

    /// <summary>
    /// Nothing sets this back to false, so once used the door is always pulled toward whichever
    /// limit abierta selects.
    /// </summary>
    public bool moviendoPuerta;
    public bool abierta;

    public GameObject panelElectronico;

    public Transform posicionOrigenCaja;
    public GameObject caja;

    /// <summary>
    /// Blocks crearCaja until contadorDesactivarPalanca clears it three seconds after activation.
    /// </summary>
    private bool palancaActivada;

    public Sprite texturePalancaActivada;
    public Sprite texturePalancaDesactivada;

    public GameObject sonidos;
    public AudioClip pushSound;
    public AudioClip soundPalanca;


    /// <summary>
    /// Lerp factor per second: each frame the door covers Time.deltaTime × 1.35 of the remaining
    /// gap, about 2.25% at 60 fps, so it eases in and never lands exactly on the limit.
    /// </summary>
    private float VEL_PUERTA = 1.35f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        if (Input.GetKeyDown(KeyCode.Space) && puedeUsarse)
        {
            ejecutarAccion();
        }

        if (moviendoPuerta)
        {
            if (abierta)
            {
                objeto.transform.position = Vector2.Lerp(objeto.transform.position, limitesPuerta[0].position, Time.deltaTime * VEL_PUERTA);
            }
            else
            {
                objeto.transform.position = Vector2.Lerp(objeto.transform.position, limitesPuerta[1].position, Time.deltaTime * VEL_PUERTA);
            }
        }


        
	
	}

    void ejecutarAccion()
    {

        // Objects whose name contains "palanca" skip the push sound; activarPalanca plays the
        // lever clip instead.
        if (!name.Contains("palanca"))
        {
            sonidos.GetComponent<AudioSource>().PlayOneShot(pushSound);
        }

        if (accion == "puerta")
        {
            moviendoPuerta = true;
            abierta = true;
            // Every press starts its own timer, so after a second press the door can start closing
            // less than three seconds later, when the earlier timer ends.
            StartCoroutine(contadorCierrePuerta());
        }

        if (accion == "crearCaja" && !palancaActivada)
        {
            activarPalanca();
        }

        if (accion == "puertaManual")
        {
            if (panelElectronico.activeSelf)
            {
                panelElectronico.SetActive(false);
            }
            else
            {
                panelElectronico.SetActive(true);
            }
        }           
    }

    private void activarPalanca()
    {
        Instantiate(caja, posicionOrigenCaja.position, Quaternion.identity);
        GetComponent<SpriteRenderer>().sprite = texturePalancaActivada;
        // Sets the volume on the shared AudioSource, which also applies to later sounds played
        // through it.
        sonidos.GetComponent<AudioSource>().volume = 0.5f;
        sonidos.GetComponent<AudioSource>().PlayOneShot(soundPalanca);
        palancaActivada = true;

        StartCoroutine(contadorDesactivarPalanca());
    }

    private void desactivarPalanca()
    {
        GetComponent<SpriteRenderer>().sprite = texturePalancaDesactivada;
        palancaActivada = false;
    }

    private IEnumerator contadorDesactivarPalanca()
    {
        yield return new WaitForSeconds(3.0f);
        desactivarPalanca();
    }

    private IEnumerator contadorCierrePuerta()
    {
        yield return new WaitForSeconds(3.0f);
        moviendoPuerta = true;
        abierta = false;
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
