// Stand-in for the Unity engine (not Unity itself): objects, components and scripts, with the
// members that the game's scripts call, in Unity's form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    string objectName;

    public virtual string name { get => objectName; set => objectName = value; }

    /// <summary>Clones a GameObject, or the object of a component, with a copy of each component's
    /// public fields and a Transform of its own at position and rotation; returns the clone of original.</summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var source = original as GameObject ?? ((Component)original).gameObject;
        var copy = new GameObject(source.name + "(Clone)", false) { tag = source.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var part in source.components.Where(c => c is not Transform))
        {
            var clone = (Component)Activator.CreateInstance(part.GetType());
            for (var type = part.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
                    field.SetValue(clone, field.GetValue(part));
            if (clone is Behaviour behaviour) behaviour.enabled = ((Behaviour)part).enabled;
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        copy.SetActive(source.activeSelf);
        return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
    }

    /// <summary>Destroys obj at the end of the frame, or t seconds later.</summary>
    public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((Engine.time + t, obj));

    public static bool operator ==(Object a, Object b)
    {
        bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
        return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => o != null;
    public override bool Equals(object other) => other is Object o && this == o;
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => name;
}

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new();
    bool active;
    public string tag = "Untagged";

    public GameObject(string name = "New Game Object") : this(name, true) { }

    internal GameObject(string name, bool active, bool inScene = true)
    {
        this.name = name;
        this.active = active;
        if (inScene) Engine.objects.Add(this);
        components.Add(new Transform { gameObject = this });
    }

    public Transform transform => (Transform)components[0];
    public GameObject gameObject => this;
    public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
    public bool activeSelf => active;
    public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>Activating runs the Awake of scripts not yet awoken; deactivating stops the coroutines of its scripts.</summary>
    public void SetActive(bool value)
    {
        active = value;
        Engine.Refresh();
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.Refresh();
        return component;
    }

    /// <summary>The first active object of that name, or null.</summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

    /// <summary>Calls methodName on every script of this object, private ones too, with value when the method takes one.</summary>
    public void SendMessage(string methodName, object value = null)
    {
        if (!activeInHierarchy) return;
        foreach (var script in components.OfType<MonoBehaviour>().ToArray())
            Engine.Call(script, methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
    public Renderer renderer => GetComponent<Renderer>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

    public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);

    /// <summary>Stops the coroutines of this script that were started by that name.</summary>
    public void StopCoroutine(string methodName) => Engine.StopCoroutines(c => c.owner == (object)this && c.name == methodName);

    public void Invoke(string methodName, float time) => Engine.invokes.Add((Engine.time + time, this, methodName));
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;

    public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
}
