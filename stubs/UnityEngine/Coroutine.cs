// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A running coroutine; it waits for the next frame or for game time.
    /// </summary>
    public class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal int m_WaitFrame;
        internal double m_WaitUntil;
        internal bool m_Done;
    }
}
