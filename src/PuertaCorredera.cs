/*
 * A sliding door. mover, started by another script, removes the BoxCollider2D so the door no
 * longer blocks, then moves it left by velocidad units per frame until its x passes lim.
 */
using UnityEngine;
using System.Collections;

public class PuertaCorredera : MonoBehaviour {

    public Transform lim;

    public float velocidad;


	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator mover()
    {
        Destroy(GetComponent<BoxCollider2D>());
        while (transform.position.x > lim.transform.position.x)
        {
            transform.position = new Vector3(transform.position.x - velocidad, transform.position.y, transform.position.z);
            yield return null;
        }

    }
}
