/*
 * When the Player enters the trigger, blends the main camera's field of view from its current
 * value to FOV over 0.8 seconds.
 */
using UnityEngine;
using System.Collections;

public class TriggerFOVCamara : MonoBehaviour {
	public float FOV;
	public float FOVanterior;
	private float time = 0.8f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator changeFov(){
		float i = 0;
		// A rate of 1.25 per second makes i reach 1 after 0.8 seconds.
		float rate = 1/time;
		while(i < 1){
			i += Time.deltaTime * rate;
			Camera.main.fieldOfView = Mathf.Lerp(FOVanterior,FOV,i);
			yield return false;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			FOVanterior = Camera.main.fieldOfView;
			StartCoroutine(changeFov());
		}
	}
}
