// Jobs 7 and 10 to 16: doors, buttons, the colour code, the elevator.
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
        Engine.Run(3);
        Assert.Equal((0, 60f), (Application.loadedLevel, camara.fieldOfView));

        contador.nItemsRecogidos = 3;
        Tocar(puerta, robot);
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
        var palanca = Nuevo<SpriteRenderer>().gameObject.AddComponent<Boton>();
        var manual = Nuevo<Boton>();
        (puerta.accion, puerta.objeto, puerta.limitesPuerta) = ("puerta", new GameObject("puerta"), new[] { Punto(0, 5), Punto(0, 0) });
        (palanca.name, palanca.accion, palanca.caja, palanca.posicionOrigenCaja) = ("palanca", "crearCaja", caja, Punto(3, 1));
        (palanca.texturePalancaActivada, palanca.texturePalancaDesactivada) = (new Sprite(), new Sprite());
        (manual.accion, manual.panelElectronico) = ("puertaManual", new GameObject("panel"));
        foreach (var boton in new[] { puerta, palanca, manual })
        {
            (boton.sonidos, boton.pushSound, boton.soundPalanca) = (sonidos.gameObject, new AudioClip { name = "push" }, new AudioClip { name = "palanca" });
            Tocar(boton, robot);
        }
        Engine.PressKey(KeyCode.Space);
        Engine.Run(2);
        Assert.True(puerta.objeto.transform.position.y > 4);
        Assert.Equal(new Vector3(3, 1, 0), GameObject.Find("caja(Clone)").transform.position);
        Assert.Equal(palanca.texturePalancaActivada, palanca.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new[] { "push", "palanca", "push" }, sonidos.played.Select(c => c.name));
        Assert.False(manual.panelElectronico.activeSelf);

        Engine.PressKey(KeyCode.Space);
        Engine.Step();
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "caja(Clone)");
        Assert.True(manual.panelElectronico.activeSelf);
        Engine.Run(3);
        Assert.True(puerta.objeto.transform.position.y < 1);
        Assert.Equal(palanca.texturePalancaDesactivada, palanca.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void TheRightColourCodeOpensTheElectronicDoorAndAWrongOneStartsOver()
    {
        PlayerPrefs.SetString("partidaGuardada", "true");
        var camara = Nuevo<Camera>(tag: "MainCamera");
        var panel = Nuevo<PuzzlePanelElectronico>();
        var puerta = Nuevo<PuertaManual>();
        (puerta.grados, puerta.velocidad, puerta.panel) = (90, 2, panel.gameObject);
        (panel.clave, panel.puerta) = (new[] { "rojo", "azul", "verde" }, puerta.gameObject);
        var botones = panel.clave.ToDictionary(color => color, color => Nuevo<BotonPanel>());
        foreach (var (color, boton) in botones) (boton.color, boton.panel) = (color, panel.gameObject);
        Engine.Step();

        foreach (var color in new[] { "rojo", "verde", "azul" }) botones[color].gameObject.SendMessage("OnMouseDown");
        Engine.Run(4);
        Assert.Equal((Quaternion.identity, true, 0), (puerta.transform.rotation, panel.gameObject.activeSelf, Application.loadedLevel));

        foreach (var color in panel.clave) botones[color].gameObject.SendMessage("OnMouseDown");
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
}
