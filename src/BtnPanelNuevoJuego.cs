/*
 * Handles the buttons of the new-game confirmation panel. Yes wipes every saved-progress key and
 * loads scene 1, and any other button name just hides panelGuardar.
 */
using UnityEngine;

public class BtnPanelNuevoJuego : MonoBehaviour {
	public GameObject panelGuardar;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		if(this.name.Contains("Yes")){
			// With partidaGuardada removed, PartidaGuardada.Start in the loaded scene finds no
			// save, so the run begins from the player's placed position.
			PlayerPrefs.DeleteKey("llavePuzzle1cogida");
			PlayerPrefs.DeleteKey("llavePuzzle2cogida");
			PlayerPrefs.DeleteKey("llavePuzzle3cogida");
			PlayerPrefs.DeleteKey("llavePuzzle1guardada");
			PlayerPrefs.DeleteKey("llavePuzzle2guardada");
			PlayerPrefs.DeleteKey("llavePuzzle3guardada");
			PlayerPrefs.DeleteKey("nLlaves");
			PlayerPrefs.DeleteKey("partidaGuardada");
			PlayerPrefs.DeleteKey("loadedLevel");
			PlayerPrefs.DeleteKey("playerx");
			PlayerPrefs.DeleteKey("playery");
			PlayerPrefs.DeleteKey("recienMuerto");
			Application.LoadLevel(1);
		}
		else{
			panelGuardar.gameObject.SetActive(false);
		}
	}
}
