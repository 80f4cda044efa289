/*
 * Destroys its own object espera seconds after it starts.
 */
using UnityEngine;

public class DestructorAutomatico : MonoBehaviour {
	public float espera;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,espera);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy(){
	}
}
