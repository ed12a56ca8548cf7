// Stand-in for the game engine, not the engine itself: the frame loop that runs the scripts in src/
// (life cycle, coroutines on scaled time, clones, destroys, scene loading), and the hooks a host uses
// to drive it: register scene builders, load a scene, run a frame with the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneToLoad;
        internal static double time;
        private static int frame;
        private static GameObject pressed;

        public static string SceneName { get; private set; }

        // Every object of the loaded scene and the kept ones, active or not, in creation order.
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Register(string scene, Action build) => builders[scene] = build;

        // Takes a built object out of the scene: an asset that only its clones bring in.
        public static GameObject Prefab(GameObject root)
        {
            foreach (GameObject g in root.Tree()) objects.Remove(g);
            return root;
        }

        public static void LoadScene(string scene)
        {
            foreach (GameObject g in objects.Where(g => !Root(g).kept).ToList()) Remove(g);
            int first = objects.Count;
            SceneName = scene;
            pressed = null;
            builders[scene]();
            Wake(objects.Skip(first));
        }

        // One frame of the given length: Start, the mouse, Update, coroutines, destroys, a scene load.
        public static void Frame(float seconds, Vector3 mouse, bool held)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Input.Feed(mouse, held);
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Input.GetMouseButtonDown(0)) Send(pressed = HitTest(mouse), "OnMouseDown");
            if (Input.GetMouseButtonUp(0)) Send(pressed, "OnMouseUp");
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
                if (b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame >= r.frame && time >= r.until)
                {
                    routines.Remove(r);
                    Step(r);
                }
            }
            foreach (Object o in destroys.ToList()) Remove(o);
            destroys.Clear();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                LoadScene(scene);
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());

        private static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        private static void Remove(Object o)
        {
            if (o is Component c)
            {
                c.gameObject?.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject g = (GameObject)o;
            g.transform.parent?.children.Remove(g.transform);
            foreach (GameObject d in g.Tree().ToList())
            {
                d.destroyed = true;
                d.components.ForEach(k => k.destroyed = true);
                objects.Remove(d);
            }
        }

        // Awake once, then OnEnable, for each active behaviour, in creation order.
        internal static void Wake(IEnumerable<GameObject> list)
        {
            foreach (GameObject g in list.ToList())
                if (g.activeInHierarchy && objects.Contains(g))
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (!b.awoken)
                        {
                            b.awoken = true;
                            Call(b, "Awake");
                        }
                        Call(b, "OnEnable");
                    }
        }

        // Clones the hierarchy and points references that lead inside it at the clone's own parts.
        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            foreach (MonoBehaviour b in copy.Tree().SelectMany(g => g.components.OfType<MonoBehaviour>()))
                foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.DeclaringType.Assembly != typeof(Object).Assembly && f.GetValue(b) is Object v && map.TryGetValue(v, out Object inside))
                        f.SetValue(b, inside);
            if (position.HasValue) copy.transform.position = position.Value;
            Wake(copy.Tree());
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.SetParent(parent);
            map[original] = copy;
            foreach (Component c in original.components)
            {
                Component k = c.CopyFor(copy);
                if (k != copy.transform) copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        // Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds scaled time.
        private static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            r.frame = frame + 1;
            r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
            routines.Add(r);
        }

        private static MethodInfo Method(MonoBehaviour b, string name)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
                methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return m;
        }

        // Like the engine, an error in one script is logged and the frame goes on.
        private static void Call(MonoBehaviour b, string name)
        {
            try
            {
                Method(b, name)?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        private static void Send(GameObject target, string name)
        {
            if (target != null)
                foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, name);
        }

        // What a tap hits: the nearest active object with a mouse handler within half a unit.
        private static GameObject HitTest(Vector3 screenPoint)
        {
            Camera camera = Camera.main;
            if (camera == null) return null;
            Vector3 p = camera.ScreenToWorldPoint(screenPoint);
            return objects
                .Where(g => g.activeInHierarchy && g.components.OfType<MonoBehaviour>().Any(b => Method(b, "OnMouseDown") != null || Method(b, "OnMouseUp") != null))
                .Select(g => (g, d: Math.Max(Math.Abs(g.transform.position.x - p.x), Math.Abs(g.transform.position.y - p.y))))
                .Where(h => h.d <= 0.5f)
                .OrderBy(h => h.d)
                .Select(h => h.g)
                .FirstOrDefault();
        }
    }
}
