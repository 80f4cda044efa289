// Traps, pushers and objects that come and go.
using System.Linq;
using UnityEngine;
using Xunit;

public class TrampasTests : Escena
{
    [Fact]
    public void TheCrusherGoesDownAndUpAndKillsOnlyOnTheWayDown()
    {
        CargarNivel3();
        var robot = En<RobotController>("Robot");
        var aplastadora = Nuevo<PlataformaAplastadora>(0, 5);
        (aplastadora.limInfAplastadora, aplastadora.limSupAplastadora) = (Punto(0, 0), Punto(0, 5));
        (aplastadora.velocidadBajadaAplastadora, aplastadora.velocidadSubidaAplastadora) = (0.5f, 0.25f);
        // The crusher starts at y = 5 and must reach 0 and then return to 5; the rise uses the
        // smaller speed (0.25 against 0.5) and is expected to take longer, 0.42 against 0.2.
        Assert.Equal(0.2f, Hasta(() => aplastadora.transform.position.y <= 0, 1), 2);
        Assert.Equal(0.42f, Hasta(() => aplastadora.transform.position.y >= 5, 1), 2);
        // bajandoAplastadora is set by hand so the same touch can be checked both ways: no death
        // while rising, death while falling.
        aplastadora.bajandoAplastadora = false;
        Tocar(aplastadora, robot);
        Assert.Equal("false", PlayerPrefs.GetString("recienMuerto"));
        aplastadora.bajandoAplastadora = true;
        Tocar(aplastadora, robot);
        Assert.Equal("true", PlayerPrefs.GetString("recienMuerto"));
    }

