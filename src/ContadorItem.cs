/*
 * Counts collected items against a total. While mostrarEnPantalla is set, Update shows the GUI
 * object with text such as 2 / 3; otherwise it hides it every frame.
 */
using UnityEngine;

public class ContadorItem : MonoBehaviour {
	public string item;
	public int nItemsTotal;
	public int nItemsRecogidos;
	public bool mostrarEnPantalla;
	public GUIText textoItem;
	public GUITexture texturaItem;
	public GameObject GUI;
	

	// Use this for initialization
	void Start () {
	}
	
	public bool conseguidosTodos(){
		// Uses >= so that pickups past the total still count as complete.
		if(nItemsRecogidos >= nItemsTotal){
			return true;
		}
		else{
			return false;
		}
	}
	
	public void mostrar(){
		mostrarEnPantalla = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(mostrarEnPantalla){
			GUI.SetActive(true);
			textoItem.text = nItemsRecogidos + " / " + nItemsTotal;
		}
		else{
			GUI.SetActive(false);
		}
	}
}
