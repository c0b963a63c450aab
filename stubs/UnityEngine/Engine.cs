// Stand-in for the Unity player loop: scene loading, the script lifecycle (Awake, OnEnable, Start, Update,
// coroutines, LateUpdate, OnDisable), destroys, contacts reported by physics, and the hooks the host uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal long wakeFrame;
        internal bool done;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, (string name, Action build)> scenes = new Dictionary<string, (string, Action)>(StringComparer.OrdinalIgnoreCase);
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool building;
        static long frame;
        internal static double time, realtime;
        public static bool quit;

        // A clean engine: no objects, time at zero, and the saved PlayerPrefs read from prefsFile.
        public static void Reset(string prefsFile)
        {
            foreach (var go in objects.ToList()) DestroyNow(go);
            destroys.Clear();
            coroutines.Clear();
            scenes.Clear();
            Input.axes.Clear();
            Input.held.Clear();
            Input.down.Clear();
            pendingScene = null;
            frame = 0;
            time = realtime = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            quit = false;
            Application.loadedLevelName = null;
            PlayerPrefs.Open(prefsFile);
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = (name, build);

        // Builds a scene: every object and field first, then Awake and OnEnable for all, Start before the first Update.
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out var scene))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList()) DestroyNow(go);
            Application.loadedLevelName = scene.name;
            int first = objects.Count;
            building = true;
            try { scene.build(); }
            finally { building = false; }
            foreach (var go in objects.Skip(first).ToList()) RefreshOne(go);
        }

        internal static void RequestLoad(string name) => pendingScene = name;

        public static void MakePrefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (var child in go.transform.children) MakePrefab(child.gameObject);
        }

        public static GameObject FindAny(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        public static void HoldKey(KeyCode key, int frames)
        {
            Input.held.Add(key);
            Input.down.Add(key);
            for (int i = 0; i < frames && !quit; i++) Frame();
            Input.held.Remove(key);
        }

        public static Dictionary<string, float> Floats(Material m) => m.floats.ToDictionary(f => Shader.properties[f.Key], f => f.Value);

        public static object Pref(string key) => PlayerPrefs.values.TryGetValue(key, out var v) ? v : null;

        public static void Frame()
        {
            frame++;
            realtime += 1.0 / 60;
            Time.deltaTime = 1f / 60f * Time.timeScale;
            time += Time.deltaTime;
            var all = Behaviours();
            foreach (var b in all.Where(b => Runs(b) && !b.started))
            {
                b.started = true;
                Call(b, "OnApplicationPause", false);
                if (Runs(b)) Call(b, "Start");
            }
            // FixedUpdate is never sent here, though Unity calls it on every physics step; only
            // Start, Update and LateUpdate run each frame.
            foreach (var b in all) if (Runs(b) && b.started) Call(b, "Update");
            foreach (var c in coroutines.ToList())
            {
                // A coroutine ends here as soon as its script is disabled; Unity keeps it running
                // and stops it only when the object goes inactive or the script is destroyed.
                if (c.done || !Runs(c.owner)) c.done = true;
                else if (frame >= c.wakeFrame && time >= c.wakeAt) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var b in all) if (Runs(b) && b.started) Call(b, "LateUpdate");
            var due = destroys.Where(d => d.at <= time + 1e-9).ToList();
            destroys.RemoveAll(d => d.at <= time + 1e-9);
            foreach (var d in due) DestroyNow(d.obj);
            Input.down.Clear();
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Runs(MonoBehaviour b) => b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        // Wakes and enables, or disables, the behaviours under go to match whether they are active.
        internal static void Refresh(GameObject go)
        {
            if (building || go.prefab) return;
            RefreshOne(go);
            foreach (var child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        static void RefreshOne(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                bool active = !b.destroyed && go.activeInHierarchy;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    active = !b.destroyed && go.activeInHierarchy;
                }
                if (active && b.enabled && !b.onEnableSent)
                {
                    b.onEnableSent = true;
                    Call(b, "OnEnable");
                }
                else if ((!active || !b.enabled) && b.onEnableSent)
                {
                    b.onEnableSent = false;
                    Call(b, "OnDisable");
                }
                if (!active) coroutines.ForEach(c => c.done |= c.owner == (object)b);
            }
        }

        // Instantiate: copies the object with its children and components; references inside point at the copy.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(original, map);
            root.name = original.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            // Every field, private or not, is carried over as it stands, with only Object
            // references and arrays remapped or cloned; Unity copies only serialized fields, and
            // copies serialized lists rather than sharing them.
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out var copy)) f.SetValue(c, copy);
                        else if (v is Array a && !f.IsInitOnly)
                        {
                            var array = (Array)a.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (array.GetValue(i) is Object e && map.TryGetValue(e, out var ec)) array.SetValue(ec, i);
                            f.SetValue(c, array);
                        }
                    }
            Refresh(root);
            return root;
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = source.tag;
            go.activeSelfValue = source.activeSelf;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.rotation = source.transform.rotation;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1))
            {
                var copy = (Component)c.ShallowCopy();
                copy.gameObject = go;
                copy.Copied();
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children) CloneTree(child.gameObject, map).transform.Attach(go.transform);
            return go;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!(obj is null)) destroys.Add((obj, time + t));
        }

        /// <summary>
        /// OnDestroy is never sent here, unlike Unity, which calls it on each script of a destroyed
        /// object.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.destroyed = true;
                RefreshOne(go);
                foreach (var c in go.components) c.destroyed = true;
                objects.Remove(go);
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b) RefreshOne(b.gameObject);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            Step(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                c.done = true;
                return;
            }
            c.wakeFrame = frame + 1;
            c.wakeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        internal static void Send(GameObject go, string method, object value)
        {
            foreach (var b in go.GetComponents<MonoBehaviour>()) Call(b, method, value);
        }

        // A contact as physics reports it: triggers when either collider is one, else collisions.
        public static void Contact(string kind, GameObject a, GameObject b)
        {
            var ca = a.GetComponent<Collider2D>();
            var cb = b.GetComponent<Collider2D>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
            if (ca.isTrigger || cb.isTrigger)
            {
                Send(a, "OnTrigger" + kind + "2D", cb);
                Send(b, "OnTrigger" + kind + "2D", ca);
            }
            else
            {
                Send(a, "OnCollision" + kind + "2D", new Collision2D(b));
                Send(b, "OnCollision" + kind + "2D", new Collision2D(a));
            }
        }

        internal static void Quit()
        {
            if (quit) return;
            // Only OnApplicationQuit is sent here; Unity then also disables and destroys the
            // scene's scripts, sending OnDisable and OnDestroy.
            foreach (var b in Behaviours()) Call(b, "OnApplicationQuit");
            PlayerPrefs.Save();
            quit = true;
        }

        // Calls a message on a script, as Unity does, whatever its access; an exception goes to the log.
        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            var type = b.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            int n = m.GetParameters().Length;
            if (n != 0 && n != args.Length) return;
            try
            {
                var result = m.Invoke(b, n == 0 ? null : args);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
