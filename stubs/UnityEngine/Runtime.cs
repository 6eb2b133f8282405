// Stand-in for the Unity engine, which these machines lack: the clock, the keys, the log and the
// application that the game's scripts call. The host holds the keys and reads hasQuit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Space, Escape, UpArrow, LeftArrow, RightArrow, W, A, D }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));

        public static void Hold(KeyCode key, bool down)
        {
            if (down) held.Add(key); else held.Remove(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool hasQuit { get; internal set; }

        public static void Quit() => hasQuit = true;
    }
}
