/*
 * Shows a two-speaker conversation in an IMGUI window. At Start it copies
 * nFrases[nNivel][nDialogo] lines from Dialogos into Frase entries, alternating the speaker flag
 * starting from the inspector value of hablando. While sePuedeHablar is set by TalkTrigger, each
 * Space press shows the next phrase, sets the title and background by speaker, and freezes the
 * robot. The press after the last phrase hides the window, resets the index and lets the robot
 * move again.
 */
using UnityEngine;
using System.Collections;

public class Dialogo : MonoBehaviour
{
    public GameObject robot;
    private RobotController robotController;

    public bool sePuedeHablar;
    public int nNivel;
    public int nDialogo;

    public string nombreRobot;
    private string nombreActual;

    private string fraseActual;
    /// <summary>
    /// Set to -1 before the first phrase, so the first Space press shows entry 0.
    /// </summary>
    private int indiceFraseActual = -1;
    public bool hablando = false;

    public GameObject GameController;
    private Dialogos dialogos;

    private ArrayList dialogo = new ArrayList();

    class Frase 
    {
        /// <summary>
        /// False selects the fixed speaker name and the yellow background; true selects nombreRobot
        /// and the background named by color.
        /// </summary>
        public bool quienHabla;
        public string frase;

        public Frase(bool quien, string phrase)
        {
            quienHabla = quien;
            frase = phrase;
        }
    }

    public GUIStyle estiloDialogo;
    public GUIStyle estiloTexto;

    public Texture2D fondoAmarillo;
    public Texture2D fondoNaranja;
    public Texture2D fondoMorado;
    public Texture2D fondoVerde;

    public bool show = false;

    private int[] dimensiones = new int[] { 450, 650 };
    /// <summary>
    /// Computed from Screen when the object is created; Update recomputes it each frame so the
    /// window follows changes in resolution.
    /// </summary>
    Vector2 pos = new Vector2(Screen.width / 3, Screen.height / 1.7f);

    Rect ventana;
    Rect cajaTexto;

    public string color;

	/// <summary>
	/// Dialogos also fills its table in Awake, and Start runs after every Awake, so obtenerDialogo
	/// reads filled data.
	/// </summary>
	void Awake () 
    {
        dialogos = GameController.GetComponent<Dialogos>();
    }

	void Start () {

        robotController = robot.GetComponent<RobotController>();
        
        configurarVentana();

        obtenerDialogo();
	
	}

    void configurarVentana()
    {
        ventana = new Rect(pos.x, pos.y, dimensiones[0], dimensiones[1]);
    }

    void funcionDialog(int windowID)
    {
        cajaTexto = GUILayoutUtility.GetRect(new GUIContent(fraseActual), "label");
        cajaTexto.width += estiloTexto.padding.left;
        // Enlarges the rect from GetRect by the style padding so the padded text fits inside the
        // label.
        cajaTexto.height += estiloTexto.padding.top * 2 + estiloTexto.padding.bottom + 10;

        GUI.Label(cajaTexto, fraseActual, estiloTexto);  
    }

    void obtenerDialogo()
    {
        for (int i = 0; i < dialogos.nFrases[nNivel][nDialogo]; i++)
        {
            string nuevaFrase = dialogos.dialogos[nNivel, nDialogo, i];

            dialogo.Add(new Frase(hablando, nuevaFrase));

            // Starting from hablando = false, entries 0, 2 and 4 get false and entries 1, 3 and 5
            // get true.
            hablando = (hablando) ? false : true;
        }

        // Needs at least one phrase; with a count of zero dialogo stays empty and this index
        // throws.
        Frase frase = (Frase)dialogo[0];
        hablando = frase.quienHabla;
    }


    void OnGUI()
    {
        if (show)
        {
            ventana = GUI.Window(0, ventana, funcionDialog, nombreActual, estiloDialogo);
        }
    }

    void OnMouseDown()
    {
        
    }

    void Update()
    {
        pos = new Vector2(Screen.width / 3, Screen.height / 1.7f);
        ventana.position = pos;

        if (show)
        {
            // Zeroes the robot's velocity every frame while the window is shown, in addition to
            // setting puedeMoverse to false.
            robotController.rigidbody2D.velocity = new Vector2(0, 0);
        }

        if (Input.GetKeyDown(KeyCode.Space) && sePuedeHablar)
        {
            ventana.position = Camera.main.WorldToScreenPoint(pos);

            show = true;

            indiceFraseActual++;

            // With 2 phrases, presses 1 and 2 show entries 0 and 1, and press 3 reaches index 2
            // and closes the window.
            if (indiceFraseActual >= dialogos.nFrases[nNivel][nDialogo])
            {
                sePuedeHablar = false;
                show = false;
                indiceFraseActual = -1;
                robotController.puedeMoverse = true;
            }
            else
            {
                Frase frase = (Frase)dialogo[indiceFraseActual];

                fraseActual = frase.frase;
                hablando = frase.quienHabla;

                if (!hablando)
                {
                    nombreActual = "8-Track";
                    // Writes the background into the shared estiloTexto, which funcionDialog uses
                    // when drawing the label.
                    estiloTexto.normal.background = fondoAmarillo;
                }
                else
                {
                    nombreActual = nombreRobot;
                    // A color other than these three keeps whatever background was set before.
                    if (color == "naranja")
                    {
                        estiloTexto.normal.background = fondoNaranja;
                    }
                    if (color == "verde")
                    {
                        estiloTexto.normal.background = fondoVerde;
                    }
                    if (color == "morado")
                    {
                        estiloTexto.normal.background = fondoMorado;
                    }
                }

                robotController.puedeMoverse = false;
            }
        }
    }
}
