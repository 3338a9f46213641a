// Stand-in for the engine's Object (headless): names, instance ids, engine null semantics, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable SYSLIB0050 // the [Serializable]/[NonSerialized] flags are read, not used to serialize

namespace UnityEngine
{
    public class Object
    {
        private static int nextId = 1;
        private int instanceId;
        private string objName;
        internal bool destroyed;
        internal bool dying;

        public Object()
        {
            instanceId = nextId++;
        }

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        public HideFlags hideFlags { get; set; }

        internal virtual string GetName()
        {
            return objName;
        }

        internal virtual void SetName(string value)
        {
            objName = value;
        }

        public int GetInstanceID()
        {
            return instanceId;
        }

        internal void NewInstanceId()
        {
            instanceId = nextId++;
        }

        internal object ShallowCopy()
        {
            return MemberwiseClone();
        }

        public static Object Instantiate(Object original)
        {
            if ((object)original == null || original.destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return Cloner.Clone(original);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj == null || obj.destroyed)
            {
                return;
            }
            EngineLoop.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if ((object)obj == null || obj.destroyed)
            {
                return;
            }
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component c = target as Component;
            if (c != null)
            {
                go = c.gameObject;
            }
            if ((object)go != null && !go.destroyed)
            {
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    // Instantiate's copying: a GameObject (or a component's GameObject) is copied with its whole hierarchy, every
    // component with its fields (public and private; references into the copied hierarchy point to the copies, other
    // references are kept; arrays and lists are new ones; [Serializable] plain objects are copied; dictionaries,
    // other collections, delegates and [NonSerialized] fields keep the new component's own initial value); the
    // copies then get Awake/OnEnable. Any other Object is copied memberwise.
    internal static class Cloner
    {
        private const int MaxDepth = 7;
        private static readonly MethodInfo memberwiseClone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original)
        {
            Component srcComp = original as Component;
            GameObject srcGo = srcComp != null ? srcComp.go : original as GameObject;
            if ((object)srcGo == null)
            {
                Object copy = (Object)original.ShallowCopy();
                copy.NewInstanceId();
                copy.destroyed = false;
                copy.dying = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            List<GameObject> created = new List<GameObject>();
            GameObject root = CopyTree(srcGo, null, map, sources, created);
            root.name = srcGo.name + "(Clone)";
            Transform rt = root.transform;
            rt.localPos = srcGo.transform.position;
            rt.localRot = srcGo.transform.rotation;
            rt.localScl = srcGo.transform.localScl;
            foreach (Component src in sources)
            {
                CopyFields(src, map[src], map);
            }
            foreach (GameObject g in created)
            {
                EngineLoop.behaviours.AddRange(EngineLoop.Behaviours(g));
            }
            foreach (GameObject g in created)
            {
                if (g.destroyed || !g.activeInHierarchy)
                {
                    continue;
                }
                foreach (MonoBehaviour mb in EngineLoop.Behaviours(g))
                {
                    if (g.activeInHierarchy)
                    {
                        EngineLoop.Activate(mb);
                    }
                }
            }
            return srcComp != null ? map[srcComp] : root;
        }

        private static GameObject CopyTree(GameObject src, GameObject parent, Dictionary<Object, Object> map,
            List<Component> sources, List<GameObject> created)
        {
            GameObject g = new GameObject(src.name, false);
            g.SetActiveRaw(src.activeSelf);
            g.tag = src.tag;
            g.layer = src.layer;
            g.hideFlags = src.hideFlags;
            map[src] = g;
            map[src.transform] = g.transform;
            Transform t = g.transform;
            t.localPos = src.transform.localPos;
            t.localRot = src.transform.localRot;
            t.localScl = src.transform.localScl;
            if ((object)parent != null)
            {
                t.parentTr = parent.transform;
                parent.transform.children.Add(t);
            }
            created.Add(g);
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.hideFlags = c.hideFlags;
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    ((Behaviour)copy).enabledFlag = b.enabledFlag;
                }
                g.Attach(copy);
                map[c] = copy;
                sources.Add(c);
            }
            foreach (Transform child in src.transform.children.ToArray())
            {
                if (!child.destroyed)
                {
                    CopyTree(child.go, g, map, sources, created);
                }
            }
            return g;
        }

        private static bool IsCore(Type t)
        {
            return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                || t == typeof(MonoBehaviour);
        }

        private static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && !IsCore(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                    | BindingFlags.DeclaredOnly))
                {
                    object value;
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && TryCopy(f.GetValue(src), map, 0, out value))
                    {
                        f.SetValue(dst, value);
                    }
                }
            }
        }

        // false: the value is not copied (the copy keeps its own initial value).
        private static bool TryCopy(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null)
            {
                return true;
            }
            Object o = v as Object;
            if ((object)o != null)
            {
                Object mapped;
                if (map.TryGetValue(o, out mapped))
                {
                    result = mapped;
                }
                return true;
            }
            Type type = v.GetType();
            if (type.IsValueType || v is string)
            {
                return true;
            }
            if (v is Delegate)
            {
                return false;
            }
            if (depth >= MaxDepth)
            {
                return true;
            }
            Array array = v as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1 && !type.GetElementType().IsValueType)
                {
                    for (int i = 0; i < copy.Length; i++)
                    {
                        object e;
                        if (TryCopy(copy.GetValue(i), map, depth + 1, out e))
                        {
                            copy.SetValue(e, i);
                        }
                    }
                }
                result = copy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v)
                {
                    object e;
                    copy.Add(TryCopy(item, map, depth + 1, out e) ? e : item);
                }
                result = copy;
                return true;
            }
            if (v is IDictionary || (type.Namespace != null && type.Namespace.StartsWith("System.Collections")))
            {
                return false;
            }
            if ((type.Attributes & TypeAttributes.Serializable) != 0 && type.Assembly != typeof(object).Assembly
                && (type.Namespace == null || !type.Namespace.StartsWith("System")))
            {
                object copy = memberwiseClone.Invoke(v, null);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object e;
                        if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && TryCopy(f.GetValue(copy), map, depth + 1, out e))
                        {
                            f.SetValue(copy, e);
                        }
                    }
                }
                result = copy;
            }
            return true;
        }
    }

    public enum HideFlags
    {
        NotEditable = 8,
    }
}
