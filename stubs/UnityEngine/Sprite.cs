// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// An image asset; here a blank placeholder known by its name.
    /// </summary>
    public class Sprite : Object
    {
    }
}
