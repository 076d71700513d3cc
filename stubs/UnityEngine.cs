// A plain stand-in for the Unity engine: only what the scripts in src/ call, and a frame loop (Engine.Frame).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.Math;

namespace UnityEngine;

public class Object
{
    public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public readonly List<Component> components = new();
    public readonly Transform transform;
    public string name;
    public int layer;
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public static GameObject Find(string name) => scene.Find(o => o.activeSelf && o.name == name);
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Awake and Start both run here, before AddComponent returns and so before fields set after
    /// it; Unity runs Start later, just before the component's first Update.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        c.Send("Awake");
        c.Send("Start");
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Send(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class MonoBehaviour : Component
{
    readonly List<IEnumerator> routines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add(routine);
    }

    internal void Step() => routines.RemoveAll(r => !(r.Current is WaitForSeconds w && Time.time < w.until || r.MoveNext()));
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new(1, 1, 1);
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 right => new(1, 0);
    public float magnitude => (float)Sqrt(x * x + y * y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

    public void Normalize()
    {
        float m = (float)Sqrt(x * x + y * y + z * z);
        this = new(x / m, y / m, z / m);
    }
}

public struct LayerMask
{
    public int value;
    public static implicit operator LayerMask(int value) => new() { value = value };
}

public class SerializeField : System.Attribute { }
public class WaitForEndOfFrame { }

public class WaitForSeconds
{
    public readonly float until;
    public WaitForSeconds(float seconds) => until = Time.time + seconds;
}

public enum KeyCode { Escape, Space }

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
    public static void LogError(object message) => System.Console.Error.WriteLine(message);
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;
}

public static class Time
{
    public static float deltaTime = 0.02f, time;
}

public static class Input
{
    public static float horizontal;
    public static List<KeyCode> keysDown = new();
    public static Vector3 mousePosition;
    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : 0;
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public class Camera : Component
{
    public static Camera main;
    public float orthographicSize = 5, aspect = 16f / 9;

    /// <summary>
    /// The last camera to wake becomes main here; Unity picks the camera tagged MainCamera.
    /// </summary>
    void Awake() => main = this;

    public Vector3 ScreenToWorldPoint(Vector3 p) =>
        transform.position + new Vector3((p.x - 540 * aspect) * orthographicSize / 540, (p.y - 540) * orthographicSize / 540, p.z);
}

public class Animator : Component
{
    public Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;
}

public class Collider2D : Component
{
    public Vector2 size;
    public bool isTrigger;

    internal bool Touches(Vector2 p, float radius)
    {
        float dx = Max(Abs(p.x - transform.position.x) - size.x / 2, 0);
        float dy = Max(Abs(p.y - transform.position.y) - size.y / 2, 0);
        return dx * dx + dy * dy <= radius * radius;
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    readonly HashSet<Collider2D> inside = new();

    public Vector2 position
    {
        get => transform.position;
        set => transform.position = new Vector3(value.x, value.y, transform.position.z);
    }

    public void MovePosition(Vector2 position) => this.position = position;

    // gravity, landing on solid boxes, triggers
    internal void Simulate()
    {
        velocity.y -= 9.81f * Time.deltaTime;
        Vector2 from = position;
        position += velocity * Time.deltaTime;
        foreach (var c in Engine.Active<Collider2D>().OrderBy(c => c.isTrigger))
        {
            float top = c.transform.position.y + c.size.y / 2;
            if (!c.isTrigger && from.y >= top && c.Touches(position, 0))
            {
                position = new Vector2(position.x, top);
                velocity.y = 0;
            }
            else if (c.isTrigger && (c.Touches(position, 0) ? inside.Add(c) : inside.Remove(c)))
            {
                // Trigger messages go only to behaviours on the trigger's object; Unity also sends
                // them to the other object.
                foreach (var b in c.gameObject.components.OfType<MonoBehaviour>())
                    b.Send(inside.Contains(c) ? "OnTriggerEnter2D" : "OnTriggerExit2D", GetComponent<Collider2D>());
            }
        }
    }
}

public static class Physics2D
{
    public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
        Engine.Active<Collider2D>().FirstOrDefault(c => (layerMask.value & 1 << c.gameObject.layer) != 0 && c.Touches(point, radius));
}

// one frame: Update, coroutines, FixedUpdate, physics, then the clock
public static class Engine
{
    internal static List<T> Active<T>() => GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    /// <summary>
    /// Each call is one frame of a fixed 0.02 s with exactly one FixedUpdate and physics step; in
    /// Unity frame time varies and a frame may run zero or several fixed steps.
    /// </summary>
    public static void Frame()
    {
        Active<MonoBehaviour>().ForEach(b => b.Send("Update"));
        Active<MonoBehaviour>().ForEach(b => b.Step());
        Active<MonoBehaviour>().ForEach(b => b.Send("FixedUpdate"));
        Active<Rigidbody2D>().ForEach(r => r.Simulate());
        Time.time += Time.deltaTime;
    }
}
