// Stand-in for the game engine, not the engine itself: the objects, components and transforms that
// the scripts in src/ call, written from how they call them, so that the game runs on EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // Like the engine, an object destroyed at the end of an earlier frame reads as null.
        public static bool operator ==(Object a, Object b)
        {
            if (b is null) return a is null || a.destroyed;
            if (a is null) return b.destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject can be cloned here: a component given as the original fails the cast,
        /// where Unity clones the component's object and returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)EngineHost.Clone((GameObject)(Object)original, null);

        // The turn is always the identity here.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)EngineHost.Clone((GameObject)(Object)original, position);

        public static void Destroy(Object obj) => EngineHost.destroys.Add(obj);

        public static void DontDestroyOnLoad(Object obj)
        {
            // Marks the root of the tree, where Unity keeps only root objects and only warns when
            // given a child.
            Transform t = (obj as GameObject)?.transform ?? ((Component)obj).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            AddComponent(transform);
            EngineHost.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (!wasActive && activeInHierarchy) EngineHost.Wake(Tree());
        }

        public T AddComponent<T>() where T : Component, new() => AddComponent(new T());

        internal T AddComponent<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        // This object and all below it, parents before children.
        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => EngineHost.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        // A copy for a cloned object: the values of the fields, none of the engine's own state.
        internal virtual Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

        internal override Component CopyFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    // Only turns about z: the pieces and their parents turn in the plane of the board.
    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal float angle;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        private float WorldAngle => angle + (parentTransform?.WorldAngle ?? 0);

        private static Vector3 Turn(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180;
            float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            return new Vector3(c * v.x - s * v.y, s * v.x + c * v.y, v.z);
        }

        // A point in this transform's space, in world space.
        private Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + Turn(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), angle);
            return parentTransform == null ? v : parentTransform.TransformPoint(v);
        }

        private Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 v = Turn((parentTransform == null ? world : parentTransform.InverseTransformPoint(world)) - localPosition, -angle);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        // Reads back in 0..360, as the engine does.
        public Vector3 eulerAngles
        {
            get => new Vector3(0, 0, (WorldAngle % 360 + 360) % 360);
            set => angle = value.z - (parentTransform?.WorldAngle ?? 0);
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        // Keeps the world position and turn.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            float worldAngle = WorldAngle;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            angle = worldAngle - (newParent?.WorldAngle ?? 0);
            position = world;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

        internal override Component CopyFor(GameObject owner)
        {
            Transform copy = owner.transform;
            copy.localPosition = localPosition;
            copy.localScale = localScale;
            copy.angle = angle;
            return copy;
        }
    }
}
