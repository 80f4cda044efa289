// The last part, talking to a robot, looking at an object.
using UnityEngine;
using Xunit;

public class NivelTests : Escena
{
    /// <summary>
    /// A counter whose AudioSource is already playing a clip with the given name; the test compares
    /// clip names, not clip objects.
    /// </summary>
    static ContadorItem Contador(string cancion)
    {
        var contador = Nuevo<AudioSource>().gameObject.AddComponent<ContadorItem>();
        (contador.GUI, contador.textoItem) = (new GameObject(), Nuevo<GUIText>());
        contador.GetComponent<AudioSource>().clip = new AudioClip { name = cancion };
        contador.GetComponent<AudioSource>().Play();
        return contador;
    }

    [Fact]
    public void TheLastPartShowsTheCounterAndChangesTheMusicUnlessXiurgCommsPlays()
    {
        var cancion = new AudioClip { name = "ultima" };
        var contadores = new[] { Contador("nivel"), Contador("Xiurg Comms") };
        // Runs once with ordinary music and once with "Xiurg Comms" playing.
        foreach (var contador in contadores)
        {
            var ultimaParte = Nuevo<ComprobacionUltimaParte>();
            (ultimaParte.gameController, ultimaParte.cancion) = (contador.gameObject, cancion);
            Tocar(ultimaParte, Robot());
            Engine.Step();
            // The check-point object is expected gone one frame after the robot's contact.
            Assert.True(ultimaParte == null);
            Assert.True(contador.mostrarEnPantalla && contador.GUI.activeSelf && contador.GetComponent<AudioSource>().isPlaying);
        }
        // The ordinary music is swapped for "ultima", while "Xiurg Comms" is left as it was.
        Assert.Equal((cancion.name, "Xiurg Comms"), (contadores[0].GetComponent<AudioSource>().clip.name, contadores[1].GetComponent<AudioSource>().clip.name));
    }

    [Fact]
    public void SpaceInRangeShowsEachLineWithItsSpeakerAndColourThenFreesTheRobot()
    {
        var robot = Robot();
        Nuevo<Camera>(tag: "MainCamera");
        var gameController = Nuevo<Dialogos>().gameObject;
        var habla = new GameObject("robot");
        // The object is held inactive until every field is set, then switched on and given a
        // frame.
        habla.SetActive(false);
        habla.AddComponent<TalkTrigger>();
        var dialogo = habla.AddComponent<Dialogo>();
        (dialogo.robot, dialogo.GameController, dialogo.nNivel, dialogo.nDialogo, dialogo.nombreRobot, dialogo.color) = (robot.gameObject, gameController, 0, 0, "Eddie", "morado");
        (dialogo.estiloDialogo, dialogo.estiloTexto, dialogo.fondoAmarillo, dialogo.fondoMorado) = (new GUIStyle(), new GUIStyle(), new Texture2D(), new Texture2D());
        habla.SetActive(true);
        Engine.Step();

        // Space before any contact opens no window.
        Engine.PressKey(KeyCode.Space);
        Engine.Step();
        Assert.Empty(Engine.Windows);
        Tocar(habla.GetComponent<TalkTrigger>(), robot);
        var vistas = new System.Collections.Generic.List<(string, string, Texture2D)>();
        // Three presses: the first two show a line each with the robot held still, and the third
        // closes the dialogue, so only two views are recorded.
        for (int i = 0; i < 3; i++)
        {
            Engine.PressKey(KeyCode.Space);
            Engine.Step();
            if (i < 2) Assert.False(robot.puedeMoverse);
            if (Engine.Windows.Count > 0) vistas.Add((Engine.Windows[0], Engine.Labels[0], dialogo.estiloTexto.normal.background));
        }
        Assert.Equal(new[] { ("8-Track", "What is this? Where are we?", dialogo.fondoAmarillo), ("Eddie", gameController.GetComponent<Dialogos>().dialogos[0, 0, 1], dialogo.fondoMorado) }, vistas);
        Assert.True(robot.puedeMoverse);
        // After the last line the dialogue can't be started again.
        Assert.False(dialogo.sePuedeHablar);
    }

    [Fact]
    public void SpaceShowsTheObjectOnlyInRange()
    {
        var robot = Robot();
        var abrir = Nuevo<AudioSource>().gameObject.AddComponent<AbrirObjetoImagen>();
        (abrir.robot, abrir.objeto) = (robot.gameObject, new GameObject("objeto"));
        abrir.objeto.SetActive(false);
        Tocar(abrir, robot);
        // Leaving the trigger before Space means out of range, so the object stays hidden and the
        // robot keeps moving.
        Tocar(abrir, robot, "OnTriggerExit2D");
        Engine.PressKey(KeyCode.Space);
        Engine.Step();
        Assert.False(abrir.objeto.activeSelf);
        Assert.True(robot.puedeMoverse);
    }
}
