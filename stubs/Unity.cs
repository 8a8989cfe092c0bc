// Stand-in for the Unity engine, which can't be had here: only what the scripts, the example
// and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    public static implicit operator bool(Object o) => o != null && GameObject.scene.Contains(o as GameObject ?? ((Component)o).gameObject);
    /// <summary>
    /// Removes the object at once and calls no OnDestroy; Unity defers destruction to the end of
    /// the frame.
    /// </summary>
    public static void Destroy(GameObject o) => GameObject.scene.Remove(o);
    public static T Instantiate<T>(T original) where T : Component
    {
        var from = original.gameObject;
        // The copy always starts active, unlike Unity, where an inactive original gives an
        // inactive clone; so copies of the inactive bug template do appear.
        var copy = new GameObject(from.name) { transform = from.transform.Copy() };
        foreach (var c in from.components) copy.components.Add((Component)c.MemberwiseClone());
        copy.components.ForEach(c => c.gameObject = copy);
        copy.SendMessage("Awake");
        copy.SendMessage("OnEnable");
        return copy.GetComponent<T>();
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string name;
    public List<Component> components = new();
    public Transform transform = new();
    public bool activeSelf = true;
    public GameObject(string name) { this.name = name; scene.Add(this); }
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        Player.Call(c, "Awake");
        // Awake runs even on an inactive object here, whereas Unity delays it until the object is
        // first activated.
        if (activeSelf) Player.Call(c, "OnEnable");
        return c;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Deactivating calls no OnDisable, unlike Unity.
    /// </summary>
    public void SetActive(bool value) { if (value && !activeSelf) { activeSelf = true; SendMessage("OnEnable"); } activeSelf = value; }
    public void SendMessage(string methodName, object value = null) { foreach (var c in components.ToList()) Player.Call(c, methodName, value); }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform
{
    public Vector3 position, up, localScale = new(1, 1, 1);
    internal Transform Copy() => (Transform)MemberwiseClone();
}

public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) => Player.Run(this, routine); }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 zero => default;
    public Vector2 normalized => this * (x == 0 && y == 0 ? 0 : 1 / MathF.Sqrt(x * x + y * y));
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 zero => default;
    /// <summary>
    /// A zero vector becomes NaN here, while Unity leaves it at zero.
    /// </summary>
    public void Normalize() => this = this * (1 / MathF.Sqrt(x * x + y * y + z * z));
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    /// <summary>
    /// Prints only x and y with one decimal, unlike Unity, which prints z too.
    /// </summary>
    public override string ToString() => $"({x:0.0}, {y:0.0})";
}

public static class Mathf { public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f); }

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
    public static Vector2 insideUnitCircle => new Vector2(Range(-1f, 1f), Range(-1f, 1f)) is var v && v.x * v.x + v.y * v.y <= 1 ? v : insideUnitCircle;
}

public static class Time { public static float deltaTime; }
// Counts down while waited for: scripts yield a new one each time.
public class WaitForSeconds { public float left; public WaitForSeconds(float seconds) => left = seconds; }
public enum KeyCode { None, Space }

public static class Input
{
    // A button pressed in one step is up in the next.
    public static KeyCode keyDown;
    public static bool mouseDown, mouseUp;
    public static Vector3 mousePosition;
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
    public static bool GetMouseButtonDown(int button) => mouseDown;
    public static bool GetMouseButton(int button) => mouseDown;
    public static bool GetMouseButtonUp(int button) => mouseUp;
}

public static class Debug { public static void DrawLine(Vector3 start, Vector3 end) { } }
public class Animator : Component { public string state; public void Play(string stateName) => state = stateName; }
public class ParticleSystem : Component { public void Emit(int count) { } }
public class AudioClip { }
public class AudioSource : Component { public void PlayOneShot(AudioClip clip) { } }
public enum ForceMode2D { Impulse }
public class Rigidbody2D : Component { public Vector2 velocity; public void AddForce(Vector2 force, ForceMode2D mode) => velocity += (Vector3)force; }

// A 1x1 square round its object's position.
public class Collider2D : Component
{
    internal bool Near(Vector2 p, float distance) => MathF.Abs(p.x - transform.position.x) < distance && MathF.Abs(p.y - transform.position.y) < distance;
}

public class Collision2D { public Collider2D collider; }
public struct LayerMask { public int value; public static implicit operator int(LayerMask mask) => mask.value; }
public struct RaycastHit2D { public Collider2D collider; public Vector2 point; }

public static class Physics2D
{
    /// <summary>
    /// Ignores direction, distance and layer mask, and returns the first active collider within
    /// half a unit of the origin on each axis; Unity casts along the direction.
    /// </summary>
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
        new() { collider = Player.Colliders().FirstOrDefault(c => c.Near(origin, .5f)), point = origin };
}

public struct Ray { public Vector3 origin; }
public struct RaycastHit { public Vector3 point; public Vector2 textureCoord; }

public static class Physics
{
    // The TV screen fills the main camera's view.
    public static bool Raycast(Ray ray, out RaycastHit hit) =>
        (hit = new() { point = ray.origin, textureCoord = ray.origin }).textureCoord is { x: >= 0 and <= 1, y: >= 0 and <= 1 };
}

public class Camera : Component
{
    public static Camera main;
    public Ray ScreenPointToRay(Vector3 position) => new() { origin = new(position.x / 1024, position.y / 768) };
    public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3(position.x - 512, position.y - 384) * (5 / 384f);
}

public static class Player
{
    static List<(MonoBehaviour owner, IEnumerator steps)> routines = new();
    static HashSet<Component> started = new();

    public static void Load() => GameObject.scene.Clear();

    internal static void Call(Component c, string method, object value = null) =>
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });

    internal static void Run(MonoBehaviour owner, IEnumerator steps) { if (steps.MoveNext()) routines.Add((owner, steps)); }

    internal static IEnumerable<Collider2D> Colliders() =>
        GameObject.scene.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>()).Where(c => c);

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var waiting = routines.ToList();
        var live = GameObject.scene.Where(o => o.activeSelf).ToList();
        foreach (var c in live.SelectMany(o => o.components).ToList()) if (c && started.Add(c)) Call(c, "Start");
        foreach (var o in live) if (o) o.SendMessage("FixedUpdate");
        foreach (var o in live) if (o.GetComponent<Rigidbody2D>() is { } body) o.transform.position += body.velocity * deltaTime;
        var colliders = Colliders().ToList();
        foreach (var a in colliders)
            foreach (var b in colliders)
                if (a != b && a && b && a.Near(b.transform.position, 1)) a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
        foreach (var o in live) if (o) o.SendMessage("Update");
        // One started in this step waits for the next.
        foreach (var r in waiting)
            if (!r.owner || !(r.steps.Current is WaitForSeconds w && (w.left -= deltaTime) > 0) && !r.steps.MoveNext()) routines.Remove(r);
        Input.mouseUp = Input.mouseDown;
        Input.mouseDown = false;
        Input.keyDown = KeyCode.None;
    }
}
