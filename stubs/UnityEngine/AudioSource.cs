// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// Holds state only: no sound is made.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private bool m_Playing;
        private bool m_Paused;

        public bool isPlaying
        {
            get { return m_Playing && !m_Paused; }
        }

        /// <summary>
        /// True while paused, for the host.
        /// </summary>
        public bool isPaused
        {
            get { return m_Playing && m_Paused; }
        }

        public void Play()
        {
            m_Playing = true;
            m_Paused = false;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
        }

        public void Pause()
        {
            m_Paused = true;
        }

        public void UnPause()
        {
            m_Paused = false;
        }
    }
}
