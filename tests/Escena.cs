// What every test starts from: an empty scene, the clock at 0 and PlayerPrefs in a file of its own;
// and the host's hands: objects built as the inspector sets them, contacts sent as physics sends them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Escena
{
    protected readonly string archivoPrefs = Path.GetTempFileName();

    protected Escena() => Engine.Reset(archivoPrefs);

    // A new object at (x, y) holding T.
    protected static T Nuevo<T>(float x = 0, float y = 0, string tag = "Untagged") where T : Component, new()
    {
        var objeto = new GameObject(typeof(T).Name) { tag = tag };
        objeto.transform.position = new Vector3(x, y, 0);
        return objeto.AddComponent<T>();
    }

    protected static Transform Punto(float x, float y)
    {
        var punto = new GameObject("punto").transform;
        punto.position = new Vector3(x, y, 0);
        return punto;
    }

    protected static RobotController Robot(float x = 0, float y = 0)
    {
        var robot = Nuevo<Rigidbody2D>(x, y, "Player");
        return robot.gameObject.AddComponent<RobotController>();
    }

    // The contact that physics reports to trigger when otro's collider enters it (or, by mensaje, stays or leaves).
    protected static void Tocar(Component trigger, Component otro, string mensaje = "OnTriggerEnter2D") =>
        trigger.gameObject.SendMessage(mensaje, otro.GetComponent<Collider2D>() ?? otro.gameObject.AddComponent<BoxCollider2D>());

    protected static void CargarNivel3()
    {
        Engine.RegisterLevel(3, Nivel3.Construir);
        Application.LoadLevel(3);
        Engine.Step();
        Engine.Step();
    }

    // Steps frames until condicion holds, at most maximo seconds; the seconds it took.
    protected static float Hasta(Func<bool> condicion, float maximo)
    {
        float segundos = 0;
        for (; !condicion() && segundos < maximo; segundos += 0.02f) Engine.Step();
        Assert.True(condicion());
        return segundos;
    }

    protected static T En<T>(string nombre) where T : Component => GameObject.Find(nombre)?.GetComponent<T>();
}
