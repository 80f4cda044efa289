// Saving, resuming, dying back to the save, and the keys of level 3.
using UnityEngine;
using Xunit;

public class PartidaTests : Escena
{
    [Fact]
    public void SavePointSavesPositionLevelAndKeysOnceAWhile()
    {
        CargarNivel3();
        var robot = En<RobotController>("Robot");
        // Picking up key 1 first lets the save be checked for carrying it as llavePuzzle1guardada.
        Tocar(En<Item>("llavePuzzle1"), robot);
        robot.transform.position = new Vector3(5, 2, 0);
        Tocar(En<SavePoint>("SavePoint"), robot);
        Engine.Step();
        // A save spawns the "txtGuardado" text.
        Assert.NotNull(GameObject.Find("txtGuardado(Clone)"));

        robot.transform.position = new Vector3(6, 2, 0);
        Tocar(En<SavePoint>("SavePoint"), robot);
        // A second touch right away saves nothing, so playerx is still 5.
        Assert.Equal(5, PlayerPrefs.GetFloat("playerx"));
        Engine.Run(30);
        Tocar(En<SavePoint>("SavePoint"), robot);
        // After 30 s the same touch saves again, now with x = 6.
        Assert.Equal(6, PlayerPrefs.GetFloat("playerx"));

        // Resetting on the same prefs file acts as a restart: position (6, 2), level 3 and one key
        // must come back from it.
        Engine.Reset(archivoPrefs);
        Assert.Equal((6f, 2f, 3, 1), (PlayerPrefs.GetFloat("playerx"), PlayerPrefs.GetFloat("playery"), PlayerPrefs.GetInt("loadedLevel"), PlayerPrefs.GetInt("nLlaves")));
        Assert.True(PlayerPrefs.HasKey("llavePuzzle1guardada"));
    }

    [Fact]
    public void StartingTheLevelResumesTheSaveAndBringsBackKeysTakenAfterIt()
    {
        CargarNivel3();
        var robot = En<RobotController>("Robot");
        Tocar(En<Item>("llavePuzzle1"), robot);
        robot.transform.position = new Vector3(5, 1, 0);
        Tocar(En<SavePoint>("SavePoint"), robot);
        // Key 2 is taken after the save, and the robot then walks off.
        Tocar(En<Item>("llavePuzzle2"), robot);
        robot.transform.position = new Vector3(20, 0, 0);

        Application.LoadLevel(3);
        Engine.Step();
        Engine.Step();
        // Reloading level 3 puts the robot and camera at the saved (5, 1), counts only key 1,
        // removes it again and brings key 2 back.
        Assert.Equal(new Vector3(5, 1, 0), En<Transform>("Robot").position);
        Assert.Equal(new Vector2(5, 1), (Vector2)Camera.main.transform.position);
        Assert.Equal(1, En<ContadorItem>("GameController").nItemsRecogidos);
        Assert.Null(GameObject.Find("llavePuzzle1"));
        Assert.NotNull(GameObject.Find("llavePuzzle2"));
    }

    [Fact]
    public void PickingUpKeysCountsThemAndShowsTheCount()
    {
        CargarNivel3();
        var llave = En<Item>("llavePuzzle3");
        Tocar(llave, En<RobotController>("Robot"));
        Engine.Step();
        var sonidos = En<AudioSource>("Sonidos");
        // The pickup plays "pick" at 0.2, leaves particles, marks the key as taken and destroys
        // it; the GUI then shows 1 of the level's 3.
        Assert.Equal((0.2f, "pick"), (sonidos.volume, sonidos.played[0].name));
        Assert.NotNull(GameObject.Find("particulas(Clone)"));
        Assert.True(PlayerPrefs.HasKey("llavePuzzle3cogida"));
        Assert.True(llave == null);
        var texto = En<GUIText>("GUI");
        Assert.Equal("1 / 3", texto.text);

        En<ContadorItem>("GameController").mostrarEnPantalla = false;
        Engine.Step();
        Assert.False(texto.gameObject.activeSelf);
    }
}
