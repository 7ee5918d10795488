// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds state only: the state last played and the floats set. Clips and their events are
    /// the host's part.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;

        /// <summary>
        /// The state last played, for the host; a clone starts in its original's state.
        /// </summary>
        public string currentState = "";

        private Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public void Play(string stateName)
        {
            currentState = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            currentState = stateName;
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return m_Floats.TryGetValue(name, out value) ? value : 0f;
        }
    }
}
