/*
 * Slides the settings panel. Hovering the icon sets abriendo, and Update eases the panel toward
 * the open or closed position every frame. BtnConfig's Cerrar button clears abriendo to close it.
 */
using UnityEngine;

public class IconConfig : MonoBehaviour {
	public Vector3 posicionPanelAbierto;
	public Vector3 posicionPanelCerrado;
	public bool panelAbierto = false;
	public bool abriendo = false;
	public GameObject panel;
	public float velocidadPanel;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(abriendo){
			// Each frame covers velocidadPanel*deltaTime of the remaining gap, for example 5 ×
			// 0.02 = 10%, so the panel slows as it arrives.
			panel.transform.position = Vector3.Lerp(panel.transform.position, posicionPanelAbierto,velocidadPanel*Time.deltaTime);
		}
		else{
			panelAbierto = false;
			panel.transform.position = Vector3.Lerp(panel.transform.position, posicionPanelCerrado,velocidadPanel*Time.deltaTime);
		}
	}
	
	void OnMouseEnter(){
		if(!panelAbierto){
			abriendo = true;
			panelAbierto = true;
		}
	}
}
