/*
 * Lets the Dialogo on the same GameObject respond to Space only while the player is inside this
 * trigger, by setting sePuedeHablar on entry and clearing it on exit.
 */
using UnityEngine;

public class TalkTrigger : MonoBehaviour 
{

    private Dialogo dialogo;

	// Use this for initialization
	void Start () 
    {
	    dialogo = GetComponent<Dialogo>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Player")
        {
            dialogo.sePuedeHablar = true;
        }
    }

    void OnTriggerExit2D (Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Leaving during a conversation stops further presses from advancing it, but the
            // window stays shown.
            dialogo.sePuedeHablar = false;
        }
    }
}
