/*
 * A spinning save point. On Player contact it saves the game through PartidaGuardada and spawns a
 * copy of txtGuardado at that object's own position. It then blocks further saves for
 * esperaEntreGuardados seconds.
 */
using UnityEngine;
using System.Collections;

public class SavePoint : MonoBehaviour {

	public GameObject gameController;
	private PartidaGuardada partida;
	public GameObject txtGuardado;
	public bool puedeGuardarse;
	public int esperaEntreGuardados;
	
	private int VEL_GIRO = 50;

	// Use this for initialization
	void Start () {
		partida = gameController.GetComponent<PartidaGuardada>();
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 50 degrees per second about the Y axis, whatever the frame rate.
		this.transform.Rotate(0,VEL_GIRO*Time.deltaTime,0);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player" && puedeGuardarse){
			partida.guardarPartida(other.transform.position.x, other.transform.position.y);
			Instantiate(txtGuardado, txtGuardado.transform.position, Quaternion.identity);
			puedeGuardarse = false;
			StartCoroutine("esperaGuardar");
		}
	}
	
	IEnumerator esperaGuardar(){
		yield return new WaitForSeconds(esperaEntreGuardados);
		puedeGuardarse = true;
	}
}
