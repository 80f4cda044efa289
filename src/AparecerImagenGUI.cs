/*
 * Fades the attached GUITexture's alpha up or down by 0.01 per frame, so a full fade takes 100
 * frames. flash loops the two fades forever and gives each two seconds. Nothing here starts flash,
 * so a caller must start it after Start has cached text.
 */
using UnityEngine;
using System.Collections;

public class AparecerImagenGUI : MonoBehaviour {
	
	GUITexture text;
	// Use this for initialization
	void Start () {
		text = this.GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public IEnumerator mostrar(){
		while(text.color.a < 1)
		{
			text.color = new Color(text.color.r,text.color.g,text.color.b,text.color.a+0.01f);
			yield return null;
		}
	}
	
	public IEnumerator ocultar(){
		while(text.color.a > 0)
		{
			text.color = new Color(text.color.r,text.color.g,text.color.b,text.color.a-0.01f);
			yield return null;
		}
	}
	
	/// <summary>
	/// mostrar and ocultar are started by name so that StopCoroutine with the same name can cut off
	/// a fade that has not finished.
	/// </summary>
	public IEnumerator flash(){
		while(true){
			StartCoroutine("mostrar");
			yield return new WaitForSeconds(2);
			StopCoroutine("mostrar");
			StartCoroutine("ocultar");
			yield return new WaitForSeconds(2);
			StopCoroutine("ocultar");
		}
	}
}
