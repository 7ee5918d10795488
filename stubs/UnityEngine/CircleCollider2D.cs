// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// A trigger circle: the host sends OnTriggerEnter2D when two begin to overlap.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }
}
