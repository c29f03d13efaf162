// Stand-in for the Unity engine (not Unity itself): objects, components and game objects,
// with only the members that the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// This Object does not override ==, so a destroyed object stays non-null, unlike Unity, where
    /// it compares equal to null.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                // Only this GameObject's own components are destroyed here, not its child objects,
                // unlike Unity, which destroys the children too.
                foreach (Component c in go.components.ToArray()) DestroyImmediate(c);
                return;
            }
            MonoBehaviour mb = obj as MonoBehaviour;
            if (mb != null) Host.Remove(mb);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        public GameObject()
        {
            name = "New Game Object";
            activeSelf = true;
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) Host.Add(mb);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T) return c as T;
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
