using UnityEngine;

public class ComprobacionUltimaParte : MonoBehaviour {

	public GameObject gameController;
	public AudioClip cancion;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	//cuando el usuario llega a la línea divisoria
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Player"))
		{
			gameController.GetComponent<ContadorItem>().mostrar();
			if(gameController.GetComponent<AudioSource> ().clip.name != "Xiurg Comms"){
				gameController.GetComponent<AudioSource> ().Stop ();
				gameController.GetComponent<AudioSource>().clip=null;
				gameController.GetComponent<AudioSource>().clip=cancion;
				gameController.GetComponent<AudioSource> ().Play ();
			}
			Destroy(gameObject);
		}
	}

}
