// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>
        /// The save folder, set by the host.
        /// </summary>
        public static string persistentDataPath = ".";
    }
}
