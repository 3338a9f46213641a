// The stand-in's own frame loop (the engine's player loop, headless): the start program and the tests drive it.
// It keeps the scene registry and sends the MonoBehaviour messages in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private const float DefaultFrameTime = 1f / 30f;

        // Seconds of game time per frame (before timeScale).
        public static float FrameTime = DefaultFrameTime;

        public static bool QuitRequested { get; private set; }

        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<PendingDestroy> pendingDestroys = new List<PendingDestroy>();
        private static float fixedAccumulator;

        private sealed class PendingDestroy
        {
            public Object obj;
            public float time;
        }

        // ---- the frame ----

        // One frame: Start for new behaviours, FixedUpdate (as many fixed steps as the frame's time holds), Update,
        // coroutines, LateUpdate, end-of-frame coroutines, then the due Destroys.
        public static void Step()
        {
            Time.frames++;
            // Every step advances time by the fixed FrameTime; Unity measures deltaTime from the
            // real clock instead.
            Time.unscaledDelta = FrameTime;
            Time.delta = FrameTime * Time.timeScale;
            Time.gameTime += Time.delta;
            Time.unscaledGameTime += FrameTime;

            RunStarts();

            float step = Time.fixedDeltaTime;
            if (step > 0f)
            {
                fixedAccumulator += Time.delta;
                int count = 0;
                while (fixedAccumulator >= step - 1e-6f && count < 10)
                {
                    fixedAccumulator -= step;
                    Time.fixedTime += step;
                    Time.inFixedStep = true;
                    try
                    {
                        SendAll("FixedUpdate");
                    }
                    finally
                    {
                        Time.inFixedStep = false;
                    }
                    count++;
                }
                // Unity bounds catch-up through Time.maximumDeltaTime; here at most ten fixed
                // steps run per frame, and then the leftover time is dropped.
                if (count == 10)
                {
                    fixedAccumulator = 0f;
                }
            }

            SendAll("Update");
            CoroutineRunner.Resume();
            SendAll("LateUpdate");
            CoroutineRunner.ResumeEndOfFrame();
            RunDestroys();
            Compact();
        }

        // Application.Quit: OnApplicationQuit to every behaviour on an active object, then QuitRequested is set.
        public static void RequestQuit()
        {
            if (QuitRequested)
            {
                return;
            }
            // Unlike Unity, quitting here destroys no objects and sends no OnDisable or OnDestroy;
            // only this flag records it.
            QuitRequested = true;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.awoken && mb.go.activeInHierarchy)
                {
                    Messages.Send(mb, "OnApplicationQuit");
                }
            }
        }

        // Destroys every object now (OnDisable/OnDestroy are sent) and clears all loop state and time.
        public static void Reset()
        {
            for (int pass = 0; pass < 4; pass++)
            {
                bool any = false;
                foreach (GameObject g in sceneObjects.ToArray())
                {
                    if (!g.destroyed && g.transform.parentTr == null)
                    {
                        DestroyNow(g);
                        any = true;
                    }
                }
                if (!any)
                {
                    break;
                }
            }
            foreach (GameObject g in sceneObjects)
            {
                g.destroyed = true;
            }
            sceneObjects.Clear();
            behaviours.Clear();
            CoroutineRunner.Clear();
            pendingDestroys.Clear();
            fixedAccumulator = 0f;
            Time.Reset();
            FrameTime = DefaultFrameTime;
            QuitRequested = false;
        }

        // Scene change: destroys now every root object not marked DontDestroyOnLoad (with their children).
        public static void DestroyScene()
        {
            foreach (GameObject g in sceneObjects.ToArray())
            {
                if (!g.destroyed && g.transform.parentTr == null && !g.dontDestroyOnLoad)
                {
                    DestroyNow(g);
                }
            }
            Compact();
        }

        // ---- message sending ----

        private static void RunStarts()
        {
            for (int pass = 0; pass < 8; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.liveEnabled && !mb.started && !mb.destroyed)
                    {
                        mb.started = true;
                        any = true;
                        IEnumerator routine = Messages.Send(mb, "Start") as IEnumerator;
                        if (routine != null)
                        {
                            CoroutineRunner.Start(mb, routine);
                        }
                    }
                }
                if (!any)
                {
                    break;
                }
            }
        }

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.liveEnabled && mb.started && !mb.destroyed)
                {
                    Messages.Send(mb, message);
                }
            }
        }

        // Awake (once) and OnEnable, when the behaviour's object is (or becomes) active.
        internal static void Activate(MonoBehaviour mb)
        {
            if (mb.destroyed || mb.dying || mb.go.isAsset)
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Send(mb, "Awake");
            }
            if (mb.destroyed || mb.dying || !mb.go.activeInHierarchy)
            {
                return;
            }
            if (mb.enabledFlag && !mb.liveEnabled)
            {
                mb.liveEnabled = true;
                Messages.Send(mb, "OnEnable");
            }
        }

        // The behaviour's object became inactive: OnDisable, and its coroutines stop.
        private static void Deactivate(MonoBehaviour mb)
        {
            if (mb.liveEnabled)
            {
                mb.liveEnabled = false;
                Messages.Send(mb, "OnDisable");
            }
            CoroutineRunner.StopAll(mb);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.destroyed || mb.dying || (object)mb.go == null || mb.go.isAsset)
            {
                return;
            }
            if (mb.enabledFlag)
            {
                if (mb.awoken && !mb.liveEnabled && mb.go.activeInHierarchy)
                {
                    mb.liveEnabled = true;
                    Messages.Send(mb, "OnEnable");
                }
            }
            else if (mb.liveEnabled)
            {
                mb.liveEnabled = false;
                Messages.Send(mb, "OnDisable");
            }
        }

        // Applies a change of activity or parent to top's hierarchy and sends Awake/OnEnable/OnDisable to the objects
        // whose activeInHierarchy changed.
        internal static void ChangeHierarchy(GameObject top, Action change)
        {
            List<GameObject> sub = Subtree(top);
            bool[] was = new bool[sub.Count];
            for (int i = 0; i < sub.Count; i++)
            {
                was[i] = sub[i].activeInHierarchy;
            }
            change();
            for (int i = 0; i < sub.Count; i++)
            {
                GameObject g = sub[i];
                if (g.destroyed || g.dying || g.isAsset)
                {
                    continue;
                }
                bool now = g.activeInHierarchy;
                if (now == was[i])
                {
                    continue;
                }
                foreach (MonoBehaviour mb in Behaviours(g))
                {
                    if (now)
                    {
                        if (g.activeInHierarchy)
                        {
                            Activate(mb);
                        }
                    }
                    else
                    {
                        Deactivate(mb);
                    }
                }
            }
        }

        internal static List<MonoBehaviour> Behaviours(GameObject g)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in g.components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed)
                {
                    list.Add(mb);
                }
            }
            return list;
        }

        // ---- hierarchy helpers ----

        // g and its descendants, depth first.
        internal static List<GameObject> Subtree(GameObject g)
        {
            List<GameObject> list = new List<GameObject>();
            AddSubtree(g, list);
            return list;
        }

        private static void AddSubtree(GameObject g, List<GameObject> list)
        {
            list.Add(g);
            foreach (Transform child in g.transform.children)
            {
                AddSubtree(child.go, list);
            }
        }

        // The live scene objects, roots in creation order, each followed by its descendants.
        internal static IEnumerable<GameObject> SceneOrder()
        {
            foreach (GameObject root in sceneObjects.ToArray())
            {
                if (root.destroyed || root.transform.parentTr != null)
                {
                    continue;
                }
                foreach (GameObject g in Subtree(root))
                {
                    if (!g.destroyed)
                    {
                        yield return g;
                    }
                }
            }
        }

        private static void Compact()
        {
            sceneObjects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            PendingDestroy p = new PendingDestroy();
            p.obj = obj;
            p.time = Time.gameTime + (delay > 0f ? delay : 0f);
            pendingDestroys.Add(p);
        }

        private static void RunDestroys()
        {
            for (int pass = 0; pass < 8; pass++)
            {
                List<PendingDestroy> due = pendingDestroys.FindAll(p => p.time <= Time.gameTime + Time.Epsilon);
                if (due.Count == 0)
                {
                    break;
                }
                pendingDestroys.RemoveAll(p => due.Contains(p));
                foreach (PendingDestroy p in due)
                {
                    if (!p.obj.destroyed)
                    {
                        DestroyNow(p.obj);
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed || obj.dying)
            {
                return;
            }
            GameObject g = obj as GameObject;
            if (g != null)
            {
                DestroyGameObject(g);
                return;
            }
            Component c = obj as Component;
            if (c is Transform && (object)c.go != null)
            {
                Debug.LogError("Destroying the Transform component of '" + c.go.name + "' is not allowed.");
                return;
            }
            if (c != null)
            {
                DestroyComponent(c);
                return;
            }
            obj.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            c.dying = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.liveEnabled)
                {
                    mb.liveEnabled = false;
                    Messages.Send(mb, "OnDisable");
                }
                if (mb.awoken)
                {
                    Messages.Send(mb, "OnDestroy");
                }
                CoroutineRunner.StopAll(mb);
            }
            c.destroyed = true;
            if ((object)c.go != null)
            {
                c.go.components.Remove(c);
            }
        }

        private static void DestroyGameObject(GameObject top)
        {
            List<GameObject> sub = Subtree(top);
            foreach (GameObject g in sub)
            {
                g.dying = true;
            }
            foreach (GameObject g in sub)
            {
                foreach (MonoBehaviour mb in Behaviours(g))
                {
                    if (mb.liveEnabled)
                    {
                        mb.liveEnabled = false;
                        Messages.Send(mb, "OnDisable");
                    }
                }
            }
            foreach (GameObject g in sub)
            {
                foreach (MonoBehaviour mb in Behaviours(g))
                {
                    if (mb.awoken)
                    {
                        mb.dying = true;
                        Messages.Send(mb, "OnDestroy");
                    }
                }
            }
            Transform parent = top.transform.parentTr;
            if ((object)parent != null)
            {
                parent.children.Remove(top.transform);
                top.transform.parentTr = null;
            }
            foreach (GameObject g in sub)
            {
                foreach (Component c in g.components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null)
                    {
                        CoroutineRunner.StopAll(mb);
                    }
                    c.destroyed = true;
                }
                g.destroyed = true;
            }
        }
    }

    // Finds message methods (public or private, declared on the behaviour's class or its bases) and calls them;
    // an exception thrown by a message is logged, not propagated.
    internal static class Messages
    {
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> cache =
            new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        private static MethodInfo[] Lookup(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!cache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo[]>();
                cache[type] = byName;
            }
            MethodInfo[] found;
            if (!byName.TryGetValue(name, out found))
            {
                found = new MethodInfo[2];
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition)
                        {
                            continue;
                        }
                        int n = m.GetParameters().Length;
                        if (n < 2 && found[n] == null)
                        {
                            found[n] = m;
                        }
                    }
                }
                byName[name] = found;
            }
            return found;
        }

        // The method to call: with a value, the one-parameter form first; without, the parameterless form first.
        internal static MethodInfo Find(Type type, string name, bool withValue)
        {
            MethodInfo[] found = Lookup(type, name);
            return withValue ? (found[1] ?? found[0]) : (found[0] ?? found[1]);
        }

        internal static object Send(MonoBehaviour mb, string name)
        {
            MethodInfo m = Lookup(mb.GetType(), name)[0];
            return m == null ? null : Call(mb, m, null);
        }

        // SendMessage to every behaviour on g; true if one had the method.
        internal static bool SendToObject(GameObject g, string name, object value)
        {
            bool found = false;
            foreach (MonoBehaviour mb in EngineLoop.Behaviours(g))
            {
                MethodInfo m = Find(mb.GetType(), name, value != null);
                if (m != null)
                {
                    found = true;
                    Call(mb, m, value);
                }
            }
            return found;
        }

        private static object Call(MonoBehaviour mb, MethodInfo m, object value)
        {
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogError("Failed to call function " + m.Name + " of class " + mb.GetType().Name + ": "
                    + e.Message);
            }
            return null;
        }
    }
}
