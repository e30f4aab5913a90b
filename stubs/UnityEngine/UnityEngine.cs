// A stand-in for the Unity engine, not the engine: only the members that the game's scripts, the
// example and the tests call, so the scripts build and run outside Unity. The scene is one shared
// list of live GameObjects; the example plays the engine's part by sending Start and Update.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    // Copies a GameObject with its components and children; fields of the copy that point
    // inside the original point at the copy's own objects.
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
        GameObject copy = ((GameObject)original).Copy(copies);
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (Object o in copies.Values)
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object value = f.GetValue(o);
                if (value is Object single && copies.ContainsKey(single))
                    f.SetValue(o, copies[single]);
                else if (value is Object[] many)
                {
                    Object[] pointed = (Object[])many.Clone();
                    for (int i = 0; i < pointed.Length; i++)
                        if (pointed[i] != null && copies.ContainsKey(pointed[i]))
                            pointed[i] = copies[pointed[i]];
                    f.SetValue(o, pointed);
                }
            }
        return copy;
    }

    // Takes a GameObject and its children out of the scene.
    public static void Destroy(Object obj)
    {
        GameObject gameObject = (GameObject)obj;
        GameObject.scene.Remove(gameObject);
        foreach (Transform child in gameObject.transform.children)
            Destroy(child.gameObject);
    }

    // Live components of type T, in the order their objects joined the scene.
    public static T[] FindObjectsOfType<T>()
    {
        return GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    internal Object MemberwiseCopy()
    {
        return (Object)MemberwiseClone();
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
}

public class MonoBehaviour : Component
{
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T GetComponentInChildren<T>()
    {
        T found = GetComponent<T>();
        foreach (Transform child in transform.children)
            if (found == null)
                found = child.gameObject.GetComponentInChildren<T>();
        return found;
    }

    public static GameObject Find(string name)
    {
        return scene.FirstOrDefault(g => g.name == name);
    }

    // Calls the method, public or not, on each MonoBehaviour that has it; its exceptions pass.
    public void SendMessage(string methodName)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    internal GameObject Copy(Dictionary<Object, Object> copies)
    {
        GameObject copy = new GameObject(name);
        copies[this] = copy;
        copies[transform] = copy.transform;
        copy.transform.position = transform.position;
        copy.transform.rotation = transform.rotation;
        copy.transform.localScale = transform.localScale;
        foreach (Component component in components.Where(c => c != transform))
        {
            Component copied = (Component)component.MemberwiseCopy();
            copy.components.Add(copied);
            copies[component] = copied;
        }
        foreach (Transform child in transform.children)
            child.gameObject.Copy(copies).transform.SetParent(copy.transform);
        return copy;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = new Quaternion(0, 0, 0, 1);
    public Vector3 localScale = new Vector3(1, 1, 1);
    internal List<Transform> children = new List<Transform>();

    public Transform GetChild(int index)
    {
        return children[index];
    }

    public void SetParent(Transform parent)
    {
        parent.children.Add(this);
    }

    // The direction turned by the inverse of rotation: v + 2w(u x v) + 2u x (u x v), u = -xyz.
    public Vector3 InverseTransformDirection(Vector3 direction)
    {
        float x = -rotation.x, y = -rotation.y, z = -rotation.z, w = rotation.w;
        float tx = 2 * (y * direction.z - z * direction.y);
        float ty = 2 * (z * direction.x - x * direction.z);
        float tz = 2 * (x * direction.y - y * direction.x);
        return new Vector3(direction.x + w * tx + y * tz - z * ty,
            direction.y + w * ty + z * tx - x * tz,
            direction.z + w * tz + x * ty - y * tx);
    }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
}

public static class Mathf
{
    public static float Abs(float f) { return System.Math.Abs(f); }
}

public enum KeyCode { A, B, C }

public static class Input
{
    // Not the engine's: the keys held this frame, filled by the example and the tests.
    public static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
    public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }
}

public class Animator : Component
{
    Dictionary<string, int> integers = new Dictionary<string, int>();
    public void SetInteger(string name, int value) { integers[name] = value; }
    public int GetInteger(string name) { return integers.GetValueOrDefault(name); }
}

public class Rigidbody : Component
{
    public float maxAngularVelocity = 7, drag, angularDrag = 0.05f;
}

public class Collider : Component
{
    public bool enabled = true;
}

public class MeshCollider : Collider
{
}

public static class Physics
{
    static HashSet<(int, int)> ignored = new HashSet<(int, int)>();

    public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
    {
        if (ignore)
            ignored.Add(Pair(layer1, layer2));
        else
            ignored.Remove(Pair(layer1, layer2));
    }

    public static bool GetIgnoreLayerCollision(int layer1, int layer2)
    {
        return ignored.Contains(Pair(layer1, layer2));
    }

    static (int, int) Pair(int layer1, int layer2)
    {
        return (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));
    }
}

public static class Debug
{
    public static void Log(object message) { System.Console.WriteLine(message); }
}
