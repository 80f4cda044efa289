/*
 * Makes the attached sprite blink. Start launches flash, which loops a one-second fade-in and a
 * one-second fade-out. Each fade changes alpha by 0.012 per frame and is stopped by name when its
 * second ends.
 */
using UnityEngine;
using System.Collections;

public class ImageFlashing : MonoBehaviour {
	
	SpriteRenderer img;
	// Use this for initialization
	void Start () {
		img = GetComponent<SpriteRenderer>();
		StartCoroutine("flash");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public IEnumerator mostrar(){
		while(img.color.a < 1)
		{
			img.color = new Color(img.color.r,img.color.g,img.color.b,img.color.a+0.012f);
			yield return null;
		}
	}
	
	public IEnumerator ocultar(){
		while(img.color.a > 0)
		{
			img.color = new Color(img.color.r,img.color.g,img.color.b,img.color.a-0.012f);
			yield return null;
		}
	}
	
	public IEnumerator flash(){
		while(true){
			StartCoroutine("mostrar");
			yield return new WaitForSeconds(1);
			StopCoroutine("mostrar");
			StartCoroutine("ocultar");
			yield return new WaitForSeconds(1);
			StopCoroutine("ocultar");
		}
	}
}
