/*
 * The player's robot. While puedeMoverse is set, the horizontal input drives its Rigidbody2D at
 * velocidad; vSpeed keeps its vertical speed for Bounce. morir sends play back to the last save.
 */
using UnityEngine;

public class RobotController : MonoBehaviour {
	public float velocidad = 5;
	public bool puedeMoverse = true;
	public float vSpeed;
	public GameObject gameController;

	void FixedUpdate () {
		if(puedeMoverse){
			rigidbody2D.velocity = new Vector2(Input.GetAxis("Horizontal") * velocidad, rigidbody2D.velocity.y);
		}
		vSpeed = rigidbody2D.velocity.y;
	}
	
	public void morir(){
		// As BtnConfig's Reload: cargarPartida loads the saved scene, whose PartidaGuardada then
		// places the robot.
		PlayerPrefs.SetString("recienMuerto", "true");
		gameController.GetComponent<PartidaGuardada>().cargarPartida();
	}
}
