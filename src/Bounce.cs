using UnityEngine;

public class Bounce : MonoBehaviour
{
	public int fuerza;
	private RobotController robotScript;
	public AudioClip boing;
	public GameObject sonidos;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			robotScript = other.GetComponent<RobotController>();
			//solo cuando el robot está cayendo salta
			if(robotScript.vSpeed<0){
				other.rigidbody2D.AddForce(new Vector2(0,fuerza));
				sonidos.GetComponent<AudioSource>().PlayOneShot(boing);
			}

		}  
	}
}
