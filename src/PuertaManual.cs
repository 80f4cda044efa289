/*
 * Rotates the door toward a fixed angle once opening is requested: abrir starts it at once, while
 * abrir_contador waits a second, hides the panel, then runs a camera zoom and a level reload.
 */
using UnityEngine;
using System.Collections;

public class PuertaManual : MonoBehaviour {

	public float grados;
	public float velocidad;
	
	private bool abriendo;
	private Quaternion rotacion;

	public GameObject panel;


	// Use this for initialization
	void Start()
	{
		// The target is computed once, turning only about the y axis.
		rotacion = Quaternion.Euler(0, grados, 0);
	}
	
	// Update is called once per frame
	void Update () {
		if (abriendo)
		{
			// Each frame closes a fraction of the remaining gap, so the door slows as it nears the
			// target.
			transform.rotation = Quaternion.Lerp(transform.rotation, rotacion, velocidad* Time.deltaTime);
		}
	}

	public void abrir()
	{
		abriendo = true;
	}

	public IEnumerator abrir_contador()
	{	
		yield return new WaitForSeconds(1);
		abriendo = true;
		panel.SetActive(false);
		Debug.Log("esperando");
		StartCoroutine("acercarCamara");
		StartCoroutine("cargarNuevoMapa");

	}

	IEnumerator cargarNuevoMapa()
	{
		yield return new WaitForSeconds(2);
		Debug.Log("esperado");
		PlayerPrefs.DeleteKey("partidaGuardada");//borrar partida guardada para empezar otra vez
		Application.LoadLevel(3);
	}

	IEnumerator acercarCamara()
	{
		// Runs until the level loads, shrinking the field of view by 0.2 every frame.
		while (true)
		{
			Camera.main.fieldOfView -= 0.2f;
			yield return null;
		}
		
	}

}
