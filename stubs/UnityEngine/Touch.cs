// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }
}
