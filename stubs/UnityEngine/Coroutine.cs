// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A running coroutine; it waits for a frame, for game time, or for another coroutine.
    /// </summary>
    public class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal int m_WaitFrame;
        internal double m_WaitUntil;
        internal Coroutine m_WaitFor;
        internal bool m_Done;
    }
}
