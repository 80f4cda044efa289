/*
 * While the Player stands in this trigger, Space shows or hides objeto. Showing it stops the robot
 * and plays this object's sound, and hiding it lets the robot move again.
 */
using UnityEngine;

public class AbrirObjetoImagen : MonoBehaviour {
	public GameObject robot;
	private RobotController robotController;
	public GameObject objeto;
	public bool puedeUsarse;

	// Use this for initialization
	void Start () {
		robotController = robot.GetComponent<RobotController>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space) && puedeUsarse){
			objeto.SetActive(!objeto.activeSelf);
			if(objeto.activeInHierarchy){
				robotController.puedeMoverse = false;
				// Zeroing the velocity keeps the robot from sliding while its movement is locked.
				robotController.rigidbody2D.velocity = new Vector2(0,0);
				GetComponent<AudioSource>().Play();
			}
			else{
				robotController.puedeMoverse = true;
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			puedeUsarse = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player"){
			puedeUsarse = false;
		}
	}
}
