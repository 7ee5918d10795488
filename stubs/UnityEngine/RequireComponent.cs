// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// AddComponent adds the required type first when the object lacks it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal Type m_Type;

        public RequireComponent(Type requiredComponent)
        {
            m_Type = requiredComponent;
        }
    }
}
