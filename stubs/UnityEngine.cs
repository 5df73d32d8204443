// Stand-in for Unity's UnityEngine: key codes and a keyboard whose keys the example and tests hold.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Three members only; Unity's KeyCode has many, with other values.
    /// </summary>
    public enum KeyCode
    {
        None,
        KeypadPlus,
        KeypadMinus
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_heldKeys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return s_heldKeys.Contains(key);
        }

        // Runs a frame about every 25 ms while the key is held, and one after.
        public static void Hold(KeyCode key, int milliseconds, Action frame)
        {
            s_heldKeys.Add(key);
            for (int time = 0; time <= milliseconds; time += 25)
            {
                frame();
                Thread.Sleep(25);
            }
            s_heldKeys.Remove(key);
            frame();
        }
    }
}
