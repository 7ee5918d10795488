// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
