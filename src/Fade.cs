/*
 * Fades the SpriteRenderer on imagen in or out. If activado is set at Start, fade runs forever.
 * Each pass moves alpha by 0.003 per frame, toward 1 when fadeIn is true or toward 0 otherwise. It
 * then waits one second and checks fadeIn again, so other scripts such as AparecerTitulo can
 * change direction between passes.
 */
using UnityEngine;
using System.Collections;

public class Fade : MonoBehaviour {

    public bool activado;

    public bool fadeIn;

    public float tiempo;

    public GameObject imagen;

    private SpriteRenderer sprite;

	// Use this for initialization
	void Start () 
    {
        sprite = imagen.GetComponent<SpriteRenderer>();

        if (activado)
        {
            StartCoroutine("fade");
        }
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public IEnumerator fade()
    {
        while (true)
        {
            if (fadeIn)
            {
                // From alpha 0 this takes 334 frames (1 / 0.003 ≈ 333.3), about 5.6 seconds at 60
                // fps, and alpha ends slightly above 1.
                while (sprite.color.a < 1.0f)
                {
                    Debug.Log(sprite.color.a);
                    sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a + 0.003f);
                    yield return null;
                }
            }
            else
            {
                while (sprite.color.a > 0.0f)
                {
                    sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a - 0.003f);
                    yield return null;
                }
            }

            yield return new WaitForSeconds(1.0f);
        }
    }
}
