/*
 * Drives the buttons of the settings panel. The same script sits on each button and picks its
 * behaviour from a substring of the object's name: Reload, Menu, Cerrar or Music. Hover and exit
 * swap the GUITexture between normal and hover art. A click reloads the saved game, loads scene 0,
 * tells IconConfig to slide the panel shut, or toggles the AudioSource on game.
 */
using UnityEngine;

public class BtnConfig : MonoBehaviour {
	public GameObject game;
	public GameObject iconConfig;
	public Texture2D btnReloadNormal;
	public Texture2D btnReloadHover;
	public Texture2D btnMusicStopNormal;
	public Texture2D btnMusicStopHover;
	public Texture2D btnMusicPlayNormal;
	public Texture2D btnMusicPlayHover;
	public Texture2D btnMenuNormal;
	public Texture2D btnMenuHover;
	public Texture2D btnCerrarNormal;
	public Texture2D btnCerrarHover;
	
	GUITexture gText;
	// Use this for initialization
	void Start () {
		gText = GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter(){
		if(this.name.Contains("Reload")){
			gText.texture = btnReloadHover;
		}
		if(this.name.Contains("Menu")){
			gText.texture = btnMenuHover;
		}
		if(this.name.Contains("Cerrar")){
			gText.texture = btnCerrarHover;
		}
		if(this.name.Contains("Music")){
			// The Music button shows the action a click would take: the stop art while music
			// plays, the play art while it is silent.
			if(game.GetComponent<AudioSource>().isPlaying){
				gText.texture = btnMusicStopHover;
				Debug.Log("stop hover");
			}
			else{
				gText.texture = btnMusicPlayHover;
			}
		}
	}
	
	void OnMouseExit(){
		if(this.name.Contains("Reload")){
			gText.texture = btnReloadNormal;
		}
		if(this.name.Contains("Menu")){
			gText.texture = btnMenuNormal;
		}
		if(this.name.Contains("Cerrar")){
			gText.texture = btnCerrarNormal;
		}
		if(this.name.Contains("Music")){
			if(game.GetComponent<AudioSource>().isPlaying){
				gText.texture = btnMusicStopNormal;
			}
			else{
				gText.texture = btnMusicPlayNormal;
			}
		}
	}
	
	void OnMouseDown(){
		if(this.name.Contains("Reload")){
			// Setting this flag first makes cargarPartida load the saved scene instead of only
			// moving the player in place.
			PlayerPrefs.SetString("recienMuerto", "true");
			game.GetComponent<PartidaGuardada>().cargarPartida();
		}
		if(this.name.Contains("Menu")){
			Application.LoadLevel(0);
		}
		if(this.name.Contains("Cerrar")){
			iconConfig.GetComponent<IconConfig>().abriendo = false;
		}
		if(this.name.Contains("Music")){
			if(game.GetComponent<AudioSource>().isPlaying){
				game.GetComponent<AudioSource>().Stop();
				gText.texture = btnMusicPlayHover;
			}
			else{
				game.GetComponent<AudioSource>().Play();
				gText.texture = btnMusicStopHover;
			}
		}
	}
}
