// Stand-in for the Unity engine: the player's loop, the part of Unity's player that loads scenes and plays
// frames. It is no Unity API; the host (example/) calls it. One frame: Start where due, FixedUpdate,
// physics step, Update, coroutines, deferred destroys, pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static string pendingScene;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        static int frame;

        public static string SceneName { get; private set; }

        /// <summary>Told the name of each scene once it is loaded.</summary>
        public static event Action<string> SceneLoaded;

        /// <summary>The live objects of the scene, for the host.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(o => !o.destroyed).ToList(); }
        }

        /// <summary>Clears every object, kept ones too, and loads the first scene at once.</summary>
        public static void Start(string scene)
        {
            foreach (GameObject o in objects)
            {
                o.kept = false;
            }
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            SceneManager.LoadScene(scene);
            LoadPendingScene();
        }

        /// <summary>A GameObject that lives in no scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Frame()
        {
            frame++;
            StartDue();
            Send("FixedUpdate");
            Physics.Step();
            Send("Update");
            RunCoroutines();
            foreach (Object obj in destroyQueue.ToList())
            {
                Remove(obj);
            }
            destroyQueue.Clear();
            LoadPendingScene();
            Input.Clear();
        }

        /// <summary>One frame with a touch that begins at (x, y), and mouse button 0 going down there.</summary>
        public static void Tap(float x, float y)
        {
            Input.tapped = true;
            Input.point = new Vector3(x, y, 0);
            Frame();
        }

        /// <summary>One frame with the key down.</summary>
        public static void Key(KeyCode key)
        {
            Input.key = key;
            Frame();
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameTime); i++)
            {
                Frame();
            }
        }

        /// <summary>Start for the scripts of a scene loaded in the last frame, as the engine runs it before any quit, then the quit message.</summary>
        public static void Quit()
        {
            StartDue();
            Send("OnApplicationQuit");
        }

        static void Send(string message)
        {
            foreach (GameObject o in objects.ToList())
            {
                Send(o, message);
            }
        }

        /// <summary>Sends the message to each script of the object while the object is active and live.</summary>
        internal static void Send(GameObject o, string message, params object[] args)
        {
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (o.activeSelf && !o.destroyed && !script.destroyed)
                {
                    script.Send(message, args);
                }
            }
        }

        /// <summary>Start, once, for each script of an active object that has not had it.</summary>
        static void StartDue()
        {
            foreach (GameObject o in objects.ToList())
            {
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (o.activeSelf && !o.destroyed && !script.destroyed && !script.started)
                    {
                        script.started = true;
                        script.Send("Start");
                    }
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (Step(routine))
            {
                coroutines.Add((owner, routine, frame));
            }
        }

        /// <summary>Resumes each coroutine started before this frame; a WWW that it waits on is finished first.</summary>
        static void RunCoroutines()
        {
            foreach ((MonoBehaviour owner, IEnumerator routine, int started) entry in coroutines.ToList())
            {
                if (entry.started == frame)
                {
                    continue;
                }
                if (!entry.owner.destroyed)
                {
                    (entry.routine.Current as WWW)?.Wait();
                }
                if (entry.owner.destroyed || !Step(entry.routine))
                {
                    coroutines.Remove(entry);
                }
            }
        }

        static bool Step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(c => c.destroyed = true);
                objects.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        /// <summary>Destroys what is not kept, runs the scene's builder, then sends Awake to the new objects.</summary>
        static void LoadPendingScene()
        {
            if (pendingScene == null)
            {
                return;
            }
            string scene = pendingScene;
            pendingScene = null;
            foreach (GameObject o in objects.Where(o => !o.kept).ToList())
            {
                Remove(o);
            }
            int firstNew = objects.Count;
            SceneName = scene;
            SceneManager.builders[scene]();
            foreach (GameObject o in objects.Skip(firstNew).ToList())
            {
                Send(o, "Awake");
            }
            SceneLoaded?.Invoke(scene);
        }
    }
}
