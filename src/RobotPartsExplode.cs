using UnityEngine;

public class RobotPartsExplode : MonoBehaviour 
{
    public Rigidbody2D[] partes;

    public int fuerzaMax;


	// Use this for initialization
	void Start () 
    {
	    explotar();
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    void explotar()
    {
        foreach (Rigidbody2D parte in partes)
        {
            parte.rigidbody2D.AddForce(new Vector2(Random.Range(-fuerzaMax, fuerzaMax), Random.Range(-fuerzaMax, fuerzaMax)));
        }
    }

}
