// Doors, buttons, the colour code, the elevator.
using System.Linq;
using UnityEngine;
using Xunit;

public class PuertasTests : Escena
{
    [Fact]
    public void TheFinalDoorLoadsLevel4OnlyWithAllKeys()
    {
        var camara = Nuevo<Camera>(tag: "MainCamera");
        var contador = Nuevo<ContadorItem>();
        (contador.nItemsTotal, contador.nItemsRecogidos, contador.GUI, contador.textoItem) = (3, 2, new GameObject(), Nuevo<GUIText>());
        var puerta = Nuevo<AbrirPuertaFinal>();
        puerta.gameController = contador.gameObject;
        var robot = Robot();
        Tocar(puerta, robot);
        // With two of the three keys, the door does nothing for three seconds and leaves the level
        // and FOV untouched.
        Engine.Run(3);
        Assert.Equal((0, 60f), (Application.loadedLevel, camara.fieldOfView));

        contador.nItemsRecogidos = 3;
        Tocar(puerta, robot);
        // With all three keys the camera zooms in first, under 55 by 1.9 s, and level 4 loads
        // between 1.9 and 2.1 s.
        Engine.Run(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(camara.fieldOfView < 55);
        Engine.Run(0.2f);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void ButtonsOpenAndCloseADoorMakeABoxAndShowThePanel()
    {
        var robot = Robot();
        var sonidos = Nuevo<AudioSource>();
        var puerta = Nuevo<Boton>();
        var caja = Engine.Prefab("caja");
        // The lever's SpriteRenderer shows which of its two sprites is active.
        var palanca = Nuevo<SpriteRenderer>().gameObject.AddComponent<Boton>();
        var manual = Nuevo<Boton>();
        (puerta.accion, puerta.objeto, puerta.limitesPuerta) = ("puerta", new GameObject("puerta"), new[] { Punto(0, 5), Punto(0, 0) });
        (palanca.name, palanca.accion, palanca.caja, palanca.posicionOrigenCaja) = ("palanca", "crearCaja", caja, Punto(3, 1));
        (palanca.texturePalancaActivada, palanca.texturePalancaDesactivada) = (new Sprite(), new Sprite());
        (manual.accion, manual.panelElectronico) = ("puertaManual", new GameObject("panel"));
        // All three buttons share one AudioSource and are touched by the robot, so one Space press
        // acts on each of them in array order, as the push, palanca, push sequence shows.
        foreach (var boton in new[] { puerta, palanca, manual })
        {
            (boton.sonidos, boton.pushSound, boton.soundPalanca) = (sonidos.gameObject, new AudioClip { name = "push" }, new AudioClip { name = "palanca" });
            Tocar(boton, robot);
        }
        Engine.PressKey(KeyCode.Space);
        Engine.Run(2);
        // The door rises toward its first limit at y = 5, the box appears at (3, 1), the lever
        // turns on and the panel is hidden.
        Assert.True(puerta.objeto.transform.position.y > 4);
        Assert.Equal(new Vector3(3, 1, 0), GameObject.Find("caja(Clone)").transform.position);
        Assert.Equal(palanca.texturePalancaActivada, palanca.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new[] { "push", "palanca", "push" }, sonidos.played.Select(c => c.name));
        Assert.False(manual.panelElectronico.activeSelf);

        Engine.PressKey(KeyCode.Space);
        Engine.Step();
        // A second press must not make a second box, so exactly one caja(Clone) exists. The panel
        // shows again, the door returns below y = 1 and the lever turns off.
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "caja(Clone)");
        Assert.True(manual.panelElectronico.activeSelf);
        Engine.Run(3);
        Assert.True(puerta.objeto.transform.position.y < 1);
        Assert.Equal(palanca.texturePalancaDesactivada, palanca.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void TheRightColourCodeOpensTheElectronicDoorAndAWrongOneStartsOver()
    {
        // The saved-game flag, which the right code must delete.
        PlayerPrefs.SetString("partidaGuardada", "true");
        var camara = Nuevo<Camera>(tag: "MainCamera");
        var panel = Nuevo<PuzzlePanelElectronico>();
        var puerta = Nuevo<PuertaManual>();
        (puerta.grados, puerta.velocidad, puerta.panel) = (90, 2, panel.gameObject);
        (panel.clave, panel.puerta) = (new[] { "rojo", "azul", "verde" }, puerta.gameObject);
        var botones = panel.clave.ToDictionary(color => color, color => Nuevo<BotonPanel>());
        foreach (var (color, boton) in botones) (boton.color, boton.panel) = (color, panel.gameObject);
        Engine.Step();

        // Right colours in the wrong order: after 4 s the door is still unturned, the panel stays
        // up and no level loads.
        foreach (var color in new[] { "rojo", "verde", "azul" }) botones[color].gameObject.SendMessage("OnMouseDown");
        Engine.Run(4);
        Assert.Equal((Quaternion.identity, true, 0), (puerta.transform.rotation, panel.gameObject.activeSelf, Application.loadedLevel));

        foreach (var color in panel.clave) botones[color].gameObject.SendMessage("OnMouseDown");
        // In the key order, the panel hides within 1.1 s and the camera begins zooming; the door
        // turns by 2.1 s and level 3 loads by 3.1 s.
        Engine.Run(1.1f);
        Assert.False(panel.gameObject.activeSelf);
        Assert.True(camara.fieldOfView < 60);
        Engine.Run(1);
        Assert.NotEqual(Quaternion.identity, puerta.transform.rotation);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(1);
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(PlayerPrefs.HasKey("partidaGuardada"));
    }

    [Fact]
    public void TheElevatorGoesToAFloorAndOneUpOrDownWithinItsFloorsButNotWhileMoving()
    {
        var robot = Robot();
        var ascensor = Nuevo<AscensorVariosPisos>();
        (ascensor.nPisos, ascensor.posicionesPisos, ascensor.velocidad, ascensor.espera) = (3, new[] { Punto(0, 0), Punto(0, 5), Punto(0, 10) }, 0.5f, 0.1f);
        (ascensor.sonidos, ascensor.ascensorLlega) = (Nuevo<AudioSource>().gameObject, new AudioClip());
        var botones = new BotonAscensorMultiple[3];
        // Three buttons that differ only by accion 0, 1 and 2, each with piso 2.
        for (int accion = 0; accion < 3; accion++)
        {
            botones[accion] = Nuevo<BotonAscensorMultiple>();
            (botones[accion].accion, botones[accion].piso, botones[accion].asc, botones[accion].sonidos) = (accion, 2, ascensor.gameObject, ascensor.sonidos);
        }
        Engine.Step();

        // Enter, press Space, wait, then leave; leaving keeps only the button just touched in
        // range for the next press.
        void Pulsar(int accion, float segundos)
        {
            Tocar(botones[accion], robot);
            Engine.PressKey(KeyCode.Space);
            Engine.Run(segundos);
            Tocar(botones[accion], robot, "OnTriggerExit2D");
        }
        // On floor 0, action 2 leaves the car where it is.
        Pulsar(2, 1);
        Assert.Equal((0, 0f), (ascensor.pisoActual, ascensor.transform.position.y));
        // Action 1 starts the car up, and action 2 pressed 0.1 s later, mid-move, changes nothing,
        // so the car ends on floor 1 at y = 5.
        Pulsar(1, 0.1f);
        Pulsar(2, 1);
        Assert.Equal((1, 5f), (ascensor.pisoActual, ascensor.transform.position.y));
        // Actions 0 then 1 leave the car on the top floor 2 at y = 10.
        Pulsar(0, 1);
        Pulsar(1, 1);
        Assert.Equal((2, 10f), (ascensor.pisoActual, ascensor.transform.position.y));
        // Action 2 from floor 2 takes it down to floor 1. Arrivals on floors 1, 2 and 1 give the
        // three arrival sounds.
        Pulsar(2, 1);
        Assert.Equal((1, 5f), (ascensor.pisoActual, ascensor.transform.position.y));
        Assert.Equal(3, ascensor.sonidos.GetComponent<AudioSource>().played.Count(c => c == ascensor.ascensorLlega));
    }

    [Fact]
    public void TheDoorOfSeveralButtonsOpensOnlyWhileEveryButtonIsHeld()
    {
        var botones = new[] { Nuevo<BotonSimpleTrigger>(), Nuevo<BotonSimpleTrigger>() };
        var puerta = Nuevo<PuertaVariosBotones>();
        (puerta.botones, puerta.botonesActivados, puerta.VEL_PUERTA, puerta.limitesPuerta) = (botones.Select(b => b.gameObject).ToArray(), new bool[2], 2, new[] { Punto(0, 0), Punto(0, 5) });
        var robot = Robot();
        // Robot on button 0 and an Enemigo on button 1: the enemy doesn't count, so the door stays
        // at y = 0.
        Tocar(botones[0], robot, "OnTriggerStay2D");
        Tocar(botones[1], Nuevo<Rigidbody2D>(tag: "Enemigo"), "OnTriggerStay2D");
        Engine.Run(1);
        Assert.Equal(0, puerta.transform.position.y);

        // A Caja on button 1 completes the set and the door rises above 4 within 2 s; the robot
        // leaving button 0 brings it back below 1.
        Tocar(botones[1], Nuevo<Rigidbody2D>(tag: "Caja"), "OnTriggerStay2D");
        Engine.Run(2);
        Assert.True(puerta.transform.position.y > 4);
        Tocar(botones[0], robot, "OnTriggerExit2D");
        Engine.Run(2);
        Assert.True(puerta.transform.position.y < 1);
    }

    [Fact]
    public void FloorButtonsTurnOrRaiseTheirDoorWhilePressed()
    {
        var giratoria = Nuevo<BotonSuelo>();
        (giratoria.tipo, giratoria.target, giratoria.velocidadPuertaOpen, giratoria.velocidadPuertaClose) = ("giratoria", Nuevo<Rigidbody2D>().gameObject, 90, 45);
        var vertical = Nuevo<BotonSuelo>();
        (vertical.tipo, vertical.target, vertical.limiteInf, vertical.limiteSup, vertical.velocidadPuertaOpen, vertical.velocidadPuertaClose) = ("vertical", new GameObject(), Punto(0, 0), Punto(0, 5), 2, 2);
        var caja = Nuevo<Rigidbody2D>(tag: "Caja");
        // A box holds both buttons: the turning door, with open speed 90, ends between 90 and 91.8
        // after 2 s, and the vertical door climbs above 4.
        Tocar(giratoria, caja, "OnTriggerStay2D");
        Tocar(vertical, caja, "OnTriggerStay2D");
        Engine.Run(2);
        Assert.InRange(giratoria.target.rigidbody2D.rotation, 90, 91.8f);
        Assert.True(vertical.target.transform.position.y > 4);

        Tocar(giratoria, caja, "OnTriggerExit2D");
        Tocar(vertical, caja, "OnTriggerExit2D");
        Engine.Run(1);
        // With close speed 45, one second leaves the angle between 40 and 50, and two more bring
        // it to between -0.9 and 0.
        Assert.InRange(giratoria.target.rigidbody2D.rotation, 40, 50);
        Engine.Run(2);
        Assert.InRange(giratoria.target.rigidbody2D.rotation, -0.9f, 0);
        Assert.True(vertical.target.transform.position.y < 1);
    }

    [Fact]
    public void TouchingAVerticalDoorOpensItsButtonsDoor()
    {
        var boton = Nuevo<Boton>();
        var puerta = Nuevo<PuertaVertical>();
        puerta.boton = boton.gameObject;
        Engine.Step();
        // A box touching the door leaves the button's door shut, while the robot's touch opens it.
        Tocar(puerta, Nuevo<Rigidbody2D>(tag: "Caja"));
        Assert.False(boton.abierta);
        Tocar(puerta, Robot());
        Assert.True(boton.abierta);
    }

    [Fact]
    public void TheSlidingDoorLosesItsColliderAndSlidesLeftToItsLimit()
    {
        var puerta = Nuevo<BoxCollider2D>().gameObject.AddComponent<PuertaCorredera>();
        (puerta.lim, puerta.velocidad) = (Punto(-3, 0), 0.1f);
        puerta.StartCoroutine(puerta.mover());
        // One frame into mover the collider is gone, and a second later x sits at the limit of -3,
        // within 0.1 past it.
        Engine.Step();
        Assert.Null(puerta.GetComponent<BoxCollider2D>());
        Engine.Run(1);
        Assert.InRange(puerta.transform.position.x, -3.1f, -3);
    }
}
