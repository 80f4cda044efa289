/*
 * Sets a fullscreen 960 by 600 resolution when its scene starts.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Screen.SetResolution(960, 600, true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
