/*
 * A bomb. When the Player enters its trigger, it spawns the explosion at its own position and
 * calls RobotController.morir on the player.
 */
using UnityEngine;

public class Bomba : MonoBehaviour {
	
	public ParticleEmitter explosion;

	// Use this for initialization
	void Start () {
		explosion.renderer.sortingLayerName = "Foreground";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			Instantiate(explosion,transform.position,Quaternion.identity);
			other.GetComponent<RobotController>().morir();
		}
	}
	
}
