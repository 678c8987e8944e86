// Stand-in for the Unity engine (not Unity itself): input, screen and time. MovePointer, Press,
// Release, PressKey and SetTouchCount are stand-in-only ways for the example and tests to play.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A = 97, D = 100 }

    public static class Input
    {
        static Vector3 pointer;
        static bool held;
        static int downFrame = -1, upFrame = -1, touches;
        static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int>();

        public static Vector3 mousePosition => pointer;
        public static int touchCount => touches;

        // Down and Up are true in the one frame after the press or release.
        public static bool GetMouseButton(int button) => button == 0 && held;
        /// <summary>
        /// Only button 0 is read here, and buttons 1 and 2 always give false, unlike Unity, which
        /// reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && downFrame == Host.frameCount;
        public static bool GetMouseButtonUp(int button) => button == 0 && upFrame == Host.frameCount;
        public static bool GetKeyDown(KeyCode key) => keyFrames.TryGetValue(key, out int frame) && frame == Host.frameCount;

        // "Fire1" is the left button.
        public static bool GetButton(string buttonName) => buttonName == "Fire1" && GetMouseButton(0);
        /// <summary>
        /// Any other name gives false in this stub, unlike Unity, which throws for a button not set
        /// up in the input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && GetMouseButtonDown(0);
        public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && GetMouseButtonUp(0);

        public static void MovePointer(float x, float y) => pointer = new Vector3(x, y, 0);

        public static void Press()
        {
            held = true;
            downFrame = Host.frameCount + 1;
        }

        public static void Release()
        {
            held = false;
            upFrame = Host.frameCount + 1;
        }

        public static void PressKey(KeyCode key) => keyFrames[key] = Host.frameCount + 1;

        public static void SetTouchCount(int count) => touches = count;

        internal static void Reset()
        {
            pointer = Vector3.zero;
            held = false;
            downFrame = upFrame = -1;
            touches = 0;
            keyFrames.Clear();
            Screen.width = 1080;
            Screen.height = 1920;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;
    }
}
