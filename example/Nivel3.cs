// Level 3 built in code as the editor's scene holds it (there are no scene files here): the
// objects, their components and the fields the inspector sets. Engine.RegisterLevel(3, Nivel3.Construir).
using System.Collections.Generic;
using UnityEngine;

public static class Nivel3
{
    /// <summary>
    /// Holds every object that Objeto makes during one Construir. Engine.Prefab objects bypass
    /// Objeto, so they are never listed here and never switched on at the end.
    /// </summary>
    static readonly List<GameObject> escena = new();

    public static void Construir()
    {
        // All three start at x 0. Only the robot is tagged Player.
        var (gameController, robot, gui) = (Objeto("GameController", 0), Objeto("Robot", 0, "Player"), Objeto("GUI", 0));
        var sonidos = Objeto("Sonidos", 0).AddComponent<AudioSource>();
        robot.AddComponent<Rigidbody2D>();
        robot.AddComponent<BoxCollider2D>();
        // RobotController.morir reaches PartidaGuardada through this field, and that component is
        // added to the same object just below.
        robot.AddComponent<RobotController>().gameController = gameController;

        gameController.AddComponent<PartidaGuardada>().player = robot;
        gameController.AddComponent<Dialogos>();
        var musica = gameController.AddComponent<AudioSource>();
        musica.clip = new AudioClip { name = "Xiurg Comms" };
        musica.Play();
        var contador = gameController.AddComponent<ContadorItem>();
        (contador.item, contador.nItemsTotal, contador.mostrarEnPantalla, contador.GUI) = ("llave", 3, true, gui);
        (contador.textoItem, contador.texturaItem) = (gui.AddComponent<GUIText>(), gui.AddComponent<GUITexture>());

        var camara = Objeto("Main Camera", 0, "MainCamera");
        // The camera sits at z -10 because WorldToScreenPoint divides by depth. For an object at z
        // 0, d.z is 10, so pixelsPerUnit is 480 / (2 · 10 · tan 30°), about 41.6. A camera at z 0
        // would divide by zero.
        camara.transform.position = new Vector3(0, 0, -10);
        camara.AddComponent<Camera>();
        var seguir = camara.AddComponent<Camera2DFollow>();
        (seguir.target, seguir.camLimitLeft, seguir.camLimitRight) = (robot.transform, Objeto("camLimitLeft", -10).transform, Objeto("camLimitRight", 100).transform);

        // A prefab is outside the scene, so its scripts get no calls. Instantiate copies its
        // public fields, so every clone keeps espera 1.
        var txtGuardado = Engine.Prefab("txtGuardado");
        txtGuardado.AddComponent<GUIText>().text = "Saved";
        txtGuardado.AddComponent<DestructorAutomatico>().espera = 1;
        // Program fires the contact once the robot is within 0.5 of x 5. Walking at velocidad 5
        // moves it 0.1 per 0.02 s frame.
        var savePoint = Trigger("SavePoint", 5).AddComponent<SavePoint>();
        (savePoint.gameController, savePoint.txtGuardado, savePoint.puedeGuardarse, savePoint.esperaEntreGuardados) = (gameController, txtGuardado, true, 30);

        var habla = Trigger("RobotHabla", 10);
        habla.AddComponent<TalkTrigger>();
        var dialogo = habla.AddComponent<Dialogo>();
        (dialogo.robot, dialogo.GameController, dialogo.nNivel, dialogo.nDialogo, dialogo.nombreRobot, dialogo.color) = (robot, gameController, 0, 4, "Robot", "verde");
        (dialogo.estiloDialogo, dialogo.estiloTexto, dialogo.fondoAmarillo, dialogo.fondoVerde) = (new GUIStyle(), new GUIStyle(), new Texture2D(), new Texture2D());

        // A single particle prefab is shared by all three keys.
        var particulas = Engine.Prefab("particulas").AddComponent<ParticleSystem>();
        for (int i = 1; i <= 3; i++)
        {
            // The keys sit at x 15, 20 and 25, which matches nItemsTotal 3 on the counter.
            var llave = Trigger("llavePuzzle" + i, 10 + 5 * i).AddComponent<Item>();
            (llave.gameController, llave.sonidos, llave.sonidoPick, llave.particulas) = (gameController, sonidos.gameObject, new AudioClip { name = "pick" }, particulas);
        }

        var explosion = Engine.Prefab("explosion");
        explosion.AddComponent<Renderer>();
        // The bomb lies at x -5, left of the start, so it is only reached by walking back.
        Trigger("Bomba", -5).AddComponent<Bomba>().explosion = explosion.AddComponent<ParticleEmitter>();

        var abrir = Trigger("PuertaFinal", 30).AddComponent<AbrirPuertaFinal>();
        (abrir.puerta, abrir.gameController) = (abrir.gameObject, gameController);

        // The scene is loaded: every object wakes up at once.
        escena.ForEach(objeto => objeto.SetActive(true));
        // Emptied so that a later build, such as the reload after a death, activates only its own
        // objects.
        escena.Clear();
    }

    // An object of the scene at x, built inactive so that its scripts wake only once their fields are set.
    static GameObject Objeto(string nombre, float x, string tag = "Untagged")
    {
        var objeto = new GameObject(nombre) { tag = tag };
        // The public constructor registers the object as active. Switching it off before any
        // component is added keeps AddComponent's Refresh from calling Awake early.
        objeto.SetActive(false);
        objeto.transform.position = new Vector3(x, 0, 0);
        escena.Add(objeto);
        return objeto;
    }

    // An object with a trigger collider: Program delivers the robot's contacts with it.
    static GameObject Trigger(string nombre, float x)
    {
        var objeto = Objeto(nombre, x);
        objeto.AddComponent<BoxCollider2D>();
        return objeto;
    }
}
