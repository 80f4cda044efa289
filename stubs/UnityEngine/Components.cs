// Stand-in for the Unity engine (not Unity itself): the built-in components and assets that the
// scripts use. There is no renderer or sound device: art and clips are blank named objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>A body of mass 1 with no gravity or collisions: each physics step moves it by its velocity.</summary>
public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float rotation;

    public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    public void MoveRotation(float angle) => rotation = angle;
}

public class Collider2D : Behaviour { }
public class BoxCollider2D : Collider2D { }

public class Camera : Behaviour
{
    public float fieldOfView = 60;

    /// <summary>The enabled camera of an active object tagged MainCamera.</summary>
    public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
        .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

    /// <summary>Perspective projection from a camera looking down +z: pixels from the bottom left, z the depth.</summary>
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        var d = position - transform.position;
        float pixelsPerUnit = Screen.height / (2 * d.z * MathF.Tan(fieldOfView * MathF.PI / 360));
        return new Vector3(Screen.width / 2f + d.x * pixelsPerUnit, Screen.height / 2f + d.y * pixelsPerUnit, d.z);
    }
}

public static class Screen
{
    public static int width { get; private set; } = 640;
    public static int height { get; private set; } = 480;
    public static bool fullScreen { get; private set; }

    public static void SetResolution(int width, int height, bool fullscreen)
    {
        Screen.width = width;
        Screen.height = height;
        fullScreen = fullscreen;
    }
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float volume = 1;
    public bool isPlaying { get; private set; }

    /// <summary>The clips played with PlayOneShot, for a host to tell what was heard.</summary>
    [NonSerialized] public List<AudioClip> played = new();

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
    public void PlayOneShot(AudioClip clip) => played.Add(clip);
}

public class Renderer : Component
{
    public string sortingLayerName = "Default";
}

public class SpriteRenderer : Renderer
{
    public Sprite sprite;
    public Color color = Color.white;
}

public class GUIText : Behaviour
{
    public string text;
    public Color color = Color.white;
}

public class GUITexture : Behaviour
{
    public Texture texture;
    public Color color = Color.white;
}

public class ParticleSystem : Component { }
public class ParticleEmitter : Component { }
public class Light : Behaviour { }

public class AudioClip : Object { }
public class Sprite : Object { }
public class Texture : Object { }
public class Texture2D : Texture { }
