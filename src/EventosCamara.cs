/*
 * Plays a scripted camera sequence built in code. obtenerSecuencias fills eventos for sequence 0.
 * secuenciar applies the first event at once, then blends each later event from the camera's
 * current pose over tiempoDesdeAnterior seconds and holds it for tiempo seconds. Fields left at
 * their sentinel values (FOV -1, position or Euler -99,-99,-99) are not changed by that event.
 */
using UnityEngine;
using System.Collections;

public class EventosCamara : MonoBehaviour {
	public EventoCamara[] eventos;
	public int secuencia;
	

	// Use this for initialization
	void Start () {
		obtenerSecuencias();
		StartCoroutine("secuenciar");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator secuenciar(){
		int nEventos = eventos.Length;
		for(int i=0; i<nEventos;i++){
			EventoCamara evnt = eventos[i];
			float j = 0;
			// rate makes j reach 1 after tiempoDesdeAnterior seconds; for example, 20 gives 0.05
			// per second. Event 0 holds 0 here but never uses rate.
			float rate = 1/evnt.tiempoDesdeAnterior;
			if(i > 0){
				Vector3 posCamara = Camera.main.transform.position;
				Quaternion rotCamara = Camera.main.transform.rotation;
				while(j < 1){
					j += Time.deltaTime * rate;
					// FOV blends from the previous event's FOV, not the camera's current value.
					// Position and rotation blend from the pose captured above.
					if(evnt.FOV != -1) Camera.main.fieldOfView = Mathf.Lerp(eventos[i-1].FOV,evnt.FOV,j);
					if(evnt.posicion != new Vector3(-99,-99,-99)) Camera.main.transform.position = Vector3.Lerp(posCamara,evnt.posicion,j);
					if(evnt.rotacion != Quaternion.Euler(-99,-99,-99)) Camera.main.transform.rotation = Quaternion.Lerp(rotCamara,evnt.rotacion,j);
					yield return false;
				}
				yield return new WaitForSeconds(evnt.tiempo);
			}
			else{
				// The first event's position and rotation are applied without the sentinel check,
				// so that event needs both set.
				if(evnt.FOV != -1) Camera.main.fieldOfView = evnt.FOV;
				Camera.main.transform.position = evnt.posicion;
				Camera.main.transform.rotation = evnt.rotacion;
			}
		}
	}
	
	void obtenerSecuencias(){
		if(secuencia == 0){
			eventos = new EventoCamara[8];
			//EventosCamara
			EventoCamara eventoCam1 = new EventoCamara();
			eventoCam1.FOV = 10;
			eventoCam1.posicion = new Vector3(0.67f,-1.54f,-5);
			eventoCam1.rotacion = Quaternion.Euler(0,0,0);
			eventoCam1.tiempo = 0.5f;
			eventoCam1.tiempoDesdeAnterior = 0;
			eventos[0] = eventoCam1;
			
			EventoCamara eventoCam2 = new EventoCamara();
			eventoCam2.FOV = 50;
			eventoCam2.tiempo = 1;
			eventoCam2.tiempoDesdeAnterior = 20;
			eventos[1] = eventoCam2;
			
			EventoCamara eventoCam3 = new EventoCamara();
			eventoCam3.FOV = 50;
			eventoCam3.rotacion = Quaternion.Euler(0,0,-10);
			eventoCam3.tiempo = 0.3f;
			eventoCam3.tiempoDesdeAnterior = 2;
			eventos[2] = eventoCam3;
			
			EventoCamara eventoCam4 = new EventoCamara();
			eventoCam4.FOV = 50;
			eventoCam4.rotacion = Quaternion.Euler(0,0,10);
			eventoCam4.tiempo = 0.3f;
			eventoCam4.tiempoDesdeAnterior = 2;
			eventos[3] = eventoCam4;
			
			EventoCamara eventoCam5 = new EventoCamara();
			eventoCam5.FOV = 50;
			eventoCam5.rotacion = Quaternion.Euler(0,0,0);
			eventoCam5.tiempo = 3;
			eventoCam5.tiempoDesdeAnterior = 1;
			eventos[6] = eventoCam5;
			
			EventoCamara eventoCam6 = new EventoCamara();
			eventoCam6.FOV = 50;
			eventoCam6.posicion = new Vector3(-35f,-1.54f,-5);
			eventoCam6.tiempo = 3;
			eventoCam6.tiempoDesdeAnterior = 15;
			eventos[7] = eventoCam6;
			
			
			
			
			// eventoCam3 and eventoCam4 are the same objects already stored at slots 2 and 3, so
			// these lines change those entries to 0.8 seconds as well. Slots 4 and 5 then repeat
			// the two tilts.
			eventoCam3.tiempoDesdeAnterior = 0.8f;
			eventoCam4.tiempoDesdeAnterior = 0.8f;
			
			eventos[4] = eventoCam3;
			eventos[5] = eventoCam4;
			
		}
	}
	
	public class EventoCamara {
		public float tiempoDesdeAnterior;
		public float tiempo;
		public Vector3 posicion = new Vector3(-99,-99,-99);
		public Quaternion rotacion = Quaternion.Euler(-99,-99,-99);
		public float FOV = -1;
	}
}
