using UnityEngine;

public class ReproductorSonido : MonoBehaviour {

    private AudioSource source;

    public AudioClip gota;

	// Use this for initialization
	void Start () {

        source = GetComponent<AudioSource>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void reproducir(string sonido)
    {
        if (sonido == "gota")
        {
            source.PlayOneShot(gota);
        }
    }
}
