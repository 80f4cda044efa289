/*
 * Moves the object endlessly up and down between limInf and limSup by velocidad world units per
 * frame. bajando flips when a limit is reached or passed.
 */
using UnityEngine;
using System.Collections;

public class MovimientoItem : MonoBehaviour {

	public float velocidad;
	public bool bajando = false;
	public Transform limInf;
	public Transform limSup;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("aplastar");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator aplastar(){
		while(true){
			if(bajando){
				if(transform.position.y > limInf.transform.position.y){
					// For example, velocidad 0.05 crosses a 2-unit range in 40 frames. The last
					// step can pass the limit by up to one step before bajando flips.
					transform.position = new Vector3(transform.position.x, transform.position.y - velocidad, transform.position.z);
				}
				else{
					bajando = false;
				}
					
			}
			else{
				if(transform.position.y < limSup.transform.position.y){
					transform.position = new Vector3(transform.position.x, transform.position.y + velocidad, transform.position.z);
				}
				else{
					bajando = true;
				}
			}
			yield return null;
		}
	}
}
