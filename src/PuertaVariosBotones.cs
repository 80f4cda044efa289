/*
 * Each frame, slides the door toward limitesPuerta[1] when all buttons report activado, and back
 * toward limitesPuerta[0] otherwise.
 */
using UnityEngine;

public class PuertaVariosBotones : MonoBehaviour {

	public GameObject[] botones;
	public bool[] botonesActivados;
	public bool activada;
	private int nBotones;
	public float VEL_PUERTA;
	public Transform[] limitesPuerta;


	// Use this for initialization
	void Start () {
		// botonesActivados must hold at least this many entries, since it is indexed up to this
		// count.
		nBotones = botones.Length;
	}
	
	// Update is called once per frame
	void Update () {
		comprobarBotones();
		if (activada)
		{
			transform.position = Vector2.Lerp(transform.position, limitesPuerta[1].position, Time.deltaTime * VEL_PUERTA);
		}
		else
		{
			transform.position = Vector2.Lerp(transform.position, limitesPuerta[0].position, Time.deltaTime * VEL_PUERTA);
			
		}
	}


	void comprobarBotones()
	{	
		for (int i = 0; i < nBotones; i++) {	
			botonesActivados[i] = botones[i].GetComponent<BotonSimpleTrigger>().activado;
		}
			// Assumes open, then any single inactive button closes it; with no buttons the door
			// stays open.
			activada=true;
			for(int i=0;i<nBotones;i++){
				if(!botonesActivados[i]){
					activada=false;
				}
			}
		
	}
}
