// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// This frame's touch, keys and mouse, set by the host and cleared after the frame.
    /// </summary>
    public static class Input
    {
        internal static List<Touch> s_Touches = new List<Touch>();
        internal static HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        internal static bool s_MouseDown;
        internal static bool s_MouseHeld;
        internal static bool s_MouseUp;

        public static Vector3 mousePosition;

        public static int touchCount
        {
            get { return s_Touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_MouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_MouseHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_MouseUp;
        }

        internal static void Clear()
        {
            s_Touches.Clear();
            s_KeysDown.Clear();
            s_MouseDown = false;
            s_MouseUp = false;
        }
    }
}
