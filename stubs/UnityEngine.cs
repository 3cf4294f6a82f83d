// A plain stand-in for Unity, which can't be had here: no physics, no rendering.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Space }

public struct Quaternion { public static Quaternion identity; }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public static class Mathf { public static float Abs(float f) => System.Math.Abs(f); }

/// <summary>
/// A fixed 0.02 here, unlike Unity, where deltaTime varies from frame to frame.
/// </summary>
public static class Time { public const float deltaTime = 0.02f; }

public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }

public static class Application { public static bool quit; public static void Quit() => quit = true; }

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Input
{
    public static float horizontal;
    public static bool space;
    internal static bool spaceBefore;

    /// <summary>
    /// Ignores the axis name and returns one shared value, unlike Unity, which reads the named
    /// axis.
    /// </summary>
    public static float GetAxis(string axisName) => horizontal;
    public static bool GetKey(KeyCode key) => space;
    public static bool GetKeyUp(KeyCode key) => spaceBefore && !space;
}

public class WaitForSeconds(float seconds) { public float seconds = seconds; }

public class Object
{
    /// <summary>
    /// Removes the object at once and only if it is a GameObject, unlike Unity, which destroys at
    /// the end of the frame.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new(original.tag, original.components.ConvertAll(c => (Component)c.MemberwiseClone()).ToArray());
        copy.transform.localPosition = position;
        Engine.scene.Add(copy);
        original.children.ForEach(child => Instantiate(child, child.transform.localPosition, rotation).transform.parent = copy.transform);
        copy.SendMessage("Awake");
        // Start runs here right away, unlike Unity, which runs it just before the object's first
        // Update.
        copy.SendMessage("Start");
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    public List<Component> components;
    public List<GameObject> children = new();

    public GameObject(string tag, params Component[] components)
    {
        this.tag = tag;
        this.components = new(components);
        this.components.ForEach(c => c.gameObject = this);
        transform = new Transform { gameObject = this };
    }

    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.tag == tag);

    public void SendMessage(string methodName, object value = null) =>
        components.ForEach(c => c.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(c, value == null ? null : new[] { value }));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Transform parent;
    public Vector3 right => new(1, 0, 0);
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        routine.MoveNext();
        Engine.coroutines.Add(routine);
    }
}

public class Collider2D : Component { public bool enabled = true; }

public class PolygonCollider2D : Collider2D { }

public class Collision2D { public GameObject gameObject; }

public class SpriteRenderer : Component { public bool flipX; }

public class Animator : Component
{
    public Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
}

public class Rigidbody2D : Component
{
    public Vector3 velocity;
    /// <summary>
    /// Only x changes and mass is ignored, unlike Unity.
    /// </summary>
    public void AddForce(Vector3 force) => velocity.x += force.x * Time.deltaTime;
    void FixedUpdate() => transform.localPosition.x += velocity.x * Time.deltaTime;
}

public static class Engine
{
    public static List<GameObject> scene = new();
    public static List<IEnumerator> coroutines = new();

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds && !Application.quit; t += Time.deltaTime)
        {
            List<GameObject> objects = scene.GetRange(0, scene.Count);
            objects.ForEach(o => o.SendMessage("FixedUpdate"));
            objects.ForEach(o => o.SendMessage("Update"));
            coroutines.RemoveAll(r => (((WaitForSeconds)r.Current).seconds -= Time.deltaTime) <= 0 && !r.MoveNext());
            Input.spaceBefore = Input.space;
        }
    }
}
