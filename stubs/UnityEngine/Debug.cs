// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