    [Fact]
    public void TheTurretBallExplodesInTimeOrAtOnceOnTheRobotWhichDies()
    {
        CargarNivel3();
        // The explosion prefab gets a ParticleSystem because that component is what each ball's
        // explosion field holds.
        var explosion = Engine.Prefab("explosion").AddComponent<ParticleSystem>();
        var bolas = new[] { Nuevo<BolaTorreta>(1, 1), Nuevo<BolaTorreta>(2, 2) };
        foreach (var bola in bolas) (bola.tiempoExplotar, bola.explosion) = (2, explosion);
        // With tiempoExplotar 2, nothing has exploded at 1.9 s, but by 2.1 s both balls are gone,
        // an explosion is at the first ball's (1, 1, 0), and recienMuerto stays "false".
        Engine.Run(1.9f);
        Assert.Null(GameObject.Find("explosion(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal((new Vector3(1, 1, 0), "false"), (GameObject.Find("explosion(Clone)").transform.position, PlayerPrefs.GetString("recienMuerto")));
        Assert.True(bolas[0] == null && bolas[1] == null);

        var otra = Nuevo<BolaTorreta>(3, 3);
        (otra.tiempoExplotar, otra.explosion) = (2, explosion);
        Tocar(otra, En<RobotController>("Robot"));
        // Earlier explosion clones are still in the scene, so the last "explosion(Clone)" among
        // untagged objects is taken: the new ball must burst at (3, 3, 0) on touch and set
        // recienMuerto to "true".
        Assert.Equal((new Vector3(3, 3, 0), "true"), (GameObject.FindGameObjectsWithTag("Untagged").Last(o => o.name == "explosion(Clone)").transform.position, PlayerPrefs.GetString("recienMuerto")));
    }

    [Fact]
    public void TheBulbBreaksAndItsLightGoesOut()
    {
        var bombilla = Nuevo<SpriteRenderer>().gameObject.AddComponent<Bombilla>();
        (bombilla.bombillaRota, bombilla.luz) = (new Sprite(), Nuevo<Light>());
        Tocar(bombilla, Robot());
        // Touching the bulb must swap its sprite to bombillaRota and deactivate the light's
        // GameObject.
        Assert.Equal(bombilla.bombillaRota, bombilla.GetComponent<SpriteRenderer>().sprite);
        Assert.False(bombilla.luz.gameObject.activeSelf);
    }

    [Fact]
    public void TheConveyorPushesPlayerBoxesAndRobotsLeft()
    {
        var cinta = Nuevo<Conveyor>();
        cinta.fuerza = 100;
        Engine.Step();
        foreach (var tag in new[] { "Player", "Caja", "Robot", "Untagged" })
        {
            var cuerpo = Nuevo<Rigidbody2D>(tag: tag);
            Tocar(cinta, cuerpo, "OnTriggerStay2D");
            // With fuerza 100, each of the three listed tags must end with x velocity -2, while
            // "Untagged" must stay at 0.
            Assert.Equal(tag == "Untagged" ? 0 : -2, cuerpo.velocity.x, 3);
        }
    }

    [Fact]
    public void TriggersStartAndStopTheDrops()
    {
        var gota = Engine.Prefab("gota");
        gota.tag = "Gota";
        var generador = Nuevo<GeneradorDrops>();
        (generador.objeto, generador.posicion, generador.maxIntervalo) = (gota, Punto(4, 4), 1);
        var triggers = new[] { Nuevo<TriggerGeneradorDrops>(), Nuevo<TriggerGeneradorDrops>() };
        (triggers[0].triggerOn, triggers[0].generadorDrops, triggers[1].generadorDrops) = (true, generador.gameObject, generador.gameObject);
        Engine.Run(2);
        // Two seconds with no trigger touched must produce no drops.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Gota"));

        Tocar(triggers[0], Robot());
        // The first trigger is touched twice, yet with maxIntervalo 1 only 3 drops appear in 3.1
        // s, all at (4, 4, 0).
        Tocar(triggers[0], Robot());
        Engine.Run(3.1f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Gota").Length);
        Assert.Equal(new Vector3(4, 4, 0), GameObject.Find("gota(Clone)").transform.position);
        // The second trigger keeps its default triggerOn, and touching it must stop the generator:
        // three more seconds add no drops.
        Tocar(triggers[1], Robot());
        Engine.Run(3);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Gota").Length);

        (generador.aleatorio, generador.minIntervalo, generador.maxIntervalo) = (true, 2, 4);
        // In random mode with intervals between 2 and 4, no drop comes within 1.9 s, and by 6.1 s
        // the count is expected to reach 5 or 6.
        generador.activar();
        Engine.Run(1.9f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Gota").Length);
        Engine.Run(4.2f);
        Assert.InRange(GameObject.FindGameObjectsWithTag("Gota").Length, 5, 6);
    }

    [Fact]
    public void TheItemBobsBetweenItsLimits()
    {
        var item = Nuevo<MovimientoItem>();
        (item.velocidad, item.limInf, item.limSup) = (0.25f, Punto(0, 0), Punto(0, 1));
        // Moving at 0.25 from y = 0, the item is expected to reach y = 1 after about 0.08, then
        // set bajando on the next step and clear it again after reaching y = 0.
        Assert.Equal(0.08f, Hasta(() => item.transform.position.y >= 1, 1), 2);
        Engine.Step();
        Assert.True(item.bajando);
        Hasta(() => item.transform.position.y <= 0, 1);
        Engine.Step();
        Assert.False(item.bajando);
    }

    [Fact]
    public void ShortLivedObjectsGoAfterTheirWait()
    {
        var destructor = Nuevo<DestructorAutomatico>();
        destructor.espera = 1;
        // With espera 1, the object must still exist at 0.96 s and be destroyed by 1.06 s.
        Engine.Run(0.96f);
        Assert.True(destructor != null);
        Engine.Run(0.1f);
        Assert.True(destructor == null);
    }

    [Fact]
    public void RobotPartsFlyApartEachWithARandomPush()
    {
        var partes = Enumerable.Range(0, 20).Select(_ => Nuevo<Rigidbody2D>()).ToArray();
        var explota = Nuevo<RobotPartsExplode>();
        (explota.partes, explota.fuerzaMax) = (partes, 100);
        Engine.Step();
        // With fuerzaMax 100, each part's x and y velocity must fall in [-2, 2), and more than 10
        // distinct velocities among the 20 parts show each part gets its own push.
        foreach (var parte in partes) Assert.True(parte.velocity.x is >= -2 and < 2 && parte.velocity.y is >= -2 and < 2);
        Assert.True(partes.Select(p => p.velocity).Distinct().Count() > 10);
    }
}
