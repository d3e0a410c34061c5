// Stand-in for the Unity engine: Object, GameObject, Component, Transform and MonoBehaviour, with only
// the members that the game's scripts call. Player.cs runs the frames that send the scripts' messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Destroys the object at the end of the frame; a GameObject goes with its components.</summary>
        public static void Destroy(Object obj)
        {
            Player.destroyQueue.Add(obj);
        }

        /// <summary>Keeps the object through scene loads; given a component, its GameObject is kept.</summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject gameObject = obj as GameObject ?? ((Component)obj).gameObject;
            gameObject.kept = true;
        }

        /// <summary>A live copy of the GameObject and its components, with Awake sent at once.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { layer = source.layer };
            copy.transform.position = position;
            copy.SetActive(source.activeSelf);
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Copy());
            }
            Player.Send(copy, "Awake");
            return copy;
        }

        // A destroyed Object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = ReferenceEquals(a, null) || a.destroyed;
            bool bIsNull = ReferenceEquals(b, null) || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>A new object in the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Player.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Attach(new T());
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        /// <summary>The first active object of the scene with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Player.objects.FirstOrDefault(o => o.activeSelf && !o.destroyed && o.name == name);
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Player.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }

        /// <summary>Calls the script's method of that name, if it has one; an exception is logged.</summary>
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = Method(message);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        MethodInfo Method(string name)
        {
            (Type, string) key = (GetType(), name);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = method;
            }
            return method;
        }
    }
}
