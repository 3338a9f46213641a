// Stand-in for the engine's Component (headless): belongs to a GameObject and forwards lookups to it.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return (object)go != null ? go.transform : null; } }

        // The engine's old shortcut to the object's Renderer.
        public Renderer renderer
        {
            get { return (object)go != null ? go.GetComponent<Renderer>() : null; }
        }

        internal override string GetName()
        {
            return (object)go != null ? go.name : base.GetName();
        }

        internal override void SetName(string value)
        {
            if ((object)go != null)
            {
                go.name = value;
            }
            else
            {
                base.SetName(value);
            }
        }

        /// <summary>
        /// Unlike Unity's Component, this one has no GetComponents, GetComponentInParent,
        /// CompareTag or SendMessage, and no tag property.
        /// </summary>
        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return go.GetComponent(type);
        }

        public T GetComponentInChildren<T>()
        {
            return go.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return go.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return go.GetComponentsInChildren(type);
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
