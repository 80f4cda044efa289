/*
 * A light bulb that switches to the broken sprite and turns off its light object when the Player
 * touches it.
 */
using UnityEngine;

public class Bombilla : MonoBehaviour {
	
	public Sprite bombillaRota;
	public Light luz;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			GetComponent<SpriteRenderer>().sprite = bombillaRota;
			luz.gameObject.SetActive(false);
		}
	}
}
