/*
 * Reveals a title one letter at a time. mostrar must be started as a coroutine by another script.
 * It waits six seconds and tells the Fade on black to fade in. It then starts one alpha fade per
 * GUIText in a fixed shuffled order, one second apart, and ends with titulo2. Each letter fades on
 * its own coroutine, so several can be mid-fade at once.
 */
using UnityEngine;
using System.Collections;

public class AparecerTitulo : MonoBehaviour {

    public GUIText[] letras;
    public GUIText titulo2;

    public GameObject black;

    /// <summary>
    /// Seconds between starting consecutive letters, given to WaitForSeconds as an int.
    /// </summary>
    private int esperaEntreLetras = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator mostrar()
    {
        yield return new WaitForSeconds(6);
        black.GetComponent<Fade>().fadeIn = true;

        // The order 3, 5, 1, 6, 0, 4, 2, 7 means letras needs at least eight entries.
        StartCoroutine(mostrarLetra(letras[3]));
        yield return new WaitForSeconds(esperaEntreLetras);        
        StartCoroutine(mostrarLetra(letras[5]));
        yield return new WaitForSeconds(esperaEntreLetras);        
        StartCoroutine(mostrarLetra(letras[1]));
        yield return new WaitForSeconds(esperaEntreLetras);        
        StartCoroutine(mostrarLetra(letras[6]));
        yield return new WaitForSeconds(esperaEntreLetras);        
        StartCoroutine(mostrarLetra(letras[0]));
        yield return new WaitForSeconds(esperaEntreLetras);        
        StartCoroutine(mostrarLetra(letras[4]));
        yield return new WaitForSeconds(esperaEntreLetras);        
        StartCoroutine(mostrarLetra(letras[2]));
        yield return new WaitForSeconds(esperaEntreLetras);        
        StartCoroutine(mostrarLetra(letras[7]));
        yield return new WaitForSeconds(esperaEntreLetras);
        StartCoroutine(mostrarLetra(titulo2));

    }


    private IEnumerator mostrarLetra(GUIText letra)
    {
        // Adds 0.075 alpha per frame. From 0 this takes 14 frames (13 × 0.075 = 0.975, then 1.05),
        // so the last step leaves alpha slightly above 1.
        while (letra.color.a < 1.0f)
        {
            letra.color = new Color(letra.color.r, letra.color.g, letra.color.b, letra.color.a + 0.075f);
            yield return null;
        }
    }
}
