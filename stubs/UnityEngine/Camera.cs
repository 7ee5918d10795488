// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Set by the host to the scene's camera.
        /// </summary>
        public static Camera main;

        public float orthographicSize = 5f;
    }
}
