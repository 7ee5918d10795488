// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Base of the game's scripts. The host finds Awake, Start, Update, LateUpdate and
    /// OnTriggerEnter2D by name, private ones included.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }
}
