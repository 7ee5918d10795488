// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
