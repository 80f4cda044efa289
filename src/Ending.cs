/*
 * Plays the ending text sequence. After one second, texts 0 to 2 fade in three seconds apart.
 * After a further second they fade out one second apart, and two seconds later text 3 fades in.
 */
using UnityEngine;
using System.Collections;

public class Ending : MonoBehaviour {
	
	public GUIText[] textos;

	// Use this for initialization
	void Start () {
		StartCoroutine("mostrarTextos");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// textos must hold at least four entries. Text 3 starts fading in 16 seconds after Start (1 +
	/// 9 + 1 + 3 + 2).
	/// </summary>
	IEnumerator mostrarTextos(){
		yield return new WaitForSeconds(1);
		for(int i=0; i<3; i++){
			StartCoroutine(animarTexto(textos[i],true));
			yield return new WaitForSeconds(3);
		}
		yield return new WaitForSeconds(1);
		for(int i=0; i<3; i++){
			StartCoroutine(animarTexto(textos[i],false));
			yield return new WaitForSeconds(1);
		}
		
		yield return new WaitForSeconds(2);
		StartCoroutine(animarTexto(textos[3],true));
	}
	
	IEnumerator animarTexto(GUIText t, bool fadeIn){
		if(fadeIn){
			while(t.color.a < 1){
				t.color = new Color(t.color.r,t.color.g,t.color.b,t.color.a+0.01f);
				yield return null;
			}
		}
		else{
			while(t.color.a > 0){
				t.color = new Color(t.color.r,t.color.g,t.color.b,t.color.a-0.01f);
				yield return null;
			}
		}
	}
}
