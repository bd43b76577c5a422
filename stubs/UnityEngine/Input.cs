// Stand-in for the engine's Input: the pointer, mouse buttons and keys, as the host or a test sets them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<int> buttons = new HashSet<int>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button)
        {
            return buttons.Contains(button);
        }

        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed)
            {
                buttons.Add(button);
            }
            else
            {
                buttons.Remove(button);
            }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        /// <summary>
        /// A key pressed here reads as down from now until the end of the next Engine.Tick,
        /// standing in for Unity's one-frame GetKeyDown.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
        }

        internal static void Clear()
        {
            buttons.Clear();
            keysDown.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
