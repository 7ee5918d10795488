// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
