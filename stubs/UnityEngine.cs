// A plain stand-in for the Unity engine: what src/ and the start use.
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 positiveInfinity => new Vector3(1, 1, 1) * float.PositiveInfinity;
    float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => this == zero ? zero : this * (1 / magnitude);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
    public static float Distance(Vector3 a, Vector3 b) => (a + -b).magnitude;
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion { public float y; public static Quaternion identity; }

/// <summary>
/// Always 0.02 here; in Unity deltaTime varies per frame and reads fixedDeltaTime, 0.02 by default,
/// only inside FixedUpdate.
/// </summary>
public static class Time { public static float deltaTime => 0.02F; }

public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

public class Object
{
    /// <summary>
    /// Ignores original and rotation and gives an empty object at position; Unity clones the
    /// original with its components.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new GameObject { transform = { position = position } };

    /// <summary>
    /// Removes the object at once; Unity destroys it after the current frame.
    /// </summary>
    public static void Destroy(GameObject obj) => Scene.Current.objects.Remove(obj);
}

public class GameObject : Object
{
    public string tag;
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    public GameObject() { transform = AddComponent<Transform>(); Scene.Current.objects.Add(this); }
    public GameObject gameObject => this;
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string t) => tag == t;
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Collider : Component { }

public class SphereCollider : Collider { public float radius; }

// Keeps its world position and angle about up; Rotate swings its children round it.
public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
    float angle;
    public Quaternion rotation => new() { y = MathF.Sin(angle * MathF.PI / 360) };
    public Vector3 eulerAngles;

    public void Rotate(Vector3 eulers)
    {
        angle += eulers.y;
        float r = eulers.y * MathF.PI / 180, cos = MathF.Cos(r), sin = MathF.Sin(r);
        foreach (var child in Scene.Current.objects.Select(o => o.transform).Where(t => t.parent == this))
        {
            var d = child.position + -position;
            child.position = position + new Vector3(d.x * cos + d.z * sin, d.y, d.z * cos - d.x * sin);
        }
    }
}

public class Scene
{
    public static Scene Current;
    internal readonly List<GameObject> objects = new();
    readonly HashSet<MonoBehaviour> started = new();
    readonly HashSet<(Collider, Collider)> inside = new();

    public Scene() { Current = this; }

    public void Step()
    {
        var all = objects.SelectMany(o => o.components).ToList();
        Call(all.OfType<MonoBehaviour>().Where(started.Add), "Start");
        Call(all, "FixedUpdate");
        foreach (var trigger in all.OfType<SphereCollider>())
            foreach (var other in all.OfType<Collider>().Where(c => c != trigger))
            {
                if (Vector3.Distance(trigger.transform.position, other.transform.position) > trigger.radius) inside.Remove((trigger, other));
                else if (inside.Add((trigger, other))) Call(trigger.gameObject.components, "OnTriggerEnter", other);
            }
    }

    static void Call(IEnumerable<Component> components, string name, params object[] args)
    {
        // Finds only non-public methods, so a public Start or FixedUpdate is never called, unlike
        // Unity.
        foreach (var b in components.OfType<MonoBehaviour>())
            b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, args);
    }
}
