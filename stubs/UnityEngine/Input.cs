// Stand-in for the Unity engine, written for this build: keys and touches as the host gives them.
using System;

namespace UnityEngine
{
    public static class Input
    {
        static KeyCode Key(string name)
        {
            return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }

        public static bool GetKey(string name)
        {
            return GetKey(Key(name));
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }

        public static int touchCount
        {
            get { return Engine.touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return Engine.touches[index];
        }
    }
}
