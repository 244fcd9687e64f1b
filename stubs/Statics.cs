// Stand-in for the Unity engine: time, keys, cursor, quitting, debug lines, waits, scenes and the
// two UI components the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        P,
        Escape,
    }

    /// <summary>Keys go down in the first frame after the host presses them.</summary>
    public static class Input
    {
        public static bool anyKey { get { return Engine.held.Count > 0; } }

        public static bool GetKeyDown(string name)
        {
            return Engine.down.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString().ToLowerInvariant());
        }

        public static float GetAxis(string axisName)
        {
            if (axisName != "Horizontal")
            {
                return 0;
            }
            return Engine.held.Contains("right") ? 1 : Engine.held.Contains("left") ? -1 : 0;
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        /// <summary>Records that quitting was asked, for the host to read.</summary>
        public static void Quit()
        {
            Engine.quitAsked = true;
        }
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
            Console.WriteLine($"DrawRay {start} {dir} {color}");
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Console.WriteLine($"DrawLine {from} {to} {color}");
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>Removes the current scene's objects and has the host lay out the named one.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.objects.Clear();
            active = new Scene { name = sceneName };
            Engine.layout?.Invoke(sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}
