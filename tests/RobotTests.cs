// The robot moves unless a dialogue or an object holds it, dies back to the save, bounces.
using UnityEngine;
using Xunit;

public class RobotTests : Escena
{
    [Fact]
    public void InputMovesTheRobotUnlessADialogueOrAnObjectHoldsIt()
    {
        CargarNivel3();
        var robot = En<RobotController>("Robot");
        // A full horizontal axis held for one second should carry the robot about 5 units along x;
        // the assert allows one decimal place of slack.
        Engine.SetAxis("Horizontal", 1);
        Engine.Run(1);
        Assert.Equal(5, robot.transform.position.x, 1);

        Tocar(En<TalkTrigger>("RobotHabla"), robot);
        Engine.PressKey(KeyCode.Space);
        // The short run after Space lets the talk trigger take hold before x is sampled, so the
        // following second must leave x exactly unchanged.
        Engine.Run(0.04f);
        float x = robot.transform.position.x;
        Engine.Run(1);
        Assert.Equal(x, robot.transform.position.x);
        // Seven Space presses, each followed by one step, are expected to walk through the whole
        // dialogue so that puedeMoverse is true again.
        for (int i = 0; i < 7; i++) { Engine.PressKey(KeyCode.Space); Engine.Step(); }
        Assert.True(robot.puedeMoverse);

        var objeto = new GameObject("objeto");
        objeto.SetActive(false);
        var abrir = Nuevo<AudioSource>().gameObject.AddComponent<AbrirObjetoImagen>();
        (abrir.robot, abrir.objeto) = (robot.gameObject, objeto);
        Tocar(abrir, robot);
        Engine.PressKey(KeyCode.Space);
        Engine.Step();
        x = robot.transform.position.x;
        Engine.Run(1);
        // A single tuple checks three things after one second: x has not moved, the object is now
        // active, and the opener's AudioSource is playing.
        Assert.Equal((x, false, true), (robot.transform.position.x, !objeto.activeSelf, abrir.GetComponent<AudioSource>().isPlaying));
        Assert.False(robot.puedeMoverse);
        Engine.PressKey(KeyCode.Space);
        Engine.Run(1);
        // A second Space releases the robot, and one more second of input must move it more than
        // 4.5 units past the frozen x.
        Assert.True(robot.transform.position.x > x + 4.5f);
    }

    [Fact]
    public void ADeadlyContactReloadsTheSavedLevelAtTheSavedPosition()
    {
        CargarNivel3();
        var robot = En<RobotController>("Robot");
        // The save point is touched at x = 5 and the bomb at x = -5, so a reload that puts the
        // robot at 5 shows the saved position was used.
        robot.transform.position = new Vector3(5, 0, 0);
        Tocar(En<SavePoint>("SavePoint"), robot);
        robot.transform.position = new Vector3(-5, 0, 0);
        Tocar(En<Bomba>("Bomba"), robot);
        // Two steps pass before the old robot is checked as destroyed and the reloaded level 3 is
        // expected to hold a new "Robot" at (5, 0, 0).
        Engine.Step();
        Engine.Step();
        Assert.True(robot == null);
        Assert.Equal((3, new Vector3(5, 0, 0)), (Application.loadedLevel, En<Transform>("Robot").position));
    }

    [Fact]
    public void TheBombExplodesOnTheForegroundLayerAndKillsOnlyTheRobot()
    {
        CargarNivel3();
        var bomba = En<Bomba>("Bomba");
        // A body tagged "Caja" touching the bomb must not spawn an explosion, even after a step.
        Tocar(bomba, Nuevo<Rigidbody2D>(tag: "Caja"));
        Engine.Step();
        Assert.Null(GameObject.Find("explosion(Clone)"));

        Tocar(bomba, En<RobotController>("Robot"));
        var explosion = GameObject.Find("explosion(Clone)");
        // The robot's touch must spawn the explosion at once, without a step, at (-5, 0, 0) on the
        // "Foreground" sorting layer, and set recienMuerto to "true".
        Assert.Equal((new Vector3(-5, 0, 0), "Foreground"), (explosion.transform.position, explosion.GetComponent<Renderer>().sortingLayerName));
        Assert.Equal("true", PlayerPrefs.GetString("recienMuerto"));
    }

    [Fact]
    public void TheTrampolinePushesUpOnlyAFallingRobot()
    {
        var robot = Robot();
        var bounce = Nuevo<Bounce>();
        (bounce.fuerza, bounce.sonidos, bounce.boing) = (500, Nuevo<AudioSource>().gameObject, new AudioClip());
        // A robot moving up at 2 must keep that speed after touching the trampoline.
        robot.rigidbody2D.velocity = new Vector2(0, 2);
        Engine.Step();
        Tocar(bounce, robot);
        Assert.Equal(2, robot.rigidbody2D.velocity.y);

        robot.rigidbody2D.velocity = new Vector2(0, -2);
        Engine.Step();
        Tocar(bounce, robot);
        // Falling at -2 with fuerza 500, the robot is expected to leave at 8 (to 3 decimals), and
        // exactly one sound must be recorded on sonidos.
        Assert.Equal(8, robot.rigidbody2D.velocity.y, 3);
        Assert.Single(bounce.sonidos.GetComponent<AudioSource>().played);
    }
}
