/*
 * The electronic door's panel. BotonPanel adds each colour clicked; once as many as clave holds
 * are in, the right code opens the door through PuertaManual and a wrong one starts over.
 */
using UnityEngine;
using System.Collections;

public class PuzzlePanelElectronico : MonoBehaviour {

    public string[] clave;
    public GameObject puerta;

    private ArrayList colores = new ArrayList();

    public void addColor(string color)
    {
        colores.Add(color);

        if (colores.Count == clave.Length)
        {
            if (claveCorrecta())
            {
                // Started on the door: this panel is hidden by abrir_contador, which would stop it here.
                PuertaManual puertaManual = puerta.GetComponent<PuertaManual>();
                puertaManual.StartCoroutine(puertaManual.abrir_contador());
            }
            else
            {
                colores.Clear();
            }
        }
    }

    bool claveCorrecta()
    {
        for (int i = 0; i < clave.Length; i++)
        {
            if ((string)colores[i] != clave[i])
            {
                return false;
            }
        }
        return true;
    }
}
