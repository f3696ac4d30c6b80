// Stand-in for the cross-platform input of Unity's standard assets: the keys held down.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static void SetKeyDown(KeyCode key)
        {
            held.Add(key);
        }

        public static void SetKeyUp(KeyCode key)
        {
            held.Remove(key);
        }
    }
}
