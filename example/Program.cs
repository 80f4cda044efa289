// The host's part in one short run: a new game, then level 3 played with the keys and contacts
// that the keyboard and physics would deliver, printing what the scripts did.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
    static readonly string[] triggers = { "SavePoint", "RobotHabla", "llavePuzzle1", "llavePuzzle2", "llavePuzzle3", "Bomba", "PuertaFinal" };
    static readonly HashSet<GameObject> tocando = new();

    static void Main()
    {
        Engine.RegisterLevel(3, Nivel3.Construir);
        new GameObject("Yes").AddComponent<BtnPanelNuevoJuego>().gameObject.SendMessage("OnMouseDown");
        Engine.Step();
        Application.LoadLevel(3);
        Engine.Step();
        Console.WriteLine($"Level {Application.loadedLevel}, robot at {Robot().transform.position}");

        Andar(1, 10);
        Console.WriteLine($"Saved at ({PlayerPrefs.GetFloat("playerx"):F1}, {PlayerPrefs.GetFloat("playery"):F1})");
        Engine.SetAxis("Horizontal", 0);
        do
        {
            Engine.PressKey(KeyCode.Space);
            Paso();
            foreach (var (quien, frase) in Engine.Windows.Zip(Engine.Labels)) Console.WriteLine($"  {quien}: {frase}");
        } while (Engine.Windows.Count > 0);

        Andar(1, 20);
        Console.WriteLine("Keys: " + Llaves());
        Andar(-1, -10);
        Engine.SetAxis("Horizontal", 0);
        Paso();
        Console.WriteLine($"Died on the bomb: level {Application.loadedLevel} reloaded, robot back at {Robot().transform.position}, keys {Llaves()}");

        Andar(1, 30);
        Console.WriteLine("Keys: " + Llaves() + ", at the final door");
        Engine.Run(2.1f);
        Console.WriteLine($"Level {Application.loadedLevel} loaded");
    }

    static GameObject Robot() => GameObject.Find("Robot");

    static string Llaves() => GameObject.Find("GUI").GetComponent<GUIText>().text;

    // Walks until the robot passes hastaX, dies (its level is built anew) or leaves the level.
    static void Andar(float direccion, float hastaX)
    {
        Engine.SetAxis("Horizontal", direccion);
        var robot = Robot();
        while (Robot() == robot && (hastaX - robot.transform.position.x) * direccion > 0) Paso();
    }

    // One frame, then the trigger contacts that the robot's collider starts or ends, as physics sends them.
    static void Paso()
    {
        Engine.Step();
        var robot = Robot();
        if (robot == null) return;
        foreach (var trigger in triggers.Select(GameObject.Find).Where(t => t != null))
        {
            bool dentro = Math.Abs(trigger.transform.position.x - robot.transform.position.x) < 0.5f;
            if (dentro && tocando.Add(trigger)) trigger.SendMessage("OnTriggerEnter2D", robot.GetComponent<BoxCollider2D>());
            else if (!dentro && tocando.Remove(trigger)) trigger.SendMessage("OnTriggerExit2D", robot.GetComponent<BoxCollider2D>());
        }
    }
}
