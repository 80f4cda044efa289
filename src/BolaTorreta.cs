/*
 * A projectile that explodes after tiempoExplotar seconds, or at once when it touches the player.
 * On exploding it spawns the explosion particles and destroys itself; on touching the player it
 * also calls morir on the player's RobotController.
 */
using UnityEngine;

public class BolaTorreta : MonoBehaviour {

    public int tiempoExplotar;

    public ParticleSystem explosion;

	// Use this for initialization
	void Start () {
        Invoke("explotar", tiempoExplotar);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void explotar()
    {
        Instantiate(explosion, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            explotar();
            other.GetComponent<RobotController>().morir();
        }
    }
}
