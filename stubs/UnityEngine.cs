// Plain stand-in for the Unity engine: called members only. Position, turn and scale are
// world values: a parent is kept, not applied.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Quaternion { internal Vector3 eulerAngles; }

public struct Rect
{
    public Vector2 size, center;
    public float xMin => center.x - size.x / 2;
    public float xMax => center.x + size.x / 2;
    public float yMin => center.y - size.y / 2;
    public float yMax => center.y + size.y / 2;
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180;
    public static float Sin(float f) => MathF.Sin(f);
    public static float Cos(float f) => MathF.Cos(f);
    /// <summary>
    /// This stub uses a fixed tolerance of 1e-5, while Unity's Approximately scales its tolerance
    /// with the larger magnitude.
    /// </summary>
    public static bool Approximately(float a, float b) => MathF.Abs(a - b) < 1e-5f;
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
    {
        var copy = new GameObject { transform = { position = position, rotation = rotation, parent = parent, localScale = original.transform.localScale } };
        original.components.ForEach(component => copy.AddComponent(component.Clone()));
        return copy;
    }
}

public abstract class Component
{
    public GameObject gameObject;
    internal abstract Component Clone();
}

public class GameObject
{
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();
    public T GetComponent<T>() where T : Component => components.Find(component => component is T) as T;

    internal T AddComponent<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
}

public class Transform
{
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation;
    public Transform parent;
    public Vector3 lossyScale => localScale;
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }

    // Scales, turns about Y as Unity does (a yaw of 90 takes +X to -Z), then moves.
    public Vector3 TransformPoint(Vector3 p)
    {
        // Only the Y angle is applied and the X and Z angles are ignored, unlike Unity, which
        // applies the whole rotation.
        float yaw = eulerAngles.y * Mathf.Deg2Rad, sin = Mathf.Sin(yaw), cos = Mathf.Cos(yaw), x = p.x * localScale.x, z = p.z * localScale.z;
        return new Vector3(position.x + x * cos + z * sin, position.y + p.y * localScale.y, position.z - x * sin + z * cos);
    }
}
