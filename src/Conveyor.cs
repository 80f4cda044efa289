using UnityEngine;

public class Conveyor : MonoBehaviour {

	public float fuerza;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// con objetos
	void OnTriggerStay2D(Collider2D other)
	{
		// objetos que estan en la cinta y se mueven hacia la izquierda
		if(other.tag=="Player" || other.tag=="Caja" || other.tag=="Robot"){
			other.rigidbody2D.AddForce(new Vector2(-fuerza,0));
		}
	}
}
