// A plain stand-in for Unity: only the engine members that src/ and example/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class Header : Attribute
    {
        public Header(string header)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AudioClip
    {
    }

    public struct Quaternion
    {
        public float z;

        public static Quaternion Euler(float x, float y, float z)
        {
            // Stores only the z angle in degrees. Unity's Euler instead returns a unit quaternion
            // whose z is not the angle, and the readouts and tests rely on reading degrees here.
            return new Quaternion { z = z };
        }
    }

    public class GameObject
    {
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return (T)gameObject.components.Find(component => component is T);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Quaternion localRotation { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Dropdown : Component
    {
        public int value { get; set; }
    }
}
