// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The scripts name this namespace but use none of it; scenes are the host's part here.
    /// </summary>
    public struct Scene
    {
    }
}
