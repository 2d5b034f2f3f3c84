// A plain stand-in for the Unity engine: the members the scripts call, and one frame of its loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

    /// <summary>
    /// Prints only x and y, unlike Unity, which also prints z.
    /// </summary>
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
}

public struct Quaternion
{
    internal float turn;

    /// <summary>
    /// Keeps only the z angle, in radians; Unity's Euler also applies x and y.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { turn = z * MathF.PI / 180 };
}

public struct Color32(byte r, byte g, byte b, byte a)
{
    public byte r = r, g = g, b = b, a = a;
}

public class Object
{
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name + "(Clone)", original.components.Select(c => (Component)c.MemberwiseClone()));
        Engine.objects.Add(copy);
        return copy;
    }

    public static void Destroy(GameObject obj, float t) => obj.destroyAt ??= Time.time + t;
}

public class GameObject
{
    public string name;
    internal List<Component> components;
    internal float? destroyAt;

    public GameObject(string name, params Type[] components)
        : this(name, components.Prepend(typeof(Transform)).Select(type => (Component)Activator.CreateInstance(type)))
    {
    }

    internal GameObject(string name, IEnumerable<Component> components)
    {
        this.name = name;
        this.components = components.ToList();
        this.components.ForEach(c => c.gameObject = this);
    }

    public Transform transform => GetComponent<Transform>();

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;

    public void Translate(Vector3 by)
    {
        float cos = MathF.Cos(rotation.turn), sin = MathF.Sin(rotation.turn);
        position.x += by.x * cos - by.y * sin;
        position.y += by.x * sin + by.y * cos;
    }
}

public class MonoBehaviour : Component
{
    /// <summary>
    /// Unlike Unity, every yield must be a WaitForSeconds; yielding null or another instruction
    /// makes Engine.Resume throw an InvalidCastException.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public class Collider2D : Component
{
    public bool enabled = true;
}

public class BoxCollider2D : Collider2D { }

/// <summary>
/// This stub has no gravity: Step moves a body only by its velocity, while a dynamic Rigidbody2D in
/// Unity falls by default.
/// </summary>
public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class SpriteRenderer : Component
{
    public Color32 color;
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

public static class Time
{
    public static float deltaTime = 0.02f, time;
}

public static class Random
{
    static System.Random generator = new();

    public static int Range(int min, int max) => min + Math.Sign(max - min) * generator.Next(Math.Abs(max - min));
}

public static class Input
{
    public static string held = "";

    public static bool GetKey(string name) => held.Contains(name);

    /// <summary>
    /// Reads only w, a, s and d and takes any other axis name as vertical; Unity's default axes add
    /// the arrow keys, and an unknown name throws.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Key("d") - Key("a") : Key("w") - Key("s");

    static int Key(string name) => GetKey(name) ? 1 : 0;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool hasQuit;

    /// <summary>
    /// Only sets a flag; Unity closes the player.
    /// </summary>
    public static void Quit() => hasQuit = true;
}

public static class Engine
{
    public static Dictionary<string, Func<GameObject[]>> scenes = new();
    public static List<GameObject> objects = new();
    internal static string loading;
    static int frames;
    static HashSet<MonoBehaviour> started = new();
    static List<(float until, IEnumerator routine)> waits = new();
    static HashSet<(Collider2D, Collider2D)> contacts = new();

    public static void Load(string scene)
    {
        objects = scenes[scene]().ToList();
        waits.Clear();
        loading = null;
    }

    public static void Step()
    {
        Time.time = ++frames * Time.deltaTime;
        var behaviours = All<MonoBehaviour>();
        Send(behaviours.Where(started.Add), "Start");
        Send(behaviours, "FixedUpdate");
        foreach (var body in All<Rigidbody2D>())
        {
            body.transform.position.x += body.velocity.x * Time.deltaTime;
            body.transform.position.y += body.velocity.y * Time.deltaTime;
        }
        var live = All<Collider2D>().Where(c => c.enabled).ToList();
        var touching = live.SelectMany(a => live.Where(b => b != a && Near(a.transform.position, b.transform.position)), (a, b) => (a, b)).ToHashSet();
        foreach (var (a, b) in touching.Except(contacts))
        {
            Send(a.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter2D", b);
        }
        contacts = touching;
        Send(behaviours, "Update");
        foreach (var wait in waits.Where(w => w.until <= Time.time + 0.001f).ToList())
        {
            waits.Remove(wait);
            Resume(wait.routine);
        }
        objects.RemoveAll(o => o.destroyAt <= Time.time + 0.001f);
        if (loading != null)
        {
            Load(loading);
        }
    }

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            waits.Add((Time.time + ((WaitForSeconds)routine.Current).seconds, routine));
        }
    }

    static bool Near(Vector3 p, Vector3 q) => Math.Abs(p.x - q.x) < 1 && Math.Abs(p.y - q.y) < 1;

    static List<T> All<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();

    static void Send(IEnumerable<MonoBehaviour> to, string method, params object[] args)
    {
        foreach (var behaviour in to)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
    }
}
