/*
 * A pressure plate that holds a door open while a player or box stays in its trigger. Each physics
 * step, FixedUpdate moves target according to tipo. For "giratoria" it rotates target's
 * Rigidbody2D toward 90 degrees, or back toward 0. For "vertical" it lerps target's position
 * toward limiteSup, or back toward limiteInf.
 */
using UnityEngine;

public class BotonSuelo : MonoBehaviour {

    public GameObject target;

    public Transform limiteInf;
    public Transform limiteSup;

    public string tipo;

    private bool abriendoPuerta;

    /// <summary>
    /// For the rotating door these are degrees per second; for the vertical door they are lerp
    /// factors per second.
    /// </summary>
    public int velocidadPuertaOpen;
    public int velocidadPuertaClose;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
        if (tipo == "giratoria")
        {
            // The limit is checked before the step, so the rotation can end past 90 or below 0 by
            // up to one step.
            if (abriendoPuerta && target.rigidbody2D.rotation < 90f)
            {
                target.rigidbody2D.MoveRotation(target.rigidbody2D.rotation + velocidadPuertaOpen * Time.deltaTime);
            }
            else if (!abriendoPuerta && target.rigidbody2D.rotation > 0f)
            {
                target.rigidbody2D.MoveRotation(target.rigidbody2D.rotation - velocidadPuertaClose * Time.deltaTime);
            }
        }

        if (tipo == "vertical")
        {
            if (abriendoPuerta)
            {
                // Each step covers velocidad × deltaTime of the remaining gap, for example 2 ×
                // 0.02 = 4% per physics step.
                target.transform.position = Vector3.Lerp(target.transform.position, limiteSup.position, velocidadPuertaOpen*Time.deltaTime);
            }
            else
            {
                target.transform.position = Vector3.Lerp(target.transform.position,limiteInf.position, velocidadPuertaClose * Time.deltaTime);
            }                
        }
	}

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Caja" || other.tag == "Player")
        {
            abriendoPuerta = true;
        }
    }

    /// <summary>
    /// Any one qualifying object leaving clears the flag, even if another is still on the plate;
    /// OnTriggerStay2D sets it again on the next step while one remains.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Caja" || other.tag == "Player")
        {
            abriendoPuerta = false;
        }
    }
}
