// Stand-in for the Unity engine: the log (to standard error), the audio listener, input as the host sets it
// for the current frame, and Application.
using System;
using System.Globalization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum TouchPhase { Began }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>A tap is a touch that begins at a point plus mouse button 0 going down at the same point.</summary>
    public static class Input
    {
        internal static bool tapped;
        internal static Vector3 point;
        internal static KeyCode? key;

        public static int touchCount
        {
            get { return tapped ? 1 : 0; }
        }

        public static Vector3 mousePosition
        {
            get { return point; }
        }

        public static Touch GetTouch(int index)
        {
            return new Touch { phase = TouchPhase.Began, position = point };
        }

        public static bool GetMouseButtonDown(int button)
        {
            return tapped && button == 0;
        }

        public static bool GetMouseButton(int button)
        {
            return tapped && button == 0;
        }

        public static bool GetKeyDown(KeyCode code)
        {
            return key == code;
        }

        internal static void Clear()
        {
            tapped = false;
            key = null;
        }
    }

    public enum SystemLanguage { English, Spanish }

    public static class Application
    {
        /// <summary>Spanish when the current UI culture is Spanish, else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English; }
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine(url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The builder of each scene by name, as the host registers them (Unity's build settings).</summary>
        public static readonly System.Collections.Generic.Dictionary<string, Action> builders = new System.Collections.Generic.Dictionary<string, Action>();

        /// <summary>Loads the scene at the end of the frame; an unknown name logs an error and loads nothing.</summary>
        public static void LoadScene(string name)
        {
            if (builders.ContainsKey(name))
            {
                Player.pendingScene = name;
            }
            else
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class InputField : Component
    {
        public string text = "";
    }
}
