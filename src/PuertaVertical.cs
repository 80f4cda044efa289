using UnityEngine;

public class PuertaVertical : MonoBehaviour {

	public GameObject boton;
	private Boton scriptBoton;

	// Use this for initialization
	void Start () {

		scriptBoton = boton.GetComponent<Boton>();
		
	}
	
	// Update is called once per frame
	void Update () {}

	// colisiones con el robot
	void OnTriggerEnter2D(Collider2D other)
	{
		// cuando toca la puerta, se pone en movimiento el boton
		if(other.tag == "Player"  && !scriptBoton.abierta)
		{
			scriptBoton.abierta = true;
		}
	}
}
