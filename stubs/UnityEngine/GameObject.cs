// Stand-in for the engine's GameObject (headless): real hierarchy and components, nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private readonly Transform tr;
        private bool active = true;
        private string tagName = "Untagged";
        internal bool isAsset;
        internal bool dontDestroyOnLoad;

        public GameObject(string name) : this(name, false)
        {
        }

        // asset: a prefab kept outside the scene (no messages, not found, not updated); Instantiate gives live copies.
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            if (!asset)
            {
                EngineLoop.sceneObjects.Add(this);
            }
        }

        // For the services' prefab loading: a GameObject outside the scene, to be instantiated.
        internal static GameObject CreateAsset(string name)
        {
            return new GameObject(name, true);
        }

        public Transform transform
        {
            get { return tr; }
        }

        public string tag
        {
            get { return tagName; }
            // Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
            // defined in the project's tag list.
            set { tagName = value; }
        }

        /// <summary>
        /// Any integer is stored here, unlike Unity, which rejects a layer outside 0 to 31 with an
        /// error.
        /// </summary>
        public int layer { get; set; }

        public bool CompareTag(string tag)
        {
            // A plain string comparison here, so an undefined tag just gives false, unlike Unity,
            // which logs an error for a tag that is not defined.
            return tagName == tag;
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = tr; (object)t != null; t = t.parentTr)
                {
                    if (!t.go.active)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed)
            {
                return;
            }
            EngineLoop.ChangeHierarchy(this, () => active = value);
        }

        internal void SetActiveRaw(bool value)
        {
            active = value;
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract
                || componentType == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add '" + componentType + "' to '" + name + "'.");
                return null;
            }
            if (destroyed)
            {
                return null;
            }
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null)
                {
                    AddComponent(rc.m_Type0);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !isAsset)
            {
                EngineLoop.behaviours.Add(mb);
                if (activeInHierarchy)
                {
                    EngineLoop.Activate(mb);
                }
            }
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                Type t = c.GetType();
                if ((t.Name == type || t.FullName == type) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            foreach (Component c in Collect(typeof(T), false, true))
            {
                return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            foreach (Component c in Collect(type, false, true))
            {
                return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> found = Collect(typeof(T), includeInactive, false);
            T[] result = new T[found.Count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = (T)(object)found[i];
            }
            return result;
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return Collect(type, false, false).ToArray();
        }

        // Depth-first over this object and its descendants; inactive objects are skipped unless asked for.
        private List<Component> Collect(Type type, bool includeInactive, bool firstOnly)
        {
            List<Component> found = new List<Component>();
            if (includeInactive || activeInHierarchy)
            {
                CollectFrom(this, type, includeInactive, firstOnly, found);
            }
            return found;
        }

        private static void CollectFrom(GameObject g, Type type, bool includeInactive, bool firstOnly,
            List<Component> found)
        {
            foreach (Component c in g.components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    found.Add(c);
                    if (firstOnly)
                    {
                        return;
                    }
                }
            }
            foreach (Transform child in g.tr.children)
            {
                if (child.destroyed || (!includeInactive && !child.go.active))
                {
                    continue;
                }
                CollectFrom(child.go, type, includeInactive, firstOnly, found);
                if (firstOnly && found.Count > 0)
                {
                    return;
                }
            }
        }

        // ---- finding ----

        // Finds an active object by name, or by a path "a/b" (a leading '/' means from a root object).
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            bool fromRoot = name[0] == '/';
            string path = fromRoot ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            foreach (GameObject g in EngineLoop.SceneOrder())
            {
                if (g.name != first || !g.activeInHierarchy || (fromRoot && g.tr.parentTr != null))
                {
                    continue;
                }
                if (rest == null)
                {
                    return g;
                }
                Transform t = g.tr.Find(rest);
                if (t != null && t.go.activeInHierarchy)
                {
                    return t.go;
                }
            }
            return null;
        }

        // ---- messages ----

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = Messages.SendToObject(this, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }
}
