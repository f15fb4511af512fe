// Stand-in for the Unity engine (UnityEngine.dll), which can't be had here: only the members that
// src/Scripts call, plus what Unity's player owns (PlayerLoop, Input.Set, SceneManager.scenes).
// It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool hasQuit { get; internal set; }

    public static void Quit() => hasQuit = true;
}

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
}

public enum KeyCode { Escape }

public static class Input
{
    static readonly HashSet<string> held = new(), down = new(), up = new();

    // The host: a button or key (Jump, Escape) goes down or up before the frame.
    public static void Set(string name, bool isDown)
    {
        (isDown ? down : up).Add(name);
        if (isDown) held.Add(name); else held.Remove(name);
    }

    public static bool GetButton(string buttonName) => held.Contains(buttonName);
    public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());

    internal static void Clear(bool all)
    {
        down.Clear();
        up.Clear();
        if (all) held.Clear();
    }
}

public struct Color
{
    public float a;
}

public struct Vector3
{
    public float x;

    public static Vector3 left => new() { x = -1 };
    public static Vector3 operator *(Vector3 v, float d) => new() { x = v.x * d };
}

public class Transform
{
    public Vector3 position;

    public void Translate(Vector3 translation) => position.x += translation.x;
}

public class Sprite
{
    public string name;
}

public class GameObject
{
    internal static readonly List<GameObject> all = new();

    public string name;
    public Transform transform = new();
    readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }

    public static GameObject Find(string name) => all.Find(o => o.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        // Unlike Unity, which calls Awake as a component is added, this stub calls no Awake or
        // OnEnable, here or anywhere else.
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
}

public class Component
{
    public GameObject gameObject { get; internal set; }
}

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class WaitForSeconds(float seconds)
{
    public readonly float seconds = seconds;
}

public class MonoBehaviour : Component
{
    bool started;
    readonly Dictionary<IEnumerator, float> routines = new(); // routine -> game time it resumes at

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines[routine] = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        else
            routines.Remove(routine);
    }

    public void StopCoroutine(IEnumerator routine) => routines.Remove(routine);

    void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(this, null);

    internal void Tick()
    {
        if (!started) Call("Start");
        started = true;
        Call("Update");
    }

    internal void ResumeDue()
    {
        foreach (var routine in routines.Where(r => r.Value <= Time.time).Select(r => r.Key).ToList())
            if (routines.ContainsKey(routine)) StartCoroutine(routine);
    }
}

// What Unity's player does each frame; the host calls it.
public static class PlayerLoop
{
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var scripts = GameObject.all.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        scripts.ForEach(s => s.Tick());
        scripts.ForEach(s => s.ResumeDue());
        Input.Clear(false);
        SceneManagement.SceneManager.EndFrame();
    }

    // A fresh player: no game time, input, objects, scene to load or quit.
    public static void Reset()
    {
        Time.time = 0;
        Input.Clear(true);
        GameObject.all.Clear();
        SceneManagement.SceneManager.toLoad = -1;
        Application.hasQuit = false;
    }
}
