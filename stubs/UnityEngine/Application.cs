// Stand-in for the Unity engine (not Unity itself): the application, saved settings, the log and
// scene loading. There is no browser: OpenURL writes the address out and records it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>Stand-in-only: every address OpenURL was given.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
            openedURLs.Add(url);
        }

        public static void Quit()
        {
            foreach (Behaviour b in Host.Behaviours()) Host.Send(b, "OnApplicationQuit");
        }

        internal static void Reset()
        {
            runInBackground = false;
            targetFrameRate = -1;
            openedURLs.Clear();
        }
    }

    // Kept in a small file outside the checkout, so a choice survives a restart.
    public static class PlayerPrefs
    {
        static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "playerprefs.txt");
        static Dictionary<string, int> values;

        /// <summary>Stand-in-only: where the settings are kept.</summary>
        public static string FilePath
        {
            get => file;
            set
            {
                file = value;
                Reload();
            }
        }

        internal static void Reload() => values = null;

        static Dictionary<string, int> Values() => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    // Progress climbs to 0.9 over a few frames, waits there for allowSceneActivation, then the
    // scene loads at the end of the frame.
    public class AsyncOperation
    {
        readonly int scene;
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; private set; }

        internal AsyncOperation(int scene) { this.scene = scene; }

        internal void Step()
        {
            if (progress < 0.9f) progress = Math.Min(0.9f, progress + 0.1f);
            else if (allowSceneActivation)
            {
                Host.pendingScene = scene;
                Host.loads.Remove(this);
                progress = 1;
                isDone = true;
            }
        }
    }
}
