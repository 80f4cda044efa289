/*
 * Spawns copies of objeto at posicion on a repeating timer while generarDrops runs. activar and
 * desactivar start and stop the loop by name. The activado flag records the state so
 * TriggerGeneradorDrops can avoid starting a second loop.
 */
using UnityEngine;
using System.Collections;

public class GeneradorDrops : MonoBehaviour {

    public bool activado;

    public GameObject objeto;

    public Transform posicion;

    public bool aleatorio;
    public int minIntervalo;
    public int maxIntervalo;

    // Use this for initialization
    void Start () {
       

        if (activado)
        {
            activar();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void activar()
    {
        StartCoroutine("generarDrops");
    }

    public void desactivar()
    {
        StopCoroutine("generarDrops");
        activado = false;
    }

    private IEnumerator generarDrops()
    {
        activado = true;
        while(true)
        {
            if (!aleatorio)
            {
                // A fixed interval uses maxIntervalo, and minIntervalo is ignored.
                yield return new WaitForSeconds(maxIntervalo);
            }
            else
            {
                // The int overload of Random.Range excludes the maximum, so with 1 and 4 the wait
                // is 1, 2 or 3 seconds.
                yield return new WaitForSeconds(Random.Range(minIntervalo, maxIntervalo));
            }

           
                Instantiate(objeto, posicion.position, Quaternion.identity);

        }

    }

}
