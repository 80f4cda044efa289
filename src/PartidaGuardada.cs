/*
 * Saves and restores progress in PlayerPrefs. guardarPartida writes the player's position and the
 * scene index, plus key state in scene 3, and cargarPartida reads them back. When the scene
 * starts, any existing save is loaded and the current position is then saved at once, so later
 * reloads resume from the last written position.
 */
using UnityEngine;

public class PartidaGuardada : MonoBehaviour {
	public GameObject player;

	// Use this for initialization
	void Start () {
		// Cleared before loading so that cargarPartida here only moves the player instead of
		// loading the scene again on every start.
		PlayerPrefs.SetString("recienMuerto","false");
		if(PlayerPrefs.HasKey("partidaGuardada")){
			cargarPartida();
		}
		guardarPartida(player.transform.position.x, player.transform.position.y);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void guardarPartida(float playerx, float playery){
		PlayerPrefs.SetString("partidaGuardada","true");
		PlayerPrefs.SetFloat("playerx", playerx);
		PlayerPrefs.SetFloat("playery", playery);
		PlayerPrefs.SetInt("loadedLevel",Application.loadedLevel);
		if(Application.loadedLevel == 3){
			PlayerPrefs.SetInt("nLlaves",GameObject.Find("GameController").GetComponent<ContadorItem>().nItemsRecogidos);
			if(PlayerPrefs.HasKey("llavePuzzle1cogida")){
				PlayerPrefs.SetString("llavePuzzle1guardada","true");
			}
			if(PlayerPrefs.HasKey("llavePuzzle2cogida")){
				PlayerPrefs.SetString("llavePuzzle2guardada","true");
			}
			if(PlayerPrefs.HasKey("llavePuzzle3cogida")){
				PlayerPrefs.SetString("llavePuzzle3guardada","true");
			}
		}
		PlayerPrefs.Save();
	}
	
	public void cargarPartida(){
		if(PlayerPrefs.GetString("recienMuerto") == "true"){
			// Loads the saved scene. That scene's Start clears recienMuerto and calls
			// cargarPartida again, which then places the player.
			Application.LoadLevel(PlayerPrefs.GetInt("loadedLevel"));
		}
		player.rigidbody2D.velocity = new Vector2(0,0);
		player.transform.position = new Vector3(PlayerPrefs.GetFloat("playerx"),PlayerPrefs.GetFloat("playery"),0);
		if(Application.loadedLevel == 3){
			GameObject.Find("GameController").GetComponent<ContadorItem>().nItemsRecogidos = PlayerPrefs.GetInt("nLlaves");
			comprobarLlaves();
		}
		Camera.main.transform.position = player.transform.position;
	}
	
	void comprobarLlaves(){
		// Keys picked up after the last save lose their cogida mark, so Item.Start shows them
		// again.
		if(PlayerPrefs.HasKey("llavePuzzle1cogida") && !PlayerPrefs.HasKey("llavePuzzle1guardada")){
			PlayerPrefs.DeleteKey("llavePuzzle1cogida");
		}
		if(PlayerPrefs.HasKey("llavePuzzle2cogida") && !PlayerPrefs.HasKey("llavePuzzle2guardada")){
			PlayerPrefs.DeleteKey("llavePuzzle2cogida");
		}
		if(PlayerPrefs.HasKey("llavePuzzle3cogida") && !PlayerPrefs.HasKey("llavePuzzle3guardada")){
			PlayerPrefs.DeleteKey("llavePuzzle3cogida");
		}
	}
}
