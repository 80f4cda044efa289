/*
 * When the player enters this trigger and the ContadorItem on gameController reports all items
 * collected, it starts a camera zoom and, two seconds later, loads scene index 4.
 */
using UnityEngine;
using System.Collections;

public class AbrirPuertaFinal : MonoBehaviour {

    public GameObject puerta;
    public GameObject gameController;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && gameController.GetComponent<ContadorItem>().conseguidosTodos())
        {
            StartCoroutine("acercarCamara");
            StartCoroutine("cargarNuevoMapa");
        }
    }

    private IEnumerator cargarNuevoMapa()
    {
        yield return new WaitForSeconds(2.0f);
        Application.LoadLevel(4);
    }

    private IEnumerator acercarCamara()
    {
        // There is no exit condition, so the field of view keeps shrinking by 0.2 each frame until
        // the scene load replaces this object.
        while (true)
        {
            Camera.main.fieldOfView -= 0.2f;
            yield return null;
        }
    }
}
