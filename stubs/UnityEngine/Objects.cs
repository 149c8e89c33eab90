// Stand-in for the Unity engine (not the engine itself): objects, components, behaviours and the
// frame loop that the host drives, with only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Copies the tree into the scene under parent and runs Awake on the copy.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copy = Copy(original as GameObject);
            copy.name += "(Clone)";
            copy.transform.parent = parent;
            if (copy.inScene)
            {
                foreach (var behaviour in copy.Behaviours()) behaviour.Call("Awake");
            }
            return copy as T;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name, false) { activeSelf = original.activeSelf };
            foreach (var component in original.components.Skip(1))
            {
                var added = copy.AddComponent(component.GetType());
                if (component is UI.Text text) ((UI.Text)added).text = text.text;
            }
            foreach (var child in original.transform.children) Copy(child.gameObject).transform.parent = copy.transform;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            var gameObject = obj as GameObject ?? ((Component)obj).gameObject;
            gameObject.transform.parent = null;
            Scene.roots.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object stands at the root of the scene.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent(typeof(RectTransform));
            if (inScene) Scene.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];

        internal bool inScene => transform.parent != null ? transform.parent.gameObject.inScene : Scene.roots.Contains(this);

        /// <summary>Active itself, under active parents, in the scene.</summary>
        public bool activeInHierarchy => activeSelf && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : inScene);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (inScene && component is MonoBehaviour behaviour) behaviour.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        internal IEnumerable<MonoBehaviour> Behaviours() =>
            components.OfType<MonoBehaviour>().Concat(transform.children.SelectMany(child => child.gameObject.Behaviours()));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>Enumerates its direct children.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;

        /// <summary>Setting a parent takes the object from the scene's root.</summary>
        public Transform parent
        {
            get => mParent;
            set
            {
                mParent?.children.Remove(this);
                if (value != null) Scene.roots.Remove(gameObject);
                mParent = value;
                mParent?.children.Add(this);
            }
        }

        /// <summary>The direct child of that name, or null.</summary>
        public Transform Find(string name) => children.FirstOrDefault(child => child.gameObject.name == name);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its end at once; a yielded routine runs inside it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator inner) StartCoroutine(inner);
            }
        }

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// The loaded scene and its frame loop: the host adds objects with new GameObject and calls
    /// RunFrame for each frame.
    /// </summary>
    public static class Scene
    {
        public static readonly List<GameObject> roots = new List<GameObject>();

        /// <summary>
        /// Start once for each behaviour not yet started, then Update, for every behaviour on an
        /// object active in the scene.
        /// </summary>
        public static void RunFrame()
        {
            var behaviours = roots.ToList().SelectMany(root => root.Behaviours()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                if (!behaviour.gameObject.activeInHierarchy) continue;
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.started))
            {
                if (behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
            }
        }
    }
}
