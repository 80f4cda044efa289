/*
 * Forever plays a random clip from mensajes through the AudioSource on sonidos at 0.85 volume,
 * every tiempo seconds or after a random whole-second interval around tiempo.
 */
using UnityEngine;
using System.Collections;

public class Megafonia : MonoBehaviour {

    public AudioClip[] mensajes;

    public bool tiempoAleatorio;

    public int tiempo;

    public GameObject sonidos;

	// Use this for initialization
	void Start () {
        StartCoroutine("megafonia");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private IEnumerator megafonia()
    {
        while (true)
        {
            if (!tiempoAleatorio)
            {
                yield return new WaitForSeconds(tiempo);
            }
            else
            {
                // The int overload of Random.Range excludes the maximum: with tiempo 60 the wait
                // is 40 to 79 seconds.
                yield return new WaitForSeconds(Random.Range(tiempo - 20, tiempo + 20));
            }

            sonidos.GetComponent<AudioSource>().volume = 0.85f;
            // The exclusive upper bound keeps the index within mensajes; an empty array throws.
            sonidos.GetComponent<AudioSource>().PlayOneShot(mensajes[Random.Range(0, mensajes.Length)]);

        }
    }
}
