// Stand-in for the Unity engine's static services (not Unity's code), and Host: the player's side
// that Unity keeps to itself, which the example and the tests call to play frames and clear the world.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Plays the given seconds of frames at a fixed step of 1/60 s.</summary>
        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        static void Frame()
        {
            // What the host's messages destroyed between frames goes first, as it would at the end of their frame.
            World.FlushDestroys();
            Time.deltaTime = 1f / 60;
            Time.now += 1.0 / 60;
            Time.frameCount++;
            var all = new List<MonoBehaviour>();
            World.Behaviours(World.roots, all);
            foreach (var b in all.Where(b => b.Live && b.enabled && !b.started)) { b.started = true; b.Call("Start"); }
            foreach (var b in all.Where(b => b.Live && b.enabled && b.started)) b.Call("Update");
            foreach (var b in all.Where(b => b.Live)) b.StepCoroutines();
            World.FlushDestroys();
        }

        /// <summary>Clears the world between runs: objects, tweens, clock, pointer and loaded level.</summary>
        public static void Reset()
        {
            World.later.Clear();
            World.pending.AddRange(World.roots.Select(t => t.gameObject));
            World.FlushDestroys();
            Time.now = 0;
            Time.frameCount = 0;
            Input.mousePosition = default;
            Application.loadedLevelName = null;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        internal static double now;
        internal static int frameCount;
    }

    public static class Input
    {
        /// <summary>Set by the host before it sends a pointer message.</summary>
        public static Vector3 mousePosition;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public static bool fullScreen = true;
        public static int width = 1700, height = 960;
    }

    public static class Application
    {
        public static string identifier = "com.DefaultCompany.Game";
        public static string companyName = "DefaultCompany";
        public static string loadedLevelName;

        /// <summary>The last address opened.</summary>
        public static string openedURL;

        /// <summary>Unloads the scene: every root object not kept by DontDestroyOnLoad goes at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach (var t in World.roots.Where(t => !t.gameObject.keep)) Object.Destroy(t.gameObject);
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() { vibrations++; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
