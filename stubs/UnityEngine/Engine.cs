// A plain stand-in for the Unity engine: the members the game's scripts call, and a frame loop for the host.
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly List<GameObject> objects = new();
    internal static readonly List<GameObject> destroyed = new();
    internal static readonly List<(MonoBehaviour script, string method, float due, float rate)> invokes = new();
    internal const float step = 0.02f;
    internal static float time;

    /// <summary>
    /// Each call runs exactly one FixedUpdate and physics step of 0.02 s, whereas Unity runs as
    /// many fixed steps as the elapsed time needs, from none to several per frame.
    /// </summary>
    public static void Frame(params KeyCode[] held)
    {
        Input.before = Input.held;
        Input.held = held;
        foreach (var script in All<MonoBehaviour>().Where(s => !s.started))
        {
            script.started = true;
            script.Send("Start");
        }
        foreach (var script in All<MonoBehaviour>()) script.Send("FixedUpdate");
        Physics.Step();
        foreach (var script in All<MonoBehaviour>()) script.Send("Update");
        for (int i = 0; i < invokes.Count; i++)
        {
            var (script, method, due, rate) = invokes[i];
            if (due > time || !objects.Contains(script.gameObject)) continue;
            invokes[i] = (script, method, due + rate, rate);
            script.Send(method);
        }
        foreach (var gone in destroyed)
        {
            objects.Remove(gone);
            // As in the engine, a destroyed object has no components to get any more.
            gone.components.Clear();
        }
        destroyed.Clear();
        time += step;
    }

    internal static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();
}

public class Object
{
    public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
}

public class GameObject : Object
{
    public string name = "New Game Object", tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject()
    {
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public static GameObject CreatePrimitive(PrimitiveType type)
    {
        var primitive = new GameObject { name = type.ToString() };
        primitive.AddComponent<MeshFilter>().mesh = new Mesh();
        primitive.AddComponent<MeshRenderer>();
        primitive.AddComponent<BoxCollider>();
        return primitive;
    }

    public static implicit operator bool(GameObject exists) => Engine.objects.Contains(exists);

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.invokes.Add((this, methodName, Engine.time + time, repeatRate));

    // Messages are found by name, private ones too; a script's exception is logged and the frame goes on.
    internal void Send(string message, params object[] arguments)
    {
        try
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, arguments);
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine(e.InnerException);
        }
    }
}

public class Transform : Component
{
    Transform parentTransform;
    Vector3 offset; // from the parent, or the world position when there is none
    public Quaternion rotation;
    public Vector3 localScale = new(1, 1, 1);

    /// <summary>
    /// A child's world position here is just its parent's position plus the offset; Unity also
    /// rotates and scales that offset by the parent's rotation and scale.
    /// </summary>
    public Vector3 position
    {
        get => parentTransform == null ? offset : parentTransform.position + offset;
        set => offset = parentTransform == null ? value : value - parentTransform.position;
    }

    public Transform parent
    {
        get => parentTransform;
        set
        {
            var world = position;
            parentTransform = value;
            position = world;
        }
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    internal float this[int axis]
    {
        get => axis == 0 ? x : axis == 1 ? y : z;
        set
        {
            if (axis == 0) x = value;
            else if (axis == 1) y = value;
            else z = value;
        }
    }

    internal Vector3 Times(float factor) => new(x * factor, y * factor, z * factor);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion
{
    public Vector3 eulerAngles;
    /// <summary>
    /// Angles are kept as given, so -90 on y reads back as -90, where Unity's eulerAngles reads it
    /// back as 270.
    /// </summary>
    public static Quaternion Euler(Vector3 euler) => new() { eulerAngles = euler };
}

public static class Mathf
{
    public const float Infinity = float.PositiveInfinity;
}

public enum KeyCode { A, D, J, Space }

public static class Input
{
    internal static KeyCode[] held = [], before = [];
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
}

public enum PrimitiveType { Cube }

public class Mesh { }

public class MeshFilter : Component
{
    public Mesh mesh;
}

public class MeshRenderer : Component { }
