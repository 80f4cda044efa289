/*
 * A collectible key. Start hides it if an earlier save recorded it as both picked up (cogida) and
 * saved (guardada). When the Player touches it, it spawns particles, raises the ContadorItem
 * count, plays the pickup sound at volume 0.2, marks itself cogida and destroys itself.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	public GameObject gameController;
	private ContadorItem contadorItem;
	public AudioClip sonidoPick;
	public GameObject sonidos;
	public ParticleSystem particulas;

	// Use this for initialization
	void Start () {
		contadorItem = gameController.GetComponent<ContadorItem>();
		// A key that is cogida but not guardada stays visible. On load,
		// PartidaGuardada.comprobarLlaves removes that mark so the key can be collected again.
		if(name == "llavePuzzle3" && PlayerPrefs.HasKey("llavePuzzle3cogida") && PlayerPrefs.HasKey("llavePuzzle3guardada")){
			gameObject.SetActive(false);

		}
		if(name == "llavePuzzle1" && PlayerPrefs.HasKey("llavePuzzle1cogida") && PlayerPrefs.HasKey("llavePuzzle1guardada")){
			gameObject.SetActive(false);
			
		}
		if(name == "llavePuzzle2" && PlayerPrefs.HasKey("llavePuzzle2cogida") && PlayerPrefs.HasKey("llavePuzzle2guardada")){
			gameObject.SetActive(false);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D (Collider2D other){
		if(other.tag == "Player"){
			Instantiate(particulas,transform.position,Quaternion.identity);
			contadorItem.nItemsRecogidos++;
			sonidos.GetComponent<AudioSource>().volume = 0.2f;
			sonidos.GetComponent<AudioSource>().PlayOneShot(sonidoPick);
			if(name == "llavePuzzle1"){
				PlayerPrefs.SetString("llavePuzzle1cogida","true");
			}
			if(name == "llavePuzzle2"){
				PlayerPrefs.SetString("llavePuzzle2cogida","true");
			}
			if(name == "llavePuzzle3"){
				PlayerPrefs.SetString("llavePuzzle3cogida","true");
			}
			
			Destroy(gameObject);
		}
	}
}
