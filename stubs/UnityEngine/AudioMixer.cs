// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    /// <summary>
    /// Holds the exposed parameters' values; no sound is mixed.
    /// </summary>
    public class AudioMixer : Object
    {
        private Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            m_Floats[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return m_Floats.TryGetValue(name, out value);
        }
    }
}
