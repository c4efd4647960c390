// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts call, enough for a console program to do the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
    public string name;

    // No scene is ever unloaded here, so every object already outlives a scene load.
    public static void DontDestroyOnLoad(Object target) {}
}

public class Component : Object {
    public GameObject gameObject;

    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>() where T : Component {
        return gameObject.GetComponent<T>();
    }

    // Calls the method on every component of the object, as the engine calls Start and LateUpdate.
    public void SendMessage(string methodName) {
        foreach(Component c in gameObject.components.ToList()) {
            MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if(method != null) {
                method.Invoke(c, null);
            }
        }
    }
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {}

public class GameObject : Object {
    internal List<Component> components = new List<Component>();
    public Transform transform;
    public bool activeSelf = true;

    public GameObject(string name) {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component {
        return components.OfType<T>().FirstOrDefault();
    }

    public void SetActive(bool value) {
        activeSelf = value;
    }
}

// Objects have no parents here, so the world position is the local one.
public class Transform : Component {
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Vector3 position { get { return localPosition; } set { localPosition = value; } }
}

public record struct Vector3(float x, float y, float z);

public record struct Rect(float x, float y, float width, float height);

public class Camera : Behaviour {
    // The first camera made.
    public static Camera main;
    public Rect rect = new Rect(0, 0, 1, 1);
    public float orthographicSize = 5;

    public Camera() {
        if(main == null) {
            main = this;
        }
    }

    // An orthographic camera over the whole screen, centred on its transform.
    public Vector3 WorldToScreenPoint(Vector3 p) {
        Vector3 c = transform.position;
        float pixelsPerUnit = Screen.height / (2 * orthographicSize);
        return new Vector3(Screen.width / 2f + (p.x - c.x) * pixelsPerUnit, Screen.height / 2f + (p.y - c.y) * pixelsPerUnit, p.z - c.z);
    }
}

public static class Screen {
    public static int width = 1280;
    public static int height = 720;
}

public static class Debug {
    public static void Log(object message) {
        Console.WriteLine(message);
    }
}

public enum RuntimePlatform { LinuxPlayer, Android }

public static class Application {
    // This machine's desktop player.
    public static readonly RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

    // There are no scenes here: a load records the scene's name.
    public static string loadedLevelName;

    public static void LoadLevel(string name) {
        loadedLevelName = name;
        Debug.Log("LoadLevel " + name);
    }

    public static void LoadLevelAsync(string name) {
        LoadLevel(name);
    }
}

public static class SystemInfo {
    public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
}

public static class Mathf {
    public static int Min(int a, int b) { return Math.Min(a, b); }
    public static int Max(int a, int b) { return Math.Max(a, b); }
}

public class ExecuteInEditMode : Attribute {}

public class RequireComponent : Attribute {
    public RequireComponent(Type type) {}
}

public class AddComponentMenu : Attribute {
    public AddComponentMenu(string menuName) {}
}

}
