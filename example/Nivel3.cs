// Level 3 built in code as the editor's scene holds it (there are no scene files here): the
// objects, their components and the fields the inspector sets. Engine.RegisterLevel(3, Nivel3.Construir).
using UnityEngine;

public static class Nivel3
{
    public static void Construir()
    {
        var gameController = Objeto("GameController", 0, 0);
        var robot = Objeto("Robot", 0, 0, "Player");
        var gui = Objeto("GUI", 0, 0);
        var sonidos = Objeto("Sonidos", 0, 0).AddComponent<AudioSource>();

        robot.AddComponent<Rigidbody2D>();
        robot.AddComponent<BoxCollider2D>();
        robot.AddComponent<RobotController>().gameController = gameController;

        gameController.AddComponent<PartidaGuardada>().player = robot;
        gameController.AddComponent<Dialogos>();
        var musica = gameController.AddComponent<AudioSource>();
        musica.clip = new AudioClip { name = "Xiurg Comms" };
        musica.Play();
        var contador = gameController.AddComponent<ContadorItem>();
        contador.item = "llave";
        contador.nItemsTotal = 3;
        contador.mostrarEnPantalla = true;
        contador.GUI = gui;
        contador.textoItem = gui.AddComponent<GUIText>();
        contador.texturaItem = gui.AddComponent<GUITexture>();

        var camara = Objeto("Main Camera", 0, 0, "MainCamera");
        camara.transform.position = new Vector3(0, 0, -10);
        camara.AddComponent<Camera>();
        var seguir = camara.AddComponent<Camera2DFollow>();
        seguir.target = robot.transform;
        seguir.camLimitLeft = Objeto("camLimitLeft", -10, 0).transform;
        seguir.camLimitRight = Objeto("camLimitRight", 100, 0).transform;

        var txtGuardado = Engine.Prefab("txtGuardado");
        txtGuardado.AddComponent<GUIText>().text = "Saved";
        txtGuardado.AddComponent<DestructorAutomatico>().espera = 1;
        var savePoint = Trigger("SavePoint", 5).AddComponent<SavePoint>();
        savePoint.gameController = gameController;
        savePoint.txtGuardado = txtGuardado;
        savePoint.puedeGuardarse = true;
        savePoint.esperaEntreGuardados = 30;

        var habla = Trigger("RobotHabla", 10);
        habla.AddComponent<TalkTrigger>();
        var dialogo = habla.AddComponent<Dialogo>();
        dialogo.robot = robot;
        dialogo.GameController = gameController;
        dialogo.nNivel = 0;
        dialogo.nDialogo = 4;
        dialogo.nombreRobot = "Robot";
        dialogo.color = "verde";
        dialogo.estiloDialogo = new GUIStyle();
        dialogo.estiloTexto = new GUIStyle();
        dialogo.fondoAmarillo = new Texture2D { name = "amarillo" };
        dialogo.fondoVerde = new Texture2D { name = "verde" };

        var particulas = Engine.Prefab("particulas").AddComponent<ParticleSystem>();
        for (int i = 1; i <= 3; i++)
        {
            var llave = Trigger("llavePuzzle" + i, 10 + 5 * i).AddComponent<Item>();
            llave.gameController = gameController;
            llave.sonidos = sonidos.gameObject;
            llave.sonidoPick = new AudioClip { name = "pick" };
            llave.particulas = particulas;
        }

        var explosion = Engine.Prefab("explosion");
        explosion.AddComponent<Renderer>();
        Trigger("Bomba", -5).AddComponent<Bomba>().explosion = explosion.AddComponent<ParticleEmitter>();

        var puerta = Trigger("PuertaFinal", 30);
        var abrir = puerta.AddComponent<AbrirPuertaFinal>();
        abrir.puerta = puerta;
        abrir.gameController = gameController;

        // The scene is loaded: every object wakes up at once.
        escena.ForEach(objeto => objeto.SetActive(true));
        escena.Clear();
    }

    static readonly System.Collections.Generic.List<GameObject> escena = new();

    // An object of the scene, built inactive so that its scripts wake only once their fields are set.
    static GameObject Objeto(string nombre, float x, float y, string tag = "Untagged")
    {
        var objeto = new GameObject(nombre) { tag = tag };
        objeto.SetActive(false);
        objeto.transform.position = new Vector3(x, y, 0);
        escena.Add(objeto);
        return objeto;
    }

    // An object with a trigger collider: Program delivers the robot's contacts with it.
    static GameObject Trigger(string nombre, float x)
    {
        var objeto = Objeto(nombre, x, 0);
        objeto.AddComponent<BoxCollider2D>();
        return objeto;
    }
}
