// Stand-in for the Unity engine (not Unity itself): the frame loop, the object lifecycle,
// coroutines, Invoke, Instantiate, Destroy and scene loading. Host is stand-in-only: the example
// and the tests drive the engine through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Scene builders by build index: the stand-in for the build settings.</summary>
        public static readonly List<Action> Scenes = new List<Action>();
        /// <summary>Exceptions the scripts threw; each is also written out and the frame goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static double time, unscaledTime, fixedTime;
        internal static int frameCount, activeScene = -1;
        internal static int? pendingScene;
        static float fixedDeltaTime => Time.fixedDeltaTime;
        static bool building;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Drops every object and puts time, input, screen and settings back to a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            destroyQueue.Clear();
            routines.Clear();
            invokes.Clear();
            loads.Clear();
            Errors.Clear();
            Physics.contacts.Clear();
            time = unscaledTime = fixedTime = 0;
            frameCount = 0;
            activeScene = -1;
            pendingScene = null;
            Time.timeScale = 1;
            Application.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            Random.InitState(0);
        }

        /// <summary>Keeps a GameObject outside the scene, as a prefab that Instantiate copies in.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isPrefab = true;
            return go;
        }

        public static void Run(float seconds)
        {
            double end = unscaledTime + seconds - 1e-6;
            while (unscaledTime < end) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // Each frame advances by exactly 1/targetFrameRate seconds, or 1/60 when no rate is
            // set, whatever the wall clock does; Unity measures the real time that has passed.
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            unscaledTime += dt;
            time += dt * Time.timeScale;
            foreach (Behaviour b in Behaviours())
                if (b.onEnabled && !b.started)
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator routine) StartCoroutine((MonoBehaviour)b, routine);
                }
            while (fixedTime + fixedDeltaTime <= time)
            {
                fixedTime += fixedDeltaTime;
                Time.deltaTime = fixedDeltaTime;
                Each("FixedUpdate");
                Physics.Step(fixedDeltaTime);
            }
            Time.deltaTime = dt * Time.timeScale;
            // Only Update follows FixedUpdate here: the stub never sends LateUpdate, which Unity
            // calls on every enabled behaviour after Update each frame.
            Each("Update");
            foreach (Coroutine c in routines.ToArray())
                if (c.frame != frameCount && c.wakeAt <= time && routines.Contains(c)) Step(c);
            foreach (var call in invokes.ToArray())
                if (call.due <= time && invokes.Remove(call)) Send(call.owner, call.method);
            foreach (AsyncOperation load in loads.ToArray()) load.Step();
            EndOfFrame();
        }

        static void Each(string message)
        {
            foreach (Behaviour b in Behaviours())
                if (b.onEnabled && b.started) Send(b, message);
        }

        internal static List<Behaviour> Behaviours()
        {
            var list = new List<Behaviour>();
            foreach (GameObject o in objects)
                foreach (Component c in o.components)
                    if (c is Behaviour b && b.onEnabled) list.Add(b);
            return list;
        }

        internal static List<GameObject> Live() => objects.FindAll(o => o.inScene && o.activeInHierarchy);

        // Awake the first time an object is active in the scene, then OnEnable and OnDisable as
        // its behaviours come and go; coroutines stop with their object.
        internal static void Refresh(GameObject go)
        {
            if (building) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || c.destroyed) continue;
                if (!b.awoken && go.inScene && go.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                bool live = go.inScene && go.activeInHierarchy;
                if (live && b.enabledField && !b.onEnabled)
                {
                    b.onEnabled = true;
                    Send(b, "OnEnable");
                }
                else if (!(live && b.enabledField) && b.onEnabled)
                {
                    b.onEnabled = false;
                    Send(b, "OnDisable");
                }
                if (!live) routines.RemoveAll(r => r.owner == b);
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        // Public fields of a script start as Unity's serializer leaves them: empty lists and strings.
        internal static void Added(Component c)
        {
            if (c is MonoBehaviour && c.GetType().Assembly != typeof(Host).Assembly)
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (f.GetValue(c) == null)
                    {
                        if (f.FieldType == typeof(string)) f.SetValue(c, "");
                        else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                            f.SetValue(c, Activator.CreateInstance(f.FieldType));
                    }
            Refresh(c.gameObject);
        }

        internal static object Send(Behaviour b, string message, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(Behaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                methods[(type, message)] = m;
            }
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e)
        {
            Console.Error.WriteLine(e);
            Errors.Add(e);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.frame = frameCount;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more) routines.Remove(c);
            else c.wakeAt = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        // Copies the whole hierarchy with its components and field values; references into the
        // copied hierarchy, in lists too, point at the copies.
        internal static GameObject Clone(GameObject original, Vector3? position = null, Quaternion? rotation = null)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component source && !(source is Transform)) CopyFields(source, (Component)pair.Value, map);
            if (position != null)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            Refresh(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelfField = source.activeSelfField };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    var n = (Component)Activator.CreateInstance(c.GetType());
                    n.gameObject = go;
                    go.components.Add(n);
                    map[c] = n;
                }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.Attach(go.transform);
            return go;
        }

        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            if (source is Behaviour b) ((Behaviour)copy).enabledField = b.enabledField;
            // Every instance field that is not readonly is copied, private ones included; Unity's
            // Instantiate copies only serialized fields and leaves non-serialized private fields
            // at their defaults.
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(copy, Map(f.GetValue(source), map));
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            // Only generic lists are rebuilt with remapped items. An array is handed over as the
            // same instance, so original and copy share it; Unity copies serialized arrays and
            // remaps the references inside them.
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copies = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copies.Add(Map(item, map));
                return copies;
            }
            return value;
        }

        static void EndOfFrame()
        {
            DestroyQueued();
            if (pendingScene is int index)
            {
                pendingScene = null;
                foreach (GameObject o in objects.ToArray())
                    if (o.transform.parent == null && o.inScene && !o.kept) DestroyNow(o);
                activeScene = index;
                building = true;
                try
                {
                    Scenes[index]();
                }
                finally
                {
                    building = false;
                }
                foreach (GameObject o in objects.ToArray())
                    if (o.transform.parent == null) Refresh(o);
                DestroyQueued();
            }
        }

        static void DestroyQueued()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is Behaviour b && b.onEnabled)
                {
                    b.onEnabled = false;
                    Send(b, "OnDisable");
                }
            }
            else
            {
                var go = (GameObject)o;
                var tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree) g.destroyed = true;
                Refresh(go);
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject g in tree)
                {
                    foreach (Component part in g.components) part.destroyed = true;
                    objects.Remove(g);
                }
            }
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, tree);
        }
    }
}
