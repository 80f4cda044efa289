// Stand-in for the Unity engine (not Unity itself): the player loop that the engine runs, and the
// host's side of it. A host builds the objects of a level in code (there are no scene files),
// registers what builds each level, feeds keys and axes, and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<Coroutine> coroutines = new();
    internal static readonly List<(double due, MonoBehaviour owner, string method)> invokes = new();
    internal static readonly List<(double due, Object target)> destroys = new();
    internal static readonly HashSet<KeyCode> keysDown = new(), pressed = new();
    internal static readonly Dictionary<string, float> axes = new();
    static readonly Dictionary<int, Action> levels = new();
    internal static int pendingLevel = -1, frame;
    internal static double time;

    /// <summary>What GUI.Window titled and GUI.Label drew in the last frame's OnGUI.</summary>
    public static readonly List<string> Windows = new(), Labels = new();

    /// <summary>build makes the objects of that level whenever Application.LoadLevel loads it.</summary>
    public static void RegisterLevel(int level, Action build) => levels[level] = build;

    /// <summary>A prefab: an asset outside the scene that gets no calls and survives level loads, for Instantiate to copy.</summary>
    public static GameObject Prefab(string name) => new(name, true, false);

    /// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
    public static void PressKey(KeyCode key) => pressed.Add(key);

    public static void SetAxis(string axisName, float value) => axes[axisName] = value;

    /// <summary>Empties the scene and the level builders, sets the clock to 0 and reads PlayerPrefs from prefsFile.</summary>
    public static void Reset(string prefsFile)
    {
        objects.ToList().ForEach(DestroyNow);
        coroutines.Clear(); invokes.Clear(); destroys.Clear(); levels.Clear(); pressed.Clear(); axes.Clear();
        pendingLevel = -1; frame = 0; time = 0;
        Application.loadedLevel = 0;
        PlayerPrefs.Open(prefsFile);
    }

    /// <summary>Steps frames for that many seconds of game time.</summary>
    public static void Run(float seconds, float deltaTime = 0.02f)
    {
        for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Step(deltaTime);
    }

    /// <summary>One frame: input, Start, FixedUpdate and the physics step, Update, coroutines, Invoke
    /// timers, OnGUI, the destroys that are due, and a level load that was asked for.</summary>
    public static void Step(float deltaTime = 0.02f)
    {
        frame++;
        time += deltaTime;
        Time.deltaTime = deltaTime;
        keysDown.Clear();
        keysDown.UnionWith(pressed);
        pressed.Clear();
        foreach (var script in Scripts(false)) { script.started = true; Call(script, "Start"); }
        foreach (var script in Scripts(true)) Call(script, "FixedUpdate");
        foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody2D).Where(b => b != null).ToList())
            body.transform.position += (Vector3)(body.velocity * deltaTime);
        foreach (var script in Scripts(true)) Call(script, "Update");
        foreach (var routine in coroutines.ToList())
            if (!routine.done && routine.frame < frame && time >= routine.resumeAt) Advance(routine);
        foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
        {
            invokes.Remove(invoke);
            if (!invoke.owner.destroyed) Call(invoke.owner, invoke.method);
        }
        Windows.Clear();
        Labels.Clear();
        foreach (var script in Scripts(true)) Call(script, "OnGUI");
        foreach (var destroy in destroys.Where(d => d.due <= time).ToList())
        {
            destroys.Remove(destroy);
            DestroyNow(destroy.target);
        }
        if (pendingLevel >= 0)
        {
            int level = pendingLevel;
            pendingLevel = -1;
            objects.ToList().ForEach(DestroyNow);
            destroys.Clear();
            Application.loadedLevel = level;
            if (levels.TryGetValue(level, out var build)) build();
        }
    }

    // The scripts that get this phase's call, as the objects stand when it is their turn.
    static IEnumerable<MonoBehaviour> Scripts(bool started) =>
        AllScripts().Where(s => !s.destroyed && s.enabled && s.started == started && s.gameObject.activeInHierarchy);

    // Every script of the scene, as a list taken now, so that calls may add or destroy objects.
    static List<MonoBehaviour> AllScripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    internal static void Refresh()
    {
        foreach (var script in AllScripts())
        {
            if (!script.gameObject.activeInHierarchy) StopCoroutines(c => c.owner == (object)script);
            else if (!script.awoken) { script.awoken = true; Call(script, "Awake"); }
        }
    }

    static void DestroyNow(Object target)
    {
        if (target.destroyed) return;
        if (target is GameObject go)
        {
            foreach (var child in objects.Where(o => o.transform.parent == (object)go.transform).ToList()) DestroyNow(child);
            foreach (var component in go.components.ToList()) DestroyNow(component);
            objects.Remove(go);
        }
        else if (target is Component component)
        {
            if (component is MonoBehaviour script && script.awoken) Call(script, "OnDestroy");
            component.gameObject.components.Remove(component);
            StopCoroutines(c => c.owner == (object)component);
            invokes.RemoveAll(i => i.owner == (object)component);
        }
        target.destroyed = true;
    }

    static readonly Dictionary<(Type, string), MethodInfo> methods = new();

    /// <summary>Calls the method of that name, private ones too, with value when it takes a parameter; null when there is none.</summary>
    internal static object Call(MonoBehaviour script, string name, object value = null)
    {
        var key = (script.GetType(), name);
        if (!methods.TryGetValue(key, out var method))
            methods[key] = method = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name);
        if (method == null) return null;
        var args = method.GetParameters().Length == 0 ? null : new[] { value };
        return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
    {
        var coroutine = new Coroutine { owner = owner, routine = routine, name = name };
        coroutines.Add(coroutine);
        Advance(coroutine);
        return coroutine;
    }

    internal static void StopCoroutines(Predicate<Coroutine> match)
    {
        foreach (var coroutine in coroutines.Where(c => match(c))) coroutine.done = true;
        coroutines.RemoveAll(match);
    }

    // Runs a coroutine up to its next yield: WaitForSeconds waits game time, any other value a frame.
    static void Advance(Coroutine coroutine)
    {
        coroutine.frame = frame;
        if (coroutine.routine.MoveNext())
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        else
            StopCoroutines(c => c == coroutine);
    }
}

public sealed class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal string name;
    internal int frame;
    internal double resumeAt;
    internal bool done;
}

public sealed class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public enum KeyCode { Space = 32 }

public static class Input
{
    public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    public static float GetAxis(string axisName) => Engine.axes.GetValueOrDefault(axisName);
}

public static class Application
{
    public static int loadedLevel { get; internal set; }

    /// <summary>At the end of the frame, the objects are destroyed and the builder of that level makes the new ones.</summary>
    public static void LoadLevel(int index) => Engine.pendingLevel = index;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
