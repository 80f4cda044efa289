/*
 * A crusher that moves between limSupAplastadora and limInfAplastadora and kills the player on
 * contact only while descending. Update starts aplastar every frame. Each run moves one step down
 * or up at the matching speed and flips bajandoAplastadora at a limit, giving one step per frame.
 */
using UnityEngine;
using System.Collections;

public class PlataformaAplastadora : MonoBehaviour 
{
    public Transform limInfAplastadora;
    public Transform limSupAplastadora;

    public float velocidadBajadaAplastadora;
    public float velocidadSubidaAplastadora;

    public float tiempoPausa;

    /// <summary>
    /// Never changed, so Update starts aplastar on every frame.
    /// </summary>
    private bool aplastando = true;

    public bool bajandoAplastadora = true;

	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {

        if (aplastando)
        {
            StartCoroutine("aplastar");
        }

	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && bajandoAplastadora)
        {
            other.GetComponent<RobotController>().morir();
        }
    }

    /// <summary>
    /// Does all its work before its only yield and then ends, so each start is a single step rather
    /// than a lasting loop.
    /// </summary>
    private IEnumerator aplastar()
    {

        if (bajandoAplastadora)
        {
            // Speeds are units per frame. The last step can pass the limit, and the direction
            // flips on the following frame.
            if (transform.position.y > limInfAplastadora.transform.position.y)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - velocidadBajadaAplastadora, transform.position.z);
            }
            else
            {
                bajandoAplastadora = false;
            }
        }
        else
        {
            if (transform.position.y < limSupAplastadora.transform.position.y)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + velocidadSubidaAplastadora, transform.position.z);
            }
            else
            {
                bajandoAplastadora = true;
            }
        }

        yield return null;

    }
}
